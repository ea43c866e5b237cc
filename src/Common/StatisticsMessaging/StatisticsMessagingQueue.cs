using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using log4net;
using Newtonsoft.Json;

namespace Common.StatisticsMessaging
{
    /// <summary>
    /// Posts each message as JSON to the statistics server, one route per message type, on its own
    /// thread. A message that fails stays first in the queue and is tried again on the next round.
    /// </summary>
    public class StatisticsMessagingQueue : IStatisticsMessagingQueue
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private const int RetryInterval = 5000;

        /// <summary>
        /// Static, so every queue of this and derived types shares one client and its connections.
        /// </summary>
        private static readonly HttpClient client = new HttpClient();
        private readonly ConcurrentQueue<IStatisticsMessage> messages = new ConcurrentQueue<IStatisticsMessage>();
        /// <summary>
        /// Auto-reset means several Sets made while the thread is busy collapse into one wake-up.
        /// That is enough because each round drains the whole queue.
        /// </summary>
        private readonly AutoResetEvent messageAdded = new AutoResetEvent(false);
        private readonly CancellationTokenSource cancellation = new CancellationTokenSource();
        private readonly string url;
        private Thread thread;
        private volatile bool stopping;

        public StatisticsMessagingQueue(string url)
        {
            this.url = url;
        }

        public virtual string Name => "Statistics";

        public void Start()
        {
            this.thread = new Thread(this.Run) { IsBackground = true, Name = this.Name };
            this.thread.Start();
        }

        /// <summary>
        /// Lets the thread send what is queued, for up to timeout ms; then drops the rest.
        /// </summary>
        public void Stop(int timeout)
        {
            this.stopping = true;
            this.messageAdded.Set();
            // Join succeeds only once Run has seen stopping together with an empty queue.
            if (this.thread.Join(timeout)) return;

            // Cancelling aborts any post in flight and ends the loop; the messages still queued
            // are never sent.
            this.cancellation.Cancel();
            log.Warn($"{this.Name}: {this.messages.Count} message(s) not sent within {timeout} ms.");
        }

        public void Send(IStatisticsMessage message)
        {
            this.messages.Enqueue(message);
            this.messageAdded.Set();
        }

        public bool Dispatch(IStatisticsMessage message)
        {
            switch (message)
            {
                case ActionMessage m: return this.SendAction(m);
                case InstallAppMessage m: return this.SendInstallApp(m);
                case ExceptionMessage m: return this.SendException(m);
                case ActivityMessage m: return this.SendActivity(m);
                case SysInfoMessage m: return this.SendSysInfo(m);
                case ClickInfoMessage m: return this.SendClickInfo(m);
            }
            // Returning true lets the message be dequeued, so an unknown type can't block the
            // queue.
            log.Error($"{this.Name}: unknown message {message.GetType().Name}, dropped.");
            return true;
        }

        public bool SendAction(ActionMessage message) => this.Post("action", message);
        public bool SendInstallApp(InstallAppMessage message) => this.Post("installApp", message);
        public bool SendException(ExceptionMessage message) => this.Post("exception", message);
        public bool SendActivity(ActivityMessage message) => this.Post("activity", message);
        public bool SendSysInfo(SysInfoMessage message) => this.Post("sysInfo", message);
        public bool SendClickInfo(ClickInfoMessage message) => this.Post("clickInfo", message);

        protected virtual string GetUrl(string route)
        {
            return $"{this.url.TrimEnd('/')}/{route}";
        }

        private bool Post(string route, IStatisticsMessage message)
        {
            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(message), Encoding.UTF8, "application/json");
                using (var response = client.PostAsync(this.GetUrl(route), content, this.cancellation.Token).Result)
                {
                    if (response.IsSuccessStatusCode) return true;
                    log.Warn($"{this.Name}: {route} answered {(int)response.StatusCode}, will retry.");
                }
            }
            catch (Exception ex)
            {
                log.Warn($"{this.Name}: {route} not sent, will retry.", ex);
            }
            return false;
        }

        private void Run()
        {
            while (!this.cancellation.IsCancellationRequested)
            {
                // Peek first, dequeue after: a message leaves only once it was posted, and the
                // first failure ends the round, so order is kept. Only this thread dequeues, so
                // the removed message is the one peeked.
                while (this.messages.TryPeek(out var message) && this.Dispatch(message))
                    this.messages.TryDequeue(out _);

                if (this.stopping && this.messages.IsEmpty) return;
                // The thread wakes on a new message, on cancellation, or after 5000 ms to retry
                // the message at the head.
                WaitHandle.WaitAny(new[] { this.messageAdded, this.cancellation.Token.WaitHandle }, RetryInterval);
            }
        }
    }
}
