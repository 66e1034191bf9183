namespace SOLRINEX.Framework.Utils.Events
{
    using System;

    using JetBrains.Annotations;

    /// <summary>
    /// Wraps one value so typed events can use EventHandler&lt;EventArgs&lt;T&gt;&gt; together with
    /// the Fire and FireAsync helpers.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class EventArgs<T> : EventArgs
    {
        /// <summary>
        /// The setter allows a handler to replace the value that handlers invoked after it will
        /// see, since they all receive the same instance.
        /// </summary>
        public T Data { get; set; }

        public EventArgs(T data)
        {
            Data = data;
        }
    }

    /// <summary>
    /// Two-value form used by the two-argument Fire and FireAsync overloads.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class EventArgs<T1, T2> : EventArgs
    {
        /// <summary>
        /// Gets or sets the first data.
        /// </summary>
        public T1 Data1 { get; set; }

        /// <summary>
        /// Gets or sets the second data.
        /// </summary>
        public T2 Data2 { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventArgs" /> class.
        /// </summary>
        /// <param name="data1">The data1.</param>
        /// <param name="data2">The data2.</param>
        public EventArgs(T1 data1, T2 data2)
        {
            Data1 = data1;
            Data2 = data2;
        }
    }

    /// <summary>
    /// Three-value form used by the three-argument Fire and FireAsync overloads.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class EventArgs<T1, T2, T3> : EventArgs
    {
        /// <summary>
        /// Gets or sets the first data.
        /// </summary>
        public T1 Data1 { get; set; }

        /// <summary>
        /// Gets or sets the second data.
        /// </summary>
        public T2 Data2 { get; set; }

        /// <summary>
        /// Gets or sets the third data.
        /// </summary>
        public T3 Data3 { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventArgs" /> class.
        /// </summary>
        /// <param name="data1">The data1.</param>
        /// <param name="data2">The data2.</param>
        /// <param name="data3">The data3.</param>
        public EventArgs(T1 data1, T2 data2, T3 data3)
        {
            Data1 = data1;
            Data2 = data2;
            Data3 = data3;
        }
    }
}
