using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Web.UI.Proxy;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The page that adds or edits one record of a self-defined data type through the server
    /// framework's SelfDataEditService: its code, full name and pinyin code (Field1-4 are kept as
    /// the record has them). It opens with the record (Edit; a record with no typeid is added)
    /// or with the type and the class to add under (AddNew, SeleftAdd: datatypeid, partypeid);
    /// typename names the type in the title. OK saves, then closes the form.
    /// </summary>
    public class SelfDataEditAction : PageAction<SelfDataEditAction.SelfDataEditForm, SelfDataEditServiceProxy>
    {
        static readonly string[] recordFields = { "datatypeid", "typeid", "partypeid", "usercode", "fullname", "pycode", "field1", "field2", "field3", "field4" };
        readonly IHashObject data;
        readonly SelfDataEditUIType uiType;

        /// <summary>
        /// data is the record or the type and class to add under; the flag (false at every call)
        /// is not read.
        /// </summary>
        public SelfDataEditAction(IHashObject data, SelfDataEditUIType uiType, bool flag)
        {
            this.data = data ?? new HashObject();
            this.uiType = uiType;
        }

        /// <summary>
        /// The record is added, not updated: AddNew and SeleftAdd, or Edit of a record that has
        /// no typeid yet.
        /// </summary>
        bool IsAdding
        {
            get { return uiType != SelfDataEditUIType.Edit || string.IsNullOrEmpty(Convert.ToString(Field(data, "typeid"))); }
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.Title = (IsAdding ? "新增" : "修改") + Convert.ToString(Field(data, "typename"));
            if (!IsAdding)
            {
                Form.UserCode.Text = Convert.ToString(Field(data, "usercode"));
                Form.FullName.Text = Convert.ToString(Field(data, "fullname"));
                Form.PyCode.Text = Convert.ToString(Field(data, "pycode"));
            }
            Form.Ok += Save;
        }

        /// <summary>
        /// The record as SelfDataEditService takes it: the fields the page was opened with and
        /// the typed code, name and pinyin code.
        /// </summary>
        IHashObject GetRecord()
        {
            IHashObject values = new HashObject();
            foreach (string field in recordFields)
            {
                object value = Field(data, field);
                if (value != null) values[field] = value;
            }
            if (IsAdding) values.Remove("typeid");
            values["usercode"] = Form.UserCode.Text.Trim();
            values["fullname"] = Form.FullName.Text.Trim();
            values["pycode"] = Form.PyCode.Text.Trim();
            return values;
        }

        void Save(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            IHashObject values = GetRecord();
            UIUtils.CheckError(string.IsNullOrEmpty(values.GetValue<string>("fullname")), "全名不能为空!");
            Carpa.Net.WebServiceSucceedEventHandler<bool> saved = delegate(bool ok)
            {
                if (!ok) return;
                Form.Ok -= Save;
                Form.DoOk();
            };
            if (IsAdding) Service.AddSelfDataRecord(values, saved);
            else Service.UpdateSelfDataRecord(values, saved);
        }

        /// <summary>
        /// A record's field, whatever the case of its key (the pager gives the table's column
        /// names).
        /// </summary>
        internal static object Field(IHashObject record, string name)
        {
            string key = record.Keys.FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
            return key == null ? null : record[key];
        }

        /// <summary>
        /// The page's form: the code, full name and pinyin code, with OK and Cancel.
        /// </summary>
        public class SelfDataEditForm : Form
        {
            public SelfDataEditForm()
            {
                UserCode = new System.Windows.Controls.TextBox { Width = 220 };
                FullName = new System.Windows.Controls.TextBox { Width = 220 };
                PyCode = new System.Windows.Controls.TextBox { Width = 220 };
                Grid grid = new Grid { Margin = new Thickness(12) };
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition());
                AddRow(grid, "编号", UserCode);
                AddRow(grid, "全名", FullName);
                AddRow(grid, "拼音码", PyCode);
                StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 12, 0, 0) };
                System.Windows.Controls.Button ok = new System.Windows.Controls.Button { Content = "确定", MinWidth = 72, IsDefault = true };
                System.Windows.Controls.Button cancel = new System.Windows.Controls.Button { Content = "取消", MinWidth = 72, Margin = new Thickness(6, 0, 0, 0), IsCancel = true };
                ok.Click += delegate { DoOk(); };
                cancel.Click += delegate { DoCancel(); };
                buttons.Children.Add(ok);
                buttons.Children.Add(cancel);
                Grid.SetRow(buttons, grid.RowDefinitions.Count);
                Grid.SetColumnSpan(buttons, 2);
                grid.RowDefinitions.Add(new RowDefinition());
                grid.Children.Add(buttons);
                Content = grid;
            }

            public System.Windows.Controls.TextBox UserCode { get; private set; }

            public System.Windows.Controls.TextBox FullName { get; private set; }

            public System.Windows.Controls.TextBox PyCode { get; private set; }

            static void AddRow(Grid grid, string caption, UIElement edit)
            {
                int row = grid.RowDefinitions.Count;
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                TextBlock label = new TextBlock { Text = caption, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 4, 8, 4) };
                Grid.SetRow(label, row);
                Grid.SetRow(edit, row);
                Grid.SetColumn(edit, 1);
                grid.Children.Add(label);
                grid.Children.Add(edit);
            }
        }
    }
}
