using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A page of the client: a view with its controls, opened with page parameters by its action.
    /// The view is loaded from a .gaml file (GamlReader) or a .xaml file (InitializeComponent);
    /// InitializeAction, the designer part of each form, then binds the controls and their events
    /// to the action. The action loads the form's server context, runs Initialize and shows it.
    /// </summary>
    public partial class Form : UserControl
    {
        static int lastFormId;
        readonly ControlCollection controls = new ControlCollection();
        readonly Dictionary<string, object> namedElements = new Dictionary<string, object>();
        readonly string formId = "F" + (++lastFormId);
        IHashObject pageParams;
        string internalId;
        IHashObject serverContext = new GamlContext();
        Action closeHost;
        bool closed;
        bool shown;

        public Form()
        {
            ShowCloseButton = true;
            AllowMove = true;
            base.Loaded += delegate(object sender, RoutedEventArgs e)
            {
                if (shown) return;
                shown = true;
                OnInitialized(e);
            };
        }

        /// <summary>
        /// The parameters the page was opened with; they are its action's.
        /// </summary>
        public IHashObject PageParams
        {
            get { return Action != null ? Action.PageParams : pageParams; }
            set
            {
                if (Action != null) Action.PageParams = value;
                else pageParams = value;
            }
        }

        /// <summary>
        /// The action that opened the form and handles its events.
        /// </summary>
        public PageAction Action { get; internal set; }

        /// <summary>
        /// The values that the page service gave the form when it loaded (and on each Refresh).
        /// </summary>
        public IHashObject ServerContext
        {
            get { return serverContext; }
        }

        /// <summary>
        /// The form's id towards its page service, which keeps the form's data sources under it.
        /// </summary>
        public string FormId
        {
            get { return formId; }
        }

        /// <summary>
        /// The page's id for what is kept per page, as the server's page tag gives it: a hash of
        /// the page's name, by default the form's class; a page opened in another's place keeps
        /// the id of the page asked for.
        /// </summary>
        public string InternalID
        {
            get { return internalId ?? (internalId = GetPageID(false, GetType().FullName)); }
            set { internalId = value; }
        }

        /// <summary>
        /// The id of the page of this name; withParams counts the page parameters in, so that the
        /// page opened with other parameters gets another id.
        /// </summary>
        public string GetPageID(bool withParams, string pageName)
        {
            string key = pageName;
            if (withParams && PageParams != null && PageParams.Count > 0)
            {
                key += "?" + String.Join("&", PageParams.Select(pair => pair.Key + "=" + pair.Value));
            }
            return Galbenia.Common.StringUtils.GetHashCode(key);
        }

        public string Title { get; set; }

        public bool ShowCloseButton { get; set; }

        /// <summary>
        /// Whether the user may drag the form, shown as a dialog, to another place (true unless
        /// set otherwise; a lock screen sets false).
        /// </summary>
        public bool AllowMove { get; set; }

        /// <summary>
        /// Whether Enter in an editor moves the focus to the form's editor with the next TabIndex
        /// (over the whole form) rather than to the next one in the layout.
        /// </summary>
        public bool FocusNextControlDependOnTabIndex { get; set; }

        /// <summary>
        /// Focuses the form's enabled, shown tab stop that follows from in TabIndex order (the
        /// lowest TabIndex above its own, or an equal one later on the form); false when none does.
        /// </summary>
        internal bool FocusNextByTabIndex(System.Windows.Controls.Control from)
        {
            List<System.Windows.Controls.Control> stops = Elements.OfType<System.Windows.Controls.Control>()
                .Where(c => c == from || (c.IsTabStop && c.IsEnabled && c.IsVisible)).Distinct().ToList();
            int position = stops.IndexOf(from);
            System.Windows.Controls.Control next = stops
                .Where((c, i) => c.TabIndex > from.TabIndex || (c.TabIndex == from.TabIndex && i > position))
                .OrderBy(c => c.TabIndex).FirstOrDefault();
            TextEditBase edit = next as TextEditBase;
            return next != null && (edit != null ? edit.TextEditor.Focus() : next.Focus());
        }

        /// <summary>
        /// Whether the form is shown as a modal dialog (ExecuteModal) rather than in the main
        /// window's page area.
        /// </summary>
        public bool IsModal { get; internal set; }

        /// <summary>
        /// The form this one was opened from: the form holding the Run it runs in, the owner given
        /// to ExecuteModal, else the form in front when it was shown over the application.
        /// </summary>
        public Form ParentForm { get; internal set; }

        /// <summary>
        /// While true the form takes no input (a long job fills it); false gives it back.
        /// </summary>
        public bool IsTemporaryDisabled
        {
            get { return !IsEnabled; }
            set { IsEnabled = !value; }
        }

        /// <summary>
        /// The form's controls, as its view declares them; controls created later by code are added.
        /// </summary>
        public ControlCollection Controls
        {
            get { return controls; }
        }

        /// <summary>
        /// Moves the focus to the control of this name.
        /// </summary>
        public string ActiveControl
        {
            get
            {
                foreach (IControl control in controls)
                {
                    UIElement element = control as UIElement;
                    if (element != null && element.IsKeyboardFocusWithin) return control.Name;
                }
                return null;
            }
            set
            {
                IControl control = FindControl(value) as IControl;
                if (control != null) control.Focus();
                else
                {
                    UIElement element = FindControl(value) as UIElement;
                    if (element != null) element.Focus();
                }
            }
        }

        /// <summary>
        /// The id under which the form's configuration is saved; the form asks its page service
        /// for it (as "__ConfigGUID") when it loads its server context, and gets it as "__Config".
        /// </summary>
        public int ConfigID { get; set; }

        /// <summary>
        /// Raised once the layout set in the form's designer (XWClientUtils.FormDesign) is saved.
        /// </summary>
        public event EventHandler SaveFormConfigSuccessed;

        /// <summary>
        /// Saves data as the form's layout for the user (the server's DataService.SaveFormConfig,
        /// under ConfigID) and raises SaveFormConfigSuccessed when the server has it.
        /// </summary>
        internal void SaveFormConfig(IHashObject data)
        {
            DataServiceProxy.Instance.SaveFormConfig(ConfigID.ToString(), data, delegate
            {
                EventHandler handler = SaveFormConfigSuccessed;
                if (handler != null) handler(this, EventArgs.Empty);
            });
        }

        /// <summary>
        /// The size of the form's area as it is laid out.
        /// </summary>
        public Size ClientSize
        {
            get { return new Size(ActualWidth, ActualHeight); }
        }

        /// <summary>
        /// Raised with each character the user types in the form; a handler that sets Handled
        /// drops it.
        /// </summary>
        public event EventHandler<KeyPressEventArgs> KeyPress;

        protected override void OnPreviewTextInput(System.Windows.Input.TextCompositionEventArgs e)
        {
            base.OnPreviewTextInput(e);
            EventHandler<KeyPressEventArgs> handler = KeyPress;
            if (handler == null || e.Text == null) return;
            foreach (char c in e.Text)
            {
                KeyPressEventArgs args = new KeyPressEventArgs(c);
                handler(this, args);
                if (args.Handled) e.Handled = true;
            }
        }

        /// <summary>
        /// The control of this form that holds the keyboard focus (the nearest control around the
        /// focused element, e.g. the grid whose cell is edited); null when the focus is elsewhere.
        /// </summary>
        public Control FocusedControl
        {
            get
            {
                Control found = null;
                DependencyObject element = System.Windows.Input.Keyboard.FocusedElement as DependencyObject;
                while (element != null)
                {
                    if (element == this) return found;
                    if (found == null) found = element as Control;
                    element = (element is System.Windows.Media.Visual ? System.Windows.Media.VisualTreeHelper.GetParent(element) : null) ?? LogicalTreeHelper.GetParent(element);
                }
                return null;
            }
        }

        Control lastFocused;

        protected override void OnGotKeyboardFocus(System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            Control focused = FocusedControl;
            if (focused != null) lastFocused = focused;
        }

        /// <summary>
        /// Gives the focus back to the control of the form that held it last (after code moved it
        /// elsewhere, e.g. through the grid's rows).
        /// </summary>
        public void FocusActiveControl()
        {
            if (lastFocused != null) lastFocused.Focus();
        }

        /// <summary>
        /// Raised when the form's view is built and before its server context loads.
        /// </summary>
        public event EventHandler Loading;

        /// <summary>
        /// Raised once the form has its server context and its action is initialized.
        /// </summary>
        public new event EventHandler Loaded;

        /// <summary>
        /// Raised before the form closes; a handler that sets Cancel keeps it open.
        /// </summary>
        public event EventHandler<CancelEventArgs> Closing;

        public event EventHandler Closed;

        /// <summary>
        /// Raised by DoOk; a handler that sets Cancel keeps the form open.
        /// </summary>
        public event EventHandler<CancelEventArgs> Ok;

        /// <summary>
        /// Raised by DoCancel; a handler that sets Cancel keeps the form open.
        /// </summary>
        public event EventHandler<CancelEventArgs> Cancel;

        /// <summary>
        /// The designer part of a form: takes its controls from the view and binds their events to
        /// the action. Runs when the form is given to its action.
        /// </summary>
        protected internal virtual void InitializeAction()
        {
        }

        /// <summary>
        /// Runs after the action's Initialize, with the server context loaded.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Runs when the form is first shown.
        /// </summary>
        protected virtual void OnInitialized(RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Runs once the form has closed and its controls have let go of their resources.
        /// </summary>
        protected virtual void OnDisposed()
        {
        }

        /// <summary>
        /// The control of this name; a view without it is an error.
        /// </summary>
        public T GetControl<T>(string name) where T : class
        {
            object element = FindControl(name);
            if (element == null) throw new InvalidOperationException(string.Format("窗体“{0}”中找不到控件“{1}”", GetType().FullName, name));
            T control = element as T;
            if (control == null) throw new InvalidCastException(string.Format("窗体“{0}”的控件“{1}”是 {2}，不是 {3}", GetType().FullName, name, element.GetType().FullName, typeof(T).FullName));
            return control;
        }

        /// <summary>
        /// The element of this name; a view without it is an error.
        /// </summary>
        public object GetControl(string name)
        {
            return GetControl<object>(name);
        }

        /// <summary>
        /// The first control of type T in the form's view (in the order of the view), or null.
        /// </summary>
        public T FindFirstControl<T>() where T : DependencyObject
        {
            return Galbenia.Windows.Common.UIUtils.FindChildren<T>(this).FirstOrDefault();
        }

        /// <summary>
        /// The control of this name, or null.
        /// </summary>
        public T FindControl<T>(string name) where T : class
        {
            return FindControl(name) as T;
        }

        /// <summary>
        /// The element of this name: the control last added to Controls under it (code that creates a
        /// control of a view element's name finds its own), one the view named, or one in the form's
        /// element tree.
        /// </summary>
        public object FindControl(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            for (int i = controls.Count - 1; i >= 0; i--)
            {
                if (controls[i].Name == name) return controls[i];
            }
            object element;
            if (namedElements.TryGetValue(name, out element)) return element;
            return FindName(name) ?? FindInTree(this, name);
        }

        static object FindInTree(DependencyObject parent, string name)
        {
            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                FrameworkElement element = child as FrameworkElement;
                if (element != null && element.Name == name) return element;
                DependencyObject node = child as DependencyObject;
                object found = node == null ? null : FindInTree(node, name);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Registers an element that the view names (the view loader calls this for each one).
        /// </summary>
        internal void RegisterElement(string name, object element)
        {
            if (!Elements.Contains(element)) HookChange(element);
            if (!string.IsNullOrEmpty(name)) namedElements[name] = element;
            IControl control = element as IControl;
            if (control != null && !controls.Contains(control)) controls.Add(control);
            IFormInject inject = element as IFormInject;
            if (inject != null) inject.SetForm(this);
            IServerContextControl serverContextControl = element as IServerContextControl;
            if (serverContextControl != null && !string.IsNullOrEmpty(name)) ServerContextControls[name] = serverContextControl;
        }

        /// <summary>
        /// A new control of the form, not yet placed in its layout.
        /// </summary>
        public T CreateControl<T>() where T : new()
        {
            T control = new T();
            IFormInject inject = control as IFormInject;
            if (inject != null) inject.SetForm(this);
            return control;
        }

        /// <summary>
        /// Loads the form's server context again and runs the action's refresh.
        /// </summary>
        public void Refresh()
        {
            DoRefresh();
        }

        /// <summary>
        /// Loads the page again with other page parameters (the conditions of a query page), from
        /// the view at url (the form's own Url, or the view that takes its place).
        /// </summary>
        public void Refresh(string url, IHashObject pageParams)
        {
            Url = url;
            PageParams = pageParams;
            DoRefresh();
        }

        protected virtual void DoRefresh()
        {
            if (Action != null) Action.Refresh();
        }

        /// <summary>
        /// The form's OK: raises Ok, and closes the form unless a handler cancelled it.
        /// </summary>
        public void DoOk()
        {
            CancelEventArgs e = new CancelEventArgs();
            EventHandler<CancelEventArgs> handler = Ok;
            if (handler != null) handler(this, e);
            if (e.Cancel) return;
            Close(true);
            if (Action != null) Action.RaiseAfterResult();
        }

        public void Close()
        {
            Close(false);
        }

        /// <summary>
        /// The form's Cancel: raises Cancel, and closes the form without its OK unless a handler
        /// cancelled it (Closing may keep it open).
        /// </summary>
        public void DoCancel()
        {
            CancelEventArgs e = new CancelEventArgs();
            EventHandler<CancelEventArgs> handler = Cancel;
            if (handler != null) handler(this, e);
            if (e.Cancel) return;
            Close(false);
        }

        /// <summary>
        /// Closes the form; Closing may keep it open, unless force is set.
        /// </summary>
        public void Close(bool force)
        {
            if (closed) return;
            if (!force)
            {
                CancelEventArgs e = new CancelEventArgs();
                EventHandler<CancelEventArgs> closing = Closing;
                if (closing != null) closing(this, e);
                if (e.Cancel) return;
            }
            closed = true;
            Action host = closeHost;
            closeHost = null;
            if (host != null) host();
            EventHandler handler = Closed;
            if (handler != null) handler(this, EventArgs.Empty);
            foreach (IControlDispose control in Elements.OfType<IControlDispose>())
            {
                control.Dispose();
            }
            OnDisposed();
        }

        /// <summary>
        /// Shows the form where its action puts it; close takes it away again.
        /// </summary>
        internal void SetHost(Action close)
        {
            closed = false;
            closeHost = close;
        }

        internal void SetServerContext(IHashObject data)
        {
            serverContext = data == null ? new GamlContext() : new GamlContext(data);
        }

        internal void RaiseLoading()
        {
            EventHandler handler = Loading;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        internal void RaiseLoaded()
        {
            EventHandler handler = Loaded;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// The controls whose data the page service gives under their name when the form loads.
        /// </summary>
        internal readonly Dictionary<string, IServerContextControl> ServerContextControls = new Dictionary<string, IServerContextControl>();
    }
}
