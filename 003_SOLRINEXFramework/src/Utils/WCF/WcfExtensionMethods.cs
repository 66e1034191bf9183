/*
 * Extension methods for WCF clients and tasks. RaiseTransferLimits sets the message-size, buffer,
 * reader-quota and object-graph limits on a client's endpoint to their maximums. The ToWcfTask
 * overloads wrap a task in one that carries the caller's state object, then pass that wrapper to
 * the callback when the source task finishes.
 */
namespace SOLRINEX.Framework.Utils.WCF {
	using System;
	using System.ServiceModel;
	using System.ServiceModel.Channels;
	using System.ServiceModel.Description;
	using System.Threading.Tasks;
	using System.Xml;
	using JetBrains.Annotations;

	[PublicAPI]
	public static class WcfExtensionMethods {
		public static void RaiseTransferLimits<T>([NotNull] this ClientBase<T> client) where T : class
		{
			SOLRINEXContract.Requires(client != null);
			// ReSharper disable once PossibleNullReferenceException
			dynamic binding = client.Endpoint.Binding;
			// Exact type match: a subclass of CustomBinding takes the else branch and is treated
			// as a single binding.
			if (binding.GetType() == typeof(CustomBinding)) {
				// Each element is probed separately, as the limits sit on different elements such
				// as encoders and transports.
				foreach (dynamic encodingBindingElement in ((CustomBinding)binding).Elements) {
					if (encodingBindingElement.GetType().GetProperty("ReaderQuotas") != null) {
						encodingBindingElement.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
					}
					if (encodingBindingElement.GetType().GetProperty("MaxReceivedMessageSize") != null) {
						encodingBindingElement.MaxReceivedMessageSize = int.MaxValue;
					}
					if (encodingBindingElement.GetType().GetProperty("MaxBufferSize") != null) {
						encodingBindingElement.MaxBufferSize = int.MaxValue;
					}
				}
			} else {
				if (binding.GetType().GetProperty("ReaderQuotas") != null) {
					binding.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
				}
				if (binding.GetType().GetProperty("MaxReceivedMessageSize") != null) {
					binding.MaxReceivedMessageSize = int.MaxValue;
				}
				if (binding.GetType().GetProperty("MaxBufferSize") != null) {
					binding.MaxBufferSize = int.MaxValue;
				}
			}
			// The object-graph limit belongs to each operation's serializer behavior, not to the
			// binding; operations without that behavior are left unchanged.
			foreach (OperationDescription op in client.Endpoint.Contract.Operations) {
				var dataContractBehavior = op.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
				if (dataContractBehavior != null) {
					dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
				}
			}
		}
		/// <summary>
		/// Converts a Task to a WCF async API.
		/// </summary>
		public static Task ToWcfTask(this Task task, AsyncCallback callback, object state)
		{
			// Passing state makes the returned task's AsyncState equal it, as the Begin/End
			// pattern expects.
			TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>(state);
			task.ContinueWith(res => {
				tcs.CopyResultFrom(task);
				// The callback receives the wrapper, not the source task, so its state is visible
				// to the End call.
				callback(tcs.Task);
			}, TaskContinuationOptions.ExecuteSynchronously);
			return tcs.Task;
		}
		/// <summary>
		/// Converts a Task to a WCF async API.
		/// </summary>
		public static Task<T> ToWcfTask<T>(this Task<T> task, AsyncCallback callback, object state)
		{
			TaskCompletionSource<T> tcs = new TaskCompletionSource<T>(state);
			task.ContinueWith(res => {
				tcs.CopyResultFrom(task);
				callback(tcs.Task);
			}, TaskContinuationOptions.ExecuteSynchronously);
			return tcs.Task;
		}
	}
}
