using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls.Primitives;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Shows forms: Navigate makes a form the application's main page; the main form's page area
    /// (MDIPanel) holds the MDI forms, one in front; modal and modeless forms show over the
    /// application. A page is named by its view's address ("~/Folder/Page.gaml"): its action is the
    /// class FolderNamespace.PageAction of the assembly that the address's first folder is mapped to
    /// (RegisterPathMap), else of DefaultAssembly; a .xaml view without an action is its form class.
    /// </summary>
    public static class PageManager
    {
        static readonly Dictionary<string, Assembly> pathMap = new Dictionary<string, Assembly>(StringComparer.OrdinalIgnoreCase);
        static readonly List<Form> mdiForms = new List<Form>();
        static readonly List<Form> popupForms = new List<Form>();

        /// <summary>
        /// The assembly that views named without one are looked up in.
        /// </summary>
        public static Assembly DefaultAssembly { get; set; }

        public static Form MainForm { get; private set; }

        /// <summary>
        /// The forms open in the page area, the front one last (a copy: a caller may close them
        /// while it walks the array).
        /// </summary>
        public static Form[] MDIForms
        {
            get { return mdiForms.ToArray(); }
        }

        internal static Form ActiveForm
        {
            get { return popupForms.Count > 0 ? popupForms[popupForms.Count - 1] : mdiForms.LastOrDefault(); }
        }

        public static void Navigate(Form form)
        {
            MainForm = form;
            System.Windows.Application.Current.RootVisual = form;
        }

        /// <summary>
        /// Makes the page at url the application's main page.
        /// </summary>
        public static void Navigate(string url)
        {
            Open(url, null, null, Navigate);
        }

        /// <summary>
        /// Makes the page at url, opened with pageParams, the application's main page.
        /// </summary>
        public static void Navigate(string url, IHashObject pageParams)
        {
            Open(url, pageParams, null, Navigate);
        }

        /// <summary>
        /// Views whose address starts with the folder path are looked up in assembly.
        /// </summary>
        public static void RegisterPathMap(string path, Assembly assembly)
        {
            pathMap[path.Trim('/')] = assembly;
        }

        public static Form ShowPage(string url)
        {
            return ShowPage(url, null, null);
        }

        public static Form ShowPage(string url, IHashObject pageParams)
        {
            return ShowPage(url, pageParams, null);
        }

        /// <summary>
        /// Opens the page at url in the page area; formParams become the form's FormParams.
        /// </summary>
        public static Form ShowPage(string url, IHashObject pageParams, IHashObject formParams)
        {
            return Open(url, pageParams, formParams, ShowMDIForm);
        }

        /// <summary>
        /// Opens the page at url as a modal dialog of the given size.
        /// </summary>
        public static Form ShowModal(string url, IHashObject pageParams = null, double? width = null, double? height = null)
        {
            return Open(url, pageParams, null, delegate(Form form)
            {
                if (width.HasValue) form.Width = width.Value;
                if (height.HasValue) form.Height = height.Value;
                form.IsModal = true;
                ShowModal(form);
            });
        }

        internal static Form Open(string url, IHashObject pageParams, IHashObject formParams, Action<Form> show)
        {
            string path = url.StartsWith("~/", StringComparison.Ordinal) ? url.Substring(2) : url.TrimStart('/');
            int query = path.IndexOf('?');
            if (query >= 0) path = path.Substring(0, query);
            Assembly assembly = DefaultAssembly ?? Assembly.GetEntryAssembly();
            int slash = path.IndexOf('/');
            Assembly mapped;
            if (slash > 0 && pathMap.TryGetValue(path.Substring(0, slash), out mapped))
            {
                assembly = mapped;
                path = path.Substring(slash + 1);
            }
            int dot = path.LastIndexOf('.');
            string typeName = assembly.GetName().Name + "." + (dot < 0 ? path : path.Substring(0, dot)).Replace('/', '.');
            Type actionType = assembly.GetType(typeName + "Action", false, true);
            Type formType = assembly.GetType(typeName, false, true) ?? assembly.GetType(typeName + "Form", false, true);
            if (actionType != null && typeof(PageAction).IsAssignableFrom(actionType))
            {
                PageAction action = (PageAction)Activator.CreateInstance(actionType);
                if (pageParams != null) action.PageParams = pageParams;
                Form form = action.Form;
                if (form.Url == null) form.Url = path;
                if (formParams != null) form.FormParams = formParams;
                action.Load(delegate { show(form); });
                return form;
            }
            if (formType == null || !typeof(Form).IsAssignableFrom(formType)) throw new InvalidOperationException(string.Format("找不到页面“{0}”", url));
            Form page = (Form)Activator.CreateInstance(formType);
            page.Url = path;
            if (pageParams != null) page.PageParams = pageParams;
            if (formParams != null) page.FormParams = formParams;
            page.RaiseLoading();
            PageAction.LoadServerContext(page, ProxyOf(formType), page.PageParams, delegate
            {
                page.Initialize();
                show(page);
                page.RaiseLoaded();
            });
            return page;
        }

        /// <summary>
        /// The page service proxy that a form without an action names with [WebServiceProxyType]
        /// (null when it names none): the form's server context is loaded through it.
        /// </summary>
        internal static PageServiceProxy ProxyOf(Type formType)
        {
            WebServiceProxyTypeAttribute attribute = (WebServiceProxyTypeAttribute)Attribute.GetCustomAttribute(formType, typeof(WebServiceProxyTypeAttribute));
            return attribute == null ? null : (PageServiceProxy)Activator.CreateInstance(attribute.ProxyType);
        }

        /// <summary>
        /// Puts the form in front in the page area of the main form (the main page itself when there
        /// is no page area).
        /// </summary>
        public static void ShowMDIForm(Form form)
        {
            MDIPanel panel = MainForm == null ? null : MDIPanel.Find(MainForm);
            if (panel == null)
            {
                Navigate(form);
                return;
            }
            UIUtils.CheckError(ClientSettings.MaxMDIPageCount > 0 && mdiForms.Count >= ClientSettings.MaxMDIPageCount, "打开的窗口已达{0}个，请先关闭一些窗口", ClientSettings.MaxMDIPageCount);
            mdiForms.Add(form);
            panel.Children.Add(form);
            form.SetHost(delegate
            {
                mdiForms.Remove(form);
                panel.Children.Remove(form);
                Form front = mdiForms.LastOrDefault();
                if (front != null) front.Visibility = Visibility.Visible;
            });
            ActivateMDIForm(form);
        }

        /// <summary>
        /// Brings an open MDI form to the front of the page area.
        /// </summary>
        public static void ActivateMDIForm(Form form)
        {
            if (!mdiForms.Remove(form)) return;
            mdiForms.Add(form);
            foreach (Form other in mdiForms) other.Visibility = other == form ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Shows the form as a modal dialog: the application behind it takes no input until it
        /// closes.
        /// </summary>
        internal static void ShowModal(Form form)
        {
            UIUtils.ShowOverlay();
            ShowPopup(form, UIUtils.HideOverlay);
        }

        /// <summary>
        /// Shows the form over the application, leaving the rest usable.
        /// </summary>
        internal static void ShowModeless(Form form)
        {
            ShowPopup(form, delegate { });
        }

        static void ShowPopup(Form form, Action closed)
        {
            if (form.ParentForm == null) form.ParentForm = ActiveForm;
            Popup popup = new Popup { Child = form, Placement = PlacementMode.Center, StaysOpen = true };
            AllowDrag(form, popup);
            popupForms.Add(form);
            popup.IsOpen = true;
            form.SetHost(delegate
            {
                popupForms.Remove(form);
                popup.IsOpen = false;
                popup.Child = null;
                closed();
            });
        }

        /// <summary>
        /// A press on the dialog's own surface (not taken by one of its controls) drags it while
        /// its form's AllowMove holds.
        /// </summary>
        static void AllowDrag(Form form, Popup popup)
        {
            Point? last = null;
            form.MouseLeftButtonDown += delegate(object sender, System.Windows.Input.MouseButtonEventArgs e)
            {
                if (e.Handled || !form.AllowMove) return;
                last = form.PointToScreen(e.GetPosition(form));
                form.CaptureMouse();
            };
            form.MouseMove += delegate(object sender, System.Windows.Input.MouseEventArgs e)
            {
                if (last == null) return;
                Point now = form.PointToScreen(e.GetPosition(form));
                popup.HorizontalOffset += now.X - last.Value.X;
                popup.VerticalOffset += now.Y - last.Value.Y;
                last = now;
            };
            form.MouseLeftButtonUp += delegate
            {
                if (last == null) return;
                last = null;
                form.ReleaseMouseCapture();
            };
        }

        /// <summary>
        /// The open dialog whose view is at url, or null.
        /// </summary>
        public static Form FindPopupForm(string url)
        {
            return FindPopupForms(url).FirstOrDefault();
        }

        /// <summary>
        /// The open dialogs whose view is at url.
        /// </summary>
        public static Form[] FindPopupForms(string url)
        {
            string path = url.StartsWith("~/", StringComparison.Ordinal) ? url.Substring(2) : url;
            return popupForms.Where(f => string.Equals(f.Url, path, StringComparison.OrdinalIgnoreCase)).ToArray();
        }
    }
}
