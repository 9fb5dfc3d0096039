// Stand-in for the Silverlight browser plug-in: creates App, raises Startup with the initParams from its arguments
// (leht=leht3), and takes commands from standard input, a line each: click X, type X text, show.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using SilverlightApplication1;

namespace SilverlightHost
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            App app = Kaivita(args);
            string rida;
            while ((rida = Console.ReadLine()) != null)
                Kask(rida);
            Tee(app.RaiseExit);
        }

        public static App Kaivita(params string[] initParams)
        {
            App app = null;
            // Silverlight's initParams is one comma-separated string; here each argument is one
            // key=value pair.
            Tee(() => { app = new App(); app.RaiseStartup(initParams.Select(p => p.Split('=')).ToDictionary(p => p[0], p => p[1])); });
            return app;
        }

        // Runs the work on the dispatcher's thread and waits for it.
        public static void Tee(Action too)
        {
            var valmis = new ManualResetEventSlim();
            Deployment.Current.Dispatcher.BeginInvoke(() => { try { too(); } finally { valmis.Set(); } });
            valmis.Wait();
        }

        public static void Kask(string rida)
        {
            string[] s = rida.Split(new[] { ' ' }, 3);
            Tee(() =>
            {
                if (s[0] == "show")
                    foreach (FrameworkElement e in Osad(Application.Current.RootVisual))
                        Console.WriteLine(string.Join(" ", e.GetType().Name, e.Name, (e as Button)?.Content ?? (e as TextBox)?.Text ?? (e as TextBlock)?.Text,
                            Canvas.GetLeft(e), Canvas.GetTop(e), e.Width, e.Height, e.RenderTransform?.Angle));
                else if (s[0] == "type")
                    ((TextBox)Leia(s[1])).Text = s.Length > 2 ? s[2] : "";
                else if (s[0] == "click" && Leia(s[1]) is Button nupp)
                    nupp.OnClick();
                else if (s[0] == "click")
                    Leia(s[1]).OnMouseLeftButtonDown(new System.Windows.Input.MouseButtonEventArgs());
            });
        }

        public static FrameworkElement Leia(string nimi) =>
            Osad(Application.Current.RootVisual).First(e => e.Name == nimi || (e as Button)?.Content?.ToString() == nimi);

        static IEnumerable<FrameworkElement> Osad(UIElement e)
        {
            yield return (FrameworkElement)e;
            foreach (UIElement laps in e is UserControl u ? new List<UIElement> { u.Content } : (e as Panel)?.Children ?? new List<UIElement>())
                foreach (FrameworkElement o in Osad(laps))
                    yield return o;
        }
    }
}
