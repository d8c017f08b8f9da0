using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace Galbenia.Windows.Common
{
    /// <summary>
    /// The client's helpers for self-defined (XiWa) data: the import of rows through the browser's
    /// import component, which reads its template from the server's import service, and the
    /// designer of a form's custom fields.
    /// </summary>
    public static class XWClientUtils
    {
        /// <summary>
        /// Whether an import is running; pages do not close the application meanwhile.
        /// </summary>
        public static bool IsImporting { get; private set; }

        /// <summary>
        /// Runs the import component on the template of typeid, filtered by filterString; throws
        /// InvalidOperationException when the browser cannot create the component.
        /// </summary>
        public static void RunImport(string typeid, string filterString)
        {
            ScriptObject import = HtmlPage.Window.CreateInstance("ActiveXObject", "xwImport.XwComImport");
            IsImporting = true;
            try
            {
                import.Invoke("RunIDWS", BrowserUtils.ConvertUrl("~/ImportService/QueryService.asmx"), typeid ?? "", filterString ?? "");
            }
            finally
            {
                IsImporting = false;
            }
        }

        /// <summary>
        /// Opens the page of the self-defined data: its types, and the records of each.
        /// </summary>
        public static void SelfDataEdit()
        {
            new SelfDataAction().Execute();
        }

        /// <summary>
        /// Hands report styles downloaded from the server (the style files' text) to the page's
        /// print control, which keeps the client's local report styles.
        /// </summary>
        public static void AppendReportStyles(string styles)
        {
            PageObject.Call("CPrint", "AppendReportStyles", styles ?? string.Empty);
        }

        /// <summary>
        /// The designer of the form's panel panelName: a row for each custom edit (XWDynamicEdit)
        /// of the panel, whether it shows and, where AllowModifyLabel allows, its caption. OK puts
        /// the rows on the edits and saves them as the form's layout; the form raises
        /// SaveFormConfigSuccessed once the server has it. The designer offers these two settings
        /// only; the base-info type and the flag (false at every call) are not read.
        /// </summary>
        public static void FormDesign(Form form, string panelName, string baseInfoType, bool flag)
        {
            FormDesign(form, panelName, flag, baseInfoType);
        }

        public static void FormDesign(Form form, string panelName, bool flag, string baseInfoType)
        {
            DependencyObject panel = form.FindControl(panelName) as DependencyObject;
            List<XWDynamicEdit> edits = panel == null ? new List<XWDynamicEdit>() : UIUtils.FindChildren<XWDynamicEdit>(panel).ToList();
            List<System.Windows.Controls.CheckBox> shown = new List<System.Windows.Controls.CheckBox>();
            List<System.Windows.Controls.TextBox> captions = new List<System.Windows.Controls.TextBox>();
            StackPanel rows = new StackPanel();
            foreach (XWDynamicEdit edit in edits)
            {
                System.Windows.Controls.CheckBox check = new System.Windows.Controls.CheckBox { Content = edit.Name, IsChecked = edit.IsVisible, MinWidth = 96, VerticalAlignment = VerticalAlignment.Center };
                System.Windows.Controls.TextBox caption = new System.Windows.Controls.TextBox { Text = edit.Label ?? string.Empty, Width = 160, IsEnabled = edit.AllowModifyLabel };
                StackPanel row = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 2, 0, 2) };
                row.Children.Add(check);
                row.Children.Add(caption);
                rows.Children.Add(row);
                shown.Add(check);
                captions.Add(caption);
            }
            ScrollViewer content = new ScrollViewer { Content = rows, MaxHeight = 360, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            MessageBox.MessageDialog.Open("自定义属性", new[] { "确定", "取消" }, true, delegate(int result)
            {
                if (result != 0) return;
                IHashObject visible = new HashObject();
                IHashObject labels = new HashObject();
                for (int i = 0; i < edits.Count; i++)
                {
                    edits[i].IsVisible = shown[i].IsChecked == true;
                    if (edits[i].AllowModifyLabel) edits[i].Label = captions[i].Text;
                    visible[edits[i].Name] = edits[i].IsVisible;
                    labels[edits[i].Name] = edits[i].Label;
                }
                IHashObject data = new HashObject();
                data["Panel"] = panelName;
                data["ControlsVisible"] = visible;
                data["ControlsCaption"] = labels;
                form.SaveFormConfig(data);
            }, content, form);
        }
    }
}
