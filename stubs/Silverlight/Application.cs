// Stands in for the Silverlight runtime: the members that Silverlight's System.Windows.Application
// has and WPF's lacks. A plug-in hosted the Silverlight application; here the application's main
// window plays the host's part.
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;

// The extension members are in the global namespace, so that a call such as
// System.Windows.Application.Current.Host reaches them in a file that does not import System.Windows.
public static class SilverlightApplication
{
    sealed class State
    {
        public UIElement RootVisual;
        public SilverlightHost Host;
        public EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
        public bool Hooked;
    }

    static readonly ConditionalWeakTable<Application, State> states = new ConditionalWeakTable<Application, State>();

    extension(Application application)
    {
        /// <summary>
        /// The application's visual root; the main window shows it.
        /// </summary>
        public UIElement RootVisual
        {
            get { return states.GetOrCreateValue(application).RootVisual; }
            set
            {
                states.GetOrCreateValue(application).RootVisual = value;
                if (application.MainWindow == null) application.MainWindow = new Window();
                application.MainWindow.Content = value;
            }
        }

        public SilverlightHost Host
        {
            get
            {
                State state = states.GetOrCreateValue(application);
                return state.Host ?? (state.Host = new SilverlightHost(application));
            }
        }

        /// <summary>
        /// Silverlight's UnhandledException event, raised for an exception that the UI thread's
        /// dispatcher did not handle; a handler that sets Handled keeps the application running.
        /// </summary>
        public EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException
        {
            get { return states.GetOrCreateValue(application).UnhandledException; }
            set
            {
                State state = states.GetOrCreateValue(application);
                state.UnhandledException = value;
                if (state.Hooked) return;
                state.Hooked = true;
                application.DispatcherUnhandledException += delegate(object sender, DispatcherUnhandledExceptionEventArgs e)
                {
                    EventHandler<ApplicationUnhandledExceptionEventArgs> handler = state.UnhandledException;
                    if (handler == null) return;
                    ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs(e.Exception, false);
                    handler(application, args);
                    e.Handled = args.Handled;
                };
            }
        }
    }
}

namespace System.Windows
{
    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled)
        {
            ExceptionObject = ex;
            Handled = handled;
        }

        public Exception ExceptionObject { get; set; }

        public bool Handled { get; set; }
    }

    /// <summary>
    /// The plug-in that hosts the application: its package's address and its content area.
    /// </summary>
    public sealed class SilverlightHost
    {
        readonly Application application;

        internal SilverlightHost(Application application)
        {
            this.application = application;
            Content = new Content(application);
        }

        /// <summary>
        /// The address the application was loaded from; the start sets it, as the plug-in's
        /// source did.
        /// </summary>
        public Uri Source { get; set; }

        public Content Content { get; private set; }
    }

    /// <summary>
    /// The host's content area: the main window's client area.
    /// </summary>
    public sealed class Content
    {
        readonly Application application;

        internal Content(Application application)
        {
            this.application = application;
        }

        public double ActualWidth
        {
            get { return application.MainWindow == null ? 0 : application.MainWindow.ActualWidth; }
        }

        public double ActualHeight
        {
            get { return application.MainWindow == null ? 0 : application.MainWindow.ActualHeight; }
        }

        /// <summary>
        /// The content fills the screen (the main window maximised, without its frame); a change
        /// raises FullScreenChanged.
        /// </summary>
        public bool IsFullScreen
        {
            get
            {
                Window window = application.MainWindow;
                return window != null && window.WindowStyle == WindowStyle.None && window.WindowState == WindowState.Maximized;
            }
            set
            {
                Window window = application.MainWindow;
                if (window == null || value == IsFullScreen) return;
                window.WindowStyle = value ? WindowStyle.None : WindowStyle.SingleBorderWindow;
                window.WindowState = value ? WindowState.Maximized : WindowState.Normal;
                EventHandler handler = FullScreenChanged;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }

        public event EventHandler FullScreenChanged;

        EventHandler resized;
        Window resizeSource;

        /// <summary>
        /// The content area changed its size (the main window was resized).
        /// </summary>
        public event EventHandler Resized
        {
            add
            {
                resized += value;
                Window window = application.MainWindow;
                if (window == null || window == resizeSource) return;
                resizeSource = window;
                window.SizeChanged += delegate
                {
                    EventHandler handler = resized;
                    if (handler != null) handler(this, EventArgs.Empty);
                };
            }
            remove { resized -= value; }
        }
    }

    /// <summary>
    /// The running package; its Dispatcher is the UI thread's.
    /// </summary>
    public sealed class Deployment : DependencyObject
    {
        static Deployment current;

        public static Deployment Current
        {
            get { return current ?? (current = new Deployment()); }
        }
    }

    /// <summary>
    /// One assembly of a downloaded package.
    /// </summary>
    public sealed class AssemblyPart
    {
        /// <summary>The file name of the assembly in its package.</summary>
        public string Source { get; set; }

        public System.Reflection.Assembly Load(IO.Stream assemblyStream)
        {
            IO.MemoryStream buffer = new IO.MemoryStream();
            assemblyStream.CopyTo(buffer);
            return System.Reflection.Assembly.Load(buffer.ToArray());
        }
    }
}
