// Stand-in for ASP.NET health monitoring, which does not run here.
using System.Collections.Generic;
using System.Collections.Specialized;

namespace System.Web
{
    public class HttpContext
    {
        public static HttpContext Current => null;
    }
}

namespace System.Web.Management
{
    public class WebBaseEvent
    {
        public string Message;
        public int EventCode;

        protected WebBaseEvent(string message, object eventSource, int eventCode)
        {
            Message = message;
            EventCode = eventCode;
        }

        /// <summary>
        /// This stub returns only the event code and message, such as "100001 disk low", whereas
        /// ASP.NET builds a multi-line report of the event.
        /// </summary>
        public string ToString(bool includeAppInfo, bool includeCustomEventDetails)
        {
            return EventCode + " " + Message;
        }
    }

    public class WebEventBufferFlushInfo
    {
        public WebBaseEvent[] Events;
    }

    public abstract class BufferedWebEventProvider
    {
        private readonly List<WebBaseEvent> _buffer = new List<WebBaseEvent>();
        public bool UseBuffering;

        public virtual void Initialize(string name, NameValueCollection config)
        {
            UseBuffering = bool.Parse(config["buffer"] ?? "true");
        }

        public virtual void ProcessEvent(WebBaseEvent eventRaised)
        {
            _buffer.Add(eventRaised);
        }

        public void Flush()
        {
            ProcessEventFlush(new WebEventBufferFlushInfo { Events = _buffer.ToArray() });
            _buffer.Clear();
        }

        public abstract void ProcessEventFlush(WebEventBufferFlushInfo flushInfo);
        public abstract void Shutdown();
    }
}
