// Stand-in for Silverlight's System.Windows.Threading and System.Windows.Browser: one queue run by one thread,
// which is also that thread's SynchronizationContext; an error from queued work goes to Application.UnhandledException.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace System.Windows.Threading
{
    public class Dispatcher : SynchronizationContext
    {
        readonly BlockingCollection<Action> jarjekord = new BlockingCollection<Action>();

        internal Dispatcher() { new Thread(Run) { IsBackground = true }.Start(); }

        public void BeginInvoke(Action a) => jarjekord.Add(a);

        public override void Post(SendOrPostCallback d, object state) => BeginInvoke(() => d(state));

        void Run()
        {
            SetSynchronizationContext(this);
            foreach (Action a in jarjekord.GetConsumingEnumerable())
                try { a(); }
                catch (Exception e) when (Application.Current?.Handle(e) == true) { }
        }
    }

    public class DispatcherTimer
    {
        static readonly List<Timer> kaivad = new List<Timer>();
        public TimeSpan Interval { get; set; }
        public event EventHandler Tick;

        /// <summary>
        /// Unlike Silverlight's DispatcherTimer, this one has no Stop, and each Start adds another
        /// timer.
        /// </summary>
        public void Start()
        {
            lock (kaivad) kaivad.Add(new Timer(_ => Deployment.Current.Dispatcher.BeginInvoke(() => Tick?.Invoke(this, EventArgs.Empty)), null, Interval, Interval));
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        // No browser to run the script: it goes to standard error.
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}
