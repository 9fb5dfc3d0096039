// Stand-in for Silverlight's System.Windows runtime: Application and its events, the XAML loader, MessageBox.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public Application() { Current = this; }

        // What the browser plug-in does: raise Startup with the page's initParams, and Exit at the end.
        public void RaiseStartup(IDictionary<string, string> initParams) => Startup?.Invoke(this, new StartupEventArgs { InitParams = initParams });
        public void RaiseExit() => Exit?.Invoke(this, EventArgs.Empty);

        internal bool Handle(Exception e)
        {
            var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = e };
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }

        // Builds the component from its XAML, embedded in the component's assembly under its file name.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string name = resourceLocator.OriginalString.Split(new[] { ";component/" }, StringSplitOptions.None)[1];
            using (var s = component.GetType().Assembly.GetManifestResourceStream(name))
                Build(XElement.Load(s), component, component);
        }

        /// <summary>
        /// Reads only part of XAML, unlike Silverlight's parser. A dotted attribute goes only to a
        /// Canvas Set method as a double, and a brush comes only from a Colors field name. A child
        /// element's type is found only by its local name among this stub assembly's types, so hex
        /// colours, other attached properties and mapped namespaces are not supported.
        /// </summary>
        static object Build(XElement x, object target, object page)
        {
            Type t = target.GetType();
            foreach (XAttribute a in x.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string n = a.Name.LocalName;
                if (n == "Name")
                {
                    t.GetProperty("Name")?.SetValue(target, a.Value);
                    page.GetType().GetField(a.Value, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(page, target);
                }
                else if (n.Contains("."))
                    typeof(Canvas).GetMethod("Set" + n.Split('.')[1])?.Invoke(null, new object[] { target, double.Parse(a.Value, CultureInfo.InvariantCulture) });
                else if (t.GetEvent(n) is EventInfo e)
                    e.AddEventHandler(target, Delegate.CreateDelegate(e.EventHandlerType, page, a.Value));
                else if (t.GetProperty(n) is PropertyInfo p)
                    p.SetValue(target, p.PropertyType == typeof(SolidColorBrush)
                        ? new SolidColorBrush((Color)typeof(Colors).GetField(a.Value).GetValue(null))
                        : Convert.ChangeType(a.Value, p.PropertyType, CultureInfo.InvariantCulture));
            }
            foreach (XElement c in x.Elements())
            {
                string[] n = c.Name.LocalName.Split('.');
                XElement sisu = n.Length > 1 ? c.Elements().FirstOrDefault() : c;
                if (sisu == null || (n.Length > 1 && t.GetProperty(n[1]) == null)) continue;
                object laps = Build(sisu, Activator.CreateInstance(typeof(Application).Assembly.GetTypes().First(tt => tt.Name == sisu.Name.LocalName)), page);
                if (n.Length > 1) t.GetProperty(n[1]).SetValue(target, laps);
                else if (target is Panel panel) panel.Children.Add((UIElement)laps);
                else t.GetProperty("Content").SetValue(target, laps);
            }
            return target;
        }
    }

    public class StartupEventArgs : EventArgs
    {
        public IDictionary<string, string> InitParams { get; internal set; }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class RoutedEventArgs : EventArgs { }

    public static class MessageBox
    {
        // No window to show: the text goes to standard output.
        public static void Show(string messageBoxText) => Console.WriteLine(messageBoxText);
    }
}
