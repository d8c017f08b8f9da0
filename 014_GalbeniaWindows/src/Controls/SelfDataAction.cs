using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Web.UI.Proxy;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The page of the self-defined data (the server framework's SelfDataService, opened by
    /// XWClientUtils.SelfDataEdit): a type is picked from the types the server has, the grid
    /// pages through its top-level records, and Add, Modify and Delete run on the selected
    /// record through SelfDataEditAction and SelfDataEditService.
    /// </summary>
    internal sealed class SelfDataAction : PageAction<SelfDataAction.SelfDataForm, SelfDataServiceProxy>
    {
        const string TopClass = "00000";

        public override void Initialize()
        {
            base.Initialize();
            Form.Title = "自定义资料";
            Service.GetSelfDataTypes(delegate(IList types)
            {
                Form.Types.DisplayMemberPath = "[name]";
                Form.Types.ItemsSource = types;
                object shown = Form.Grid.Pager.QueryParams == null ? null : Form.Grid.Pager.QueryParams.GetValue("_id");
                foreach (IHashObject type in types ?? new ArrayList())
                {
                    if (Convert.ToString(type.GetValue("_id")) == Convert.ToString(shown)) Form.Types.SelectedItem = type;
                }
                Form.Types.SelectionChanged += delegate { Query(); };
            });
            Form.AddButton.Click += delegate { Edit(null, SelfDataEditUIType.AddNew); };
            Form.ModifyButton.Click += delegate { ModifySelected(); };
            Form.Grid.RowDoubleClick += delegate { ModifySelected(); };
            Form.DeleteButton.Click += delegate { DeleteSelected(); };
        }

        IHashObject SelectedType
        {
            get { return Form.Types.SelectedItem as IHashObject; }
        }

        void Query()
        {
            if (SelectedType == null) return;
            IHashObject query = new HashObject();
            query["_id"] = SelectedType.GetValue("_id");
            query["partypeid"] = TopClass;
            Form.Grid.Pager.Refresh(query);
        }

        void ModifySelected()
        {
            IHashObject record = Form.Grid.SelectedRowData;
            UIUtils.CheckError(record == null, "请先选择一条记录");
            Edit(record, SelfDataEditUIType.Edit);
        }

        void Edit(IHashObject record, SelfDataEditUIType uiType)
        {
            UIUtils.CheckError(SelectedType == null, "请先选择自定义资料类型");
            IHashObject data = record == null ? new HashObject() : (IHashObject)new HashObject(new System.Collections.Generic.Dictionary<string, object>(record));
            data["datatypeid"] = SelectedType.GetValue("_id");
            data["typename"] = SelectedType.GetValue("name");
            if (record == null) data["partypeid"] = TopClass;
            SelfDataEditAction edit = new SelfDataEditAction(data, uiType, false);
            edit.Form.Closed += delegate { Form.Grid.Pager.RefreshPage(); };
            edit.ExecuteModal(Form);
        }

        void DeleteSelected()
        {
            IHashObject record = Form.Grid.SelectedRowData;
            UIUtils.CheckError(record == null, "请先选择一条记录");
            Galbenia.Windows.Common.MessageBox.Confirm("确定删除该记录吗？", delegate(bool ok)
            {
                if (!ok) return;
                IHashObject values = new HashObject();
                values["_id"] = SelfDataEditAction.Field(record, "_id");
                values["datatypeid"] = SelfDataEditAction.Field(record, "datatypeid");
                values["typeid"] = SelfDataEditAction.Field(record, "typeid");
                values["partypeid"] = SelfDataEditAction.Field(record, "partypeid");
                new SelfDataEditServiceProxy().DelSelfDataRecord(values, delegate { Form.Grid.Pager.RefreshPage(); });
            });
        }

        /// <summary>
        /// The types, the grid of records (its server value is the page's "dataSource") and the
        /// buttons.
        /// </summary>
        public sealed class SelfDataForm : Form
        {
            public SelfDataForm()
            {
                Types = new System.Windows.Controls.ComboBox { Width = 200, Margin = new Thickness(0, 0, 0, 8), HorizontalAlignment = HorizontalAlignment.Left };
                Grid = new DataGrid { Height = 320, Width = 480 };
                Grid.Columns.Add(new TextColumn { Caption = "编号", DataField = "usercode" });
                Grid.Columns.Add(new TextColumn { Caption = "全名", DataField = "fullname" });
                Grid.Columns.Add(new TextColumn { Caption = "拼音码", DataField = "pycode" });
                RegisterElement("dataSource", Grid);
                AddButton = new System.Windows.Controls.Button { Content = "新增", MinWidth = 72 };
                ModifyButton = new System.Windows.Controls.Button { Content = "修改", MinWidth = 72, Margin = new Thickness(6, 0, 0, 0) };
                DeleteButton = new System.Windows.Controls.Button { Content = "删除", MinWidth = 72, Margin = new Thickness(6, 0, 0, 0) };
                System.Windows.Controls.Button close = new System.Windows.Controls.Button { Content = "关闭", MinWidth = 72, Margin = new Thickness(6, 0, 0, 0), IsCancel = true };
                close.Click += delegate { Close(); };
                StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 8, 0, 0) };
                buttons.Children.Add(AddButton);
                buttons.Children.Add(ModifyButton);
                buttons.Children.Add(DeleteButton);
                buttons.Children.Add(close);
                StackPanel panel = new StackPanel { Margin = new Thickness(12) };
                panel.Children.Add(Types);
                panel.Children.Add(Grid);
                panel.Children.Add(buttons);
                Content = panel;
            }

            public System.Windows.Controls.ComboBox Types { get; private set; }

            public DataGrid Grid { get; private set; }

            public System.Windows.Controls.Button AddButton { get; private set; }

            public System.Windows.Controls.Button ModifyButton { get; private set; }

            public System.Windows.Controls.Button DeleteButton { get; private set; }
        }
    }
}
