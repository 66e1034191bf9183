namespace SOLRINEX.Framework.Utils.Events
{
    using System;
    using System.ComponentModel;
    using System.Threading.Tasks;

    using JetBrains.Annotations;

    /// <summary>
    /// Utility method to help invoke events from multiple places.
    /// </summary>
    /// <remarks>
    /// A one liner that can be issued from any class thus avoiding copy-paste of code
    /// which is multiple checking (for it not being null), argument wrapping in an EventArgs class,
    /// invokation and a risk for race conditions.
    /// </remarks>
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public static class EventsExtensionMethods
    {
        /// <summary>
        /// Shared task returned when there are no subscribers, so FireAsync never returns null to
        /// callers that await it.
        /// </summary>
        private static Task EmptyTask = Task.Factory.StartNew(() => {});

        /// <summary>
        /// Synchronously fires a generic event with no arguments data.
        /// </summary>
        public static void Fire(this EventHandler eventHandler, object sender)
        {
            // The handler is a parameter, so it is a copy of the event's delegate at call time. An
            // unsubscribe on another thread cannot make it null between the check and the call.
            if (eventHandler != null)
            {
                eventHandler(sender, EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// Synchronously fires a generic event with typed data in an EventArgs wrapper
        /// </summary>
        public static void Fire<T>(this EventHandler<EventArgs<T>> eventHandler, object sender, T data)
        {
            if (eventHandler != null)
            {
                eventHandler(sender, new EventArgs<T>(data));
            }
        }

        /// <summary>
        /// Synchronously fires a generic event with typed data in an EventArgs wrapper
        /// </summary>
        public static void Fire<T1, T2>(this EventHandler<EventArgs<T1, T2>> eventHandler, object sender, T1 data1, T2 data2)
        {
            if (eventHandler != null)
            {
                eventHandler(sender, new EventArgs<T1, T2>(data1, data2));
            }
        }

        /// <summary>
        /// Synchronously fires a generic event with typed data in an EventArgs wrapper
        /// </summary>
        public static void Fire<T1, T2, T3>(this EventHandler<EventArgs<T1, T2, T3>> eventHandler, object sender, T1 data1, T2 data2, T3 data3)
        {
            if (eventHandler != null)
            {
                eventHandler(sender, new EventArgs<T1, T2, T3>(data1, data2, data3));
            }
        }

        /// <summary>
        /// Synchronously fires a property change notification event (INotifyPropertyChanged) that can be issued from any class thus avoiding copy-paste of code
        /// which is multiple checking (for it not being null), argument wrapping in an EventArgs class,
        /// invokation and a risk for race conditions.
        /// </summary>
        public static void Fire(this PropertyChangedEventHandler eventHandler, object sender, string propertyName)
        {
            // The arguments are validated before the subscriber check, so misuse surfaces even
            // when nobody is listening.
            SOLRINEXContract.Requires(sender != null);
            SOLRINEXContract.Requires(!String.IsNullOrWhiteSpace(propertyName));

            if (eventHandler != null)
            {
                eventHandler(sender, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// A one liner that can be issued from any class thus avoiding copy-paste of code
        /// which is multiple checking (for it not being null), argument wrapping in an EventArgs class,
        /// invokation and a risk for race conditions.
        /// </summary>
        public static Task FireAsync(this EventHandler eventHandler, object sender)
        {
            // No task is started when there are no subscribers.
            if (eventHandler == null)
            {
                return EmptyTask;
            }

            // Exceptions thrown by handlers are captured in the returned task rather than thrown
            // to the caller. The sender is captured by the closure as passed.
            return Task.Factory.StartNew(() => eventHandler(sender, EventArgs.Empty));
        }

        /// <summary>
        /// A one liner that can be issued from any class thus avoiding copy-paste of code
        /// which is multiple checking (for it not being null), argument wrapping in an EventArgs class,
        /// invokation and a risk for race conditions.
        /// </summary>
        public static Task FireAsync<T>(this EventHandler<EventArgs<T>> eventHandler, object sender, T data)
        {
            if (eventHandler == null)
            {
                return EmptyTask;
            }

            // The data is captured when FireAsync is called, so later changes to the caller's
            // variable do not reach the handler.
            return Task.Factory.StartNew(() => eventHandler(sender, new EventArgs<T>(data)));
        }

        /// <summary>
        /// A one liner that can be issued from any class thus avoiding copy-paste of code
        /// which is multiple checking (for it not being null), argument wrapping in an EventArgs class,
        /// invokation and a risk for race conditions.
        /// </summary>
        public static Task FireAsync<T1, T2>(this EventHandler<EventArgs<T1, T2>> eventHandler, object sender, T1 data1, T2 data2)
        {
            if (eventHandler == null)
            {
                return EmptyTask;
            }

            return Task.Factory.StartNew(() => eventHandler(sender, new EventArgs<T1, T2>(data1, data2)));
        }

        /// <summary>
        /// A one liner that can be issued from any class thus avoiding copy-paste of code
        /// which is multiple checking (for it not being null), argument wrapping in an EventArgs class,
        /// invokation and a risk for race conditions.
        /// </summary>
        public static Task FireAsync<T1, T2, T3>(this EventHandler<EventArgs<T1, T2, T3>> eventHandler, object sender, T1 data1, T2 data2, T3 data3)
        {
            if (eventHandler == null)
            {
                return EmptyTask;
            }

            return Task.Factory.StartNew(() => eventHandler(sender, new EventArgs<T1, T2, T3>(data1, data2, data3)));
        }

        /// <summary>
        /// Asynchronously fires a property change notification event (INotifyPropertyChanged) that can be issued from any class thus avoiding copy-paste of code
        /// which is multiple checking (for it not being null), argument wrapping in an EventArgs class,
        /// invokation and a risk for race conditions.
        /// </summary>
        public static Task FireAsync(this PropertyChangedEventHandler eventHandler, object sender, string propertyName)
        {
            // Checked before the subscriber test, like the synchronous overload, so invalid names
            // fail even with no handlers.
            SOLRINEXContract.Requires(sender != null);
            SOLRINEXContract.Requires(!String.IsNullOrWhiteSpace(propertyName));

            if (eventHandler == null)
            {
                return EmptyTask;
            }

            return Task.Factory.StartNew(() => eventHandler(sender, new PropertyChangedEventArgs(propertyName)));
        }
    }
}
