// A plain stand-in for the Silverlight plug-in: it starts the application, prints the page and hands it typed lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Controls;

namespace System.Windows
{
    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
        public UIElement RootVisual { get; set; }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            var xaml = component.GetType().Assembly.GetManifestResourceStream(Path.GetFileName(resourceLocator.OriginalString));
            Build(XElement.Load(xaml), component, component as UIElement);
        }

        /// <summary>
        /// Only the x:Name attribute is read here. Other attributes and dotted property elements
        /// are skipped, whereas Silverlight's XAML loader applies them.
        /// </summary>
        static object Build(XElement element, object built, UIElement scope)
        {
            foreach (var child in element.Elements().Where(c => !c.Name.LocalName.Contains('.')))
            {
                var ns = child.Name.NamespaceName.StartsWith("clr-namespace:") ? child.Name.NamespaceName.Split(':', ';')[1] : "System.Windows.Controls";
                var part = (UIElement)Build(child, Activator.CreateInstance(typeof(Application).Assembly.GetType(ns + "." + child.Name.LocalName)), scope);
                if (built is UserControl control) control.Content = part; else ((Grid)built).Children.Add(part);
            }
            var name = element.Attribute(XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml"));
            if (name != null) scope.Names[name.Value] = built;
            return built;
        }

        static IEnumerable<UIElement> Parts(UIElement element) =>
            element is UserControl control ? Parts(control.Content) : element is Grid grid ? grid.Children.SelectMany(Parts) : new[] { element };

        void Run(Action step)
        {
            try { step(); }
            catch (Exception error)
            {
                var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = error };
                UnhandledException?.Invoke(this, args);
                if (!args.Handled) throw;
            }
            var queued = Deployment.Current.Dispatcher.Queued;
            while (queued.Count > 0) queued.Dequeue()();
        }

        static void Main()
        {
            var app = (Application)Activator.CreateInstance(typeof(Application).Assembly.GetTypes().First(t => t.IsSubclassOf(typeof(Application))));
            Action print = () => { foreach (var part in Parts(app.RootVisual)) Console.WriteLine(part); };
            app.Run(() => app.Startup?.Invoke(app, new StartupEventArgs()));
            app.Run(print);
            for (string line; (line = Console.ReadLine()) != null; app.Run(print))
                app.Run(() => { foreach (var part in Parts(app.RootVisual)) part.OnTextInput(line); });
            app.Exit?.Invoke(app, EventArgs.Empty);
        }
    }

    public class StartupEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class UIElement
    {
        internal Dictionary<string, object> Names = new Dictionary<string, object>();
        /// <summary>
        /// A name that was never registered throws KeyNotFoundException here, whereas Silverlight's
        /// FindName returns null.
        /// </summary>
        public object FindName(string name) => Names[name];
        public virtual void OnTextInput(string text) { }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class Dispatcher
    {
        internal Queue<Action> Queued = new Queue<Action>();
        /// <summary>
        /// This returns nothing, unlike Silverlight, which gives back a DispatcherOperation, and
        /// the action only runs once the current Run step ends.
        /// </summary>
        public void BeginInvoke(Action action) => Queued.Enqueue(action);
    }
}

namespace System.Windows.Controls
{
    public class UserControl : UIElement { public UIElement Content { get; set; } }
    public class Grid : UIElement { public List<UIElement> Children { get; } = new List<UIElement>(); }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        /// <summary>
        /// This prints the script and returns null instead of running it as JavaScript in the
        /// hosting page, as Silverlight does.
        /// </summary>
        public object Eval(string code) { Console.WriteLine("eval: " + code); return null; }
    }
}

namespace System.Windows.Documents { }
namespace System.Windows.Ink { }
namespace System.Windows.Media.Animation { }
