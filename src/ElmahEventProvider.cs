using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.Management;

namespace Elmah
{
    /// <summary>
    /// Health monitoring provider that turns each web event into an ELMAH error, logging at once or
    /// through the buffer when buffering is enabled.
    /// </summary>
    public class ElmahEventProvider : BufferedWebEventProvider
    {
        private string _providerName;
        private ErrorLog _log;

        /// <summary>
        ///     Initialization methods.
        /// </summary>
        /// <param name="name">my name</param>
        /// <param name="config">configuration options</param>
        public override void Initialize(string name, NameValueCollection config)
        {
            // Invoke Base Initialize method first!
            base.Initialize(name, config);
            _providerName = name;
            // The log store is resolved once here, so every event this instance handles goes to
            // the same ErrorLog.
            _log = ErrorLog.Default;
        }

        /// <summary>
        ///     Receives health monitoring events
        /// </summary>
        /// <param name="eventRaised"> health monitoring event</param>
        public override void ProcessEvent(WebBaseEvent eventRaised)
        {
            if (UseBuffering)
            {
                // Buffered events are held by the base class and reach ELMAH later through
                // ProcessEventFlush.
                base.ProcessEvent(eventRaised);
            }
            else
            {
                LogToElmah(eventRaised);
            }
        }


        /// <summary>
        ///     Processes event flush events
        /// </summary>
        /// <param name="flushInfo">Buffer containing event notifications </param>
        public override void ProcessEventFlush(WebEventBufferFlushInfo flushInfo)
        {
            foreach (WebBaseEvent eventRaised in flushInfo.Events)
            {
                LogToElmah(eventRaised);
            }
        }

        public override void Shutdown()
        {
            // Flushing on shutdown keeps events still sitting in the buffer from being dropped.
            Flush();
        }

        /// <summary>
        ///     Forwards a Health Event to ELMAH
        /// </summary>
        /// <param name="healthEvent">healthEvent</param>
        private void LogToElmah(WebBaseEvent healthEvent)
        {
            try
            {
                var ex = new HealthEventException(healthEvent.ToString(true, true));
                // HttpContext.Current is passed as is, since flushes and shutdown may run with no
                // current request.
                var error = new Error(ex, HttpContext.Current);
                error.ApplicationName = "HealthEvent";
                // StatusCode carries the health event code rather than an HTTP status.
                error.StatusCode = healthEvent.EventCode;
                error.Message = healthEvent.Message;
                _log.Log(error);
            }
            catch (Exception ex)
            {
                throw new Exception("ElmahEventProvider.LogToElmah:\t" + ex);
            }
        }
    }
}
