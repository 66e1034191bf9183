/*
 * Starts, stops and restarts a Windows service through a ServiceController, on the local machine
 * by default. Each operation first waits out any pending state change. It then sends a command
 * only if the current state calls for one, and waits again afterwards. Each wait is limited by
 * OperationTimeout.
 */
namespace SOLRINEX.Framework.Utils {
    using System;
    using System.ServiceProcess;
    using JetBrains.Annotations;

    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class WindowsService : Disposable {
        public TimeSpan OperationTimeout { get; set; }

        public bool IsRunning {
            get {
                // Status is a cached value, so it is refreshed before each read.
                Controller.Refresh();
                return Controller.Status == ServiceControllerStatus.Running;
            }
        }

        private ServiceController Controller { get; set; }

        public WindowsService(string serviceName, string machineName = ".") {
            SOLRINEXContract.Requires(!string.IsNullOrWhiteSpace(serviceName));
            Controller = new ServiceController(serviceName, machineName);
            // By default each wait for a pending state change lasts at most 15 seconds.
            OperationTimeout = TimeSpan.FromSeconds(15);
        }

        public void Start() {
            if (Controller == null) {
                throw new ObjectDisposedException("WindowsService");
            }
            WaitForPendingOperation();
            // A service that is already Running gets no command; only Paused and Stopped states
            // are acted on.
            if (Controller.Status == ServiceControllerStatus.Paused) {
                Controller.Continue();
            }
            else if (Controller.Status == ServiceControllerStatus.Stopped) {
                Controller.Start();
            }
            WaitForPendingOperation();
        }

        public void Stop() {
            if (Controller == null) {
                throw new ObjectDisposedException("WindowsService");
            }

            WaitForPendingOperation();
            // Any state other than Stopped, including Paused, gets a Stop command.
            if (Controller.Status != ServiceControllerStatus.Stopped) {
                Controller.Stop();
            }
            WaitForPendingOperation();
        }

        public void Restart() {
            // Stop waits until the service is Stopped, so Start always finds it in that state and
            // issues Start.
            Stop();
            Start();
        }

        protected override void Dispose(bool isDisposing) {
            if (!isDisposing) {
                return;
            }
            Controller.TryDispose();
        }

        private void WaitForPendingOperation() {
            Controller.Refresh();
            // The checks run in order, so a StartPending service that settles into Running passes
            // the later checks unchanged; WaitForStatus throws a TimeoutException when the target
            // state is not reached within OperationTimeout.
            if (Controller.Status == ServiceControllerStatus.StartPending || Controller.Status == ServiceControllerStatus.ContinuePending) {
                Controller.WaitForStatus(ServiceControllerStatus.Running, OperationTimeout);
            }
            if (Controller.Status == ServiceControllerStatus.PausePending) {
                Controller.WaitForStatus(ServiceControllerStatus.Paused, OperationTimeout);
            }
            if (Controller.Status == ServiceControllerStatus.StopPending) {
                Controller.WaitForStatus(ServiceControllerStatus.Stopped, OperationTimeout);
            }
        }
    }
}
