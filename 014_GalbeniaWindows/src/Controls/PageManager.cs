using System;
using System.Reflection;
using System.Windows;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Shows forms: Navigate makes a form the application's main page.
    /// </summary>
    public static class PageManager
    {
        /// <summary>
        /// The assembly that views named without one are looked up in.
        /// </summary>
        public static Assembly DefaultAssembly { get; set; }

        public static Form MainForm { get; private set; }

        public static void Navigate(Form form)
        {
            MainForm = form;
            System.Windows.Application.Current.RootVisual = form;
        }

        /// <summary>
        /// Opens the page of a .gaml url as a modal dialog with these parameters and returns its
        /// form. The page's action is found by the views' naming: "~/Common/KtypeSelector.gaml" is
        /// shown by CommonKtypeSelectorAction's namesake, the DefaultAssembly's
        /// "<root>.Common.KtypeSelectorAction".
        /// </summary>
        public static Form ShowModal(string url, IHashObject pageParams)
        {
            PageAction action = CreatePageAction(url);
            if (pageParams != null) foreach (var pair in pageParams) action.PageParams[pair.Key] = pair.Value;
            action.ExecuteModal();
            return action.Form;
        }

        static PageAction CreatePageAction(string url)
        {
            if (DefaultAssembly == null) throw new InvalidOperationException("PageManager.DefaultAssembly 未设置");
            string path = url.TrimStart('~', '/');
            int query = path.IndexOf('?');
            if (query >= 0) path = path.Substring(0, query);
            int dot = path.LastIndexOf('.');
            if (dot > 0) path = path.Substring(0, dot);
            string root = DefaultAssembly.GetName().Name;
            string typeName = root + "." + path.Replace('/', '.') + "Action";
            Type type = DefaultAssembly.GetType(typeName, false, true);
            if (type == null || !typeof(PageAction).IsAssignableFrom(type)) throw new InvalidOperationException(string.Format("找不到页面“{0}”的 {1}", url, typeName));
            return (PageAction)Activator.CreateInstance(type);
        }
    }
}
