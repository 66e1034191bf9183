namespace SOLRINEX.Framework.Utils {
    using System;
    using System.Threading.Tasks;
    using JetBrains.Annotations;

    /// <summary>Allows chaining Task objects like .Then().
    /// <para>Read more - https://stackoverflow.com/questions/33746457/extension-method-typed-then-for-c-sharp-4-5.</para>
    /// </summary>
    [PublicAPI]
    public static class TaskExtensionMethods {
        /// <summary>Makes a lambda that returns a Task into a continuation for a non-generic Task.</summary>
        /// <returns>New Task.</returns>
        public static Task Then(this Task task, Func<Task> continuationTask) {
            if (task == null) {
                throw new ArgumentNullException("task");
            }
            if (continuationTask == null) {
                throw new ArgumentNullException("continuationTask");
            }

            // Create a proxy Task that will be the new "Task"
            var tcs = new TaskCompletionSource<bool>(task.AsyncState);

            // When the original Task completes, setup the "new task".
            ContinueWithSync(task, a => {
                // If we failed, just move the exception to the new tcs.
                if (IsSuccessful(task)) {
                    // Only a completed, non-faulted, non-canceled antecedent reaches here, so the
                    // continuation never runs after a failure.
                    try {
                        // Run the user-supplied function.
                        Task continuation = continuationTask();

                        // A null continuation is treated as cancellation rather than left pending,
                        // so the returned task always completes.
                        if (continuation == null) {
                            // The continutation canceled, signal tcs
                            tcs.TrySetCanceled();
                        } else {
                            // Otherwise setup the "new task" to complete from the continuation
                            ContinueWithSync(continuation, e => { tcs.CopyResultFrom(continuation); });
                        }
                    } catch (Exception e) {
                        // An exception thrown synchronously by the delegate faults the returned
                        // task instead of escaping into the continuation, where it would be lost.
                        tcs.TrySetException(e);
                    }
                } else {
                    // Faulted antecedents pass their inner exceptions on unwrapped, so callers see
                    // the original exceptions rather than a nested AggregateException.
                    tcs.CopyResultFrom(task);
                }
            });

            // Return the tcs for our "new task"
            return tcs.Task;
        }

        /// <summary>Makes a lambda that returns a Task into a continuation for a generic Task.</summary>
        /// <returns>New Task.</returns>
        public static Task Then<TResult>(this Task<TResult> task, Func<TResult, Task> continuationTask) {
            if (task == null) {
                throw new ArgumentNullException("task");
            }
            if (continuationTask == null) {
                throw new ArgumentNullException("continuationTask");
            }

            // Create a proxy Task that will be the new "Task"
            var tcs = new TaskCompletionSource<bool>(task.AsyncState);

            // When the original Task completes, setup the "new task".
            ContinueWithSync(task, a => {
                // If we failed, just move the exception to the new tcs.
                if (IsSuccessful(task)) {
                    try {
                        // Run the user-supplied function.
                        Task continuation = continuationTask(task.Result);

                        if (continuation == null) {
                            // The continutation canceled, signal tcs
                            tcs.TrySetCanceled();
                        } else {
                            // Otherwise setup the "new task" to complete from the continuation
                            ContinueWithSync(continuation, e => { tcs.CopyResultFrom(continuation); });
                        }
                    } catch (Exception e) {
                        tcs.TrySetException(e);
                    }
                } else {
                    tcs.CopyResultFrom(task);
                }
            });

            // Return the tcs for our "new task"
            return tcs.Task;
        }

        /// <summary>Makes a lambda that returns a generic Task into a continuation for a non-generic Task.</summary>
        /// <returns>New Task.</returns>
        public static Task<TNewResult> Then<TNewResult>(this Task task, Func<Task<TNewResult>> continuationTask) {
            if (task == null) {
                throw new ArgumentNullException("task");
            }
            if (continuationTask == null) {
                throw new ArgumentNullException("continuationTask");
            }

            // Create a proxy Task that will be the new "Task"
            var tcs = new TaskCompletionSource<TNewResult>(task.AsyncState);

            // When the original Task completes, setup the "new task".
            ContinueWithSync(task, a => {
                // Fault is checked before cancel, and both return before the delegate runs; on
                // success the delegate always runs.
                if (task.IsFaulted) {
                    tcs.TrySetException(task.Exception.InnerExceptions);
                    return;
                }
                if (task.IsCanceled) {
                    tcs.TrySetCanceled();
                    return;
                }

                // Same cancellation and exception rules as the non-generic overloads: a null task
                // cancels and a throw faults the result.
                try {
                    // Run the user-supplied function.
                    Task<TNewResult> continuation = continuationTask();

                    if (continuation == null) {
                        // The continutation canceled, signal tcs
                        tcs.TrySetCanceled();
                    } else {
                        // Otherwise setup the "new task" to complete from the continuation
                        ContinueWithSync(continuation, e => { tcs.CopyResultFrom(continuation); });
                    }
                } catch (Exception e) {
                    tcs.TrySetException(e);
                }
            });

            // Return the tcs for our "new task"
            return tcs.Task;
        }

        /// <summary>Makes a lambda that returns a generic Task into a continuation for a generic Task.</summary>
        /// <returns>New Task.</returns>
        public static Task<TNewResult> Then<TResult, TNewResult>(this Task<TResult> task, Func<TResult, Task<TNewResult>> continuationTask) {
            if (task == null) {
                throw new ArgumentNullException("task");
            }
            if (continuationTask == null) {
                throw new ArgumentNullException("continuationTask");
            }

            // Create a proxy Task that will be the new "Task"
            var tcs = new TaskCompletionSource<TNewResult>(task.AsyncState);

            // When the original Task completes, setup the "new task".
            ContinueWithSync(task, a => {
                if (task.IsFaulted) {
                    tcs.TrySetException(task.Exception.InnerExceptions);
                    return;
                }
                if (task.IsCanceled) {
                    tcs.TrySetCanceled();
                    return;
                }

                // task.Result is read only after the fault and cancel checks, so it never throws
                // an AggregateException here.
                try {
                    // Run the user-supplied function.
                    Task<TNewResult> continuation = continuationTask(task.Result);

                    if (continuation == null) {
                        // The continutation canceled, signal tcs
                        tcs.TrySetCanceled();
                    } else {
                        // Otherwise setup the "new task" to complete from the continuation
                        ContinueWithSync(continuation, e => { tcs.CopyResultFrom(continuation); });
                    }
                } catch (Exception e) {
                    tcs.TrySetException(e);
                }
            });

            // Return the tcs for our "new task"
            return tcs.Task;
        }

        /// <summary>Copies the error result and the value results from the source to the target while keeping the types.</summary>
        public static void CopyResultFrom<TResult>(this TaskCompletionSource<TResult> target, Task<TResult> source) {
            // TrySet calls are used so a target that is already completed is left unchanged and
            // nothing throws.
            if (source.IsFaulted) {
                target.TrySetException(source.Exception.InnerExceptions);
                return;
            }
            if (source.IsCanceled) {
                target.TrySetCanceled();
                return;
            }

            target.TrySetResult(source.Result);
        }

        /// <summary>Copies the error result and the value results from the source to the target while dropping the source type.</summary>
        public static void CopyResultFrom(this TaskCompletionSource<bool> target, Task source) {
            // Only the outcome is copied; success maps to true because the non-generic source has
            // no value.
            if (source.IsFaulted) {
                target.TrySetException(source.Exception.InnerExceptions);
                return;
            }
            if (source.IsCanceled) {
                target.TrySetCanceled();
                return;
            }

            target.TrySetResult(true);
        }

        /// <summary>Prevents using thread to execute continuation.</summary>
        public static Task ContinueWithSync(this Task task, Action<Task> continuationAction) {
            // ExecuteSynchronously runs the continuation on the thread that completes the
            // antecedent, so the continuation must stay short and non-blocking.
            return task.ContinueWith(continuationAction, TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>Prevents using thread to execute continuation.</summary>
        public static Task<TResult> ContinueWithSync<TResult>(this Task task, Func<Task, TResult> continuationAction) {
            return task.ContinueWith(continuationAction, TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>Prevents using thread to execute continuation.</summary>
        public static Task ContinueWithSync<TResult>(this Task<TResult> task, Action<Task<TResult>> continuationAction) {
            return task.ContinueWith(continuationAction, TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>Prevents using thread to execute continuation.</summary>
        public static Task<TNewResult> ContinueWithSync<TResult, TNewResult>(this Task<TResult> task, Func<Task, TNewResult> continuationAction) {
            return task.ContinueWith(continuationAction, TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// IsCompleted is also true for faulted and canceled tasks, so all three flags are needed
        /// to mean success.
        /// </summary>
        public static bool IsSuccessful(this Task task) {
            return task.IsCompleted && !task.IsFaulted && !task.IsCanceled;
        }
    }
}
