/*
 * Offers blocking start, stop and restart of a Windows service, each bounded by a caller-supplied
 * timeout in milliseconds, plus a running check by service name on a chosen machine. Start and
 * stop report any failure, including a timeout, as false. Restart swallows every error. The
 * running check looks the service up in the machine's service list rather than opening it by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;

namespace MiveDor.Converter.Common
{
    public class ServiceHelper
    {
        /// <summary>
        /// False when the service could not be started, including a timeout.
        /// </summary>
        public static bool StartService(string serviceName, int timeoutMilliseconds)
        {
            using ServiceController service = new ServiceController(serviceName);
            try
            {
                service.Start();
                // WaitForStatus throws a timeout exception when the time runs out, which lands in
                // the catch and returns false.
                service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMilliseconds(timeoutMilliseconds));
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public static bool StopService(string serviceName, int timeoutMilliseconds)
        {
            using ServiceController service = new ServiceController(serviceName);
            try
            {
                // Stop throws on a service that is already stopped or missing, so both cases
                // return false.
                service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMilliseconds(timeoutMilliseconds));
            }
            catch
            {
                return false;
            }
            return true;
        }

        public static void RestartService(string serviceName, int timeoutMilliseconds)
        {
            using ServiceController service = new ServiceController(serviceName);
            try
            {
                // TickCount marks the start so the stop phase's elapsed time can be charged
                // against the single overall timeout.
                int millisec1 = Environment.TickCount;
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                // Stop on an already stopped service throws, so it is only stopped when running.
                if (service.Status != ServiceControllerStatus.Stopped)
                {
                    service.Stop();
                    service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                }

                // count the rest of the timeout
                int millisec2 = Environment.TickCount;
                // Only the remaining time is left for the start. For example, with a timeout of
                // 30000 and a stop that took 12000, the start wait gets 18000.
                timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds - (millisec2 - millisec1));

                // Any exception from stop, start or either wait ends the restart silently, so the
                // caller cannot tell success from failure.
                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch
            {
            }
        }

        public static bool IsServiceRunning(string machineName, string serviceName)
        {
            bool isRunning = false;

            if (string.IsNullOrEmpty(serviceName))
            {
                throw new ArgumentException("Param cannot be null or empty!", "serviceName");
            }

            // An empty or null machine name means the local machine. Services match on exact
            // ServiceName equality.
            List<ServiceController> services = ServiceController.GetServices(string.IsNullOrEmpty(machineName) ? System.Environment.MachineName : machineName).Where(controller => controller.ServiceName == serviceName).ToList();

            if (services.Count == 0)
            {
                return false;
            }
            // Only Running counts, so a service in StartPending still reports false.
            if (services[0].Status == ServiceControllerStatus.Running)
            {
                isRunning = true;
            }

            return isRunning;
        } 
    }
}
