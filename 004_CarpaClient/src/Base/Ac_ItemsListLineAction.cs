using System;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Base
{
    /// <summary>
    /// 核算项目线性表（Ac_ItemsListAction.doLine 按所选类别或整个类型打开）：与项目查询结果页
    /// Ac_ItemsListQueryAction 相同的查看、修改、删除与明细，权限按 typename 取。
    /// 窗体的控件字段为私有，这里按名称取控件。
    /// </summary>
    public class Ac_ItemsListLineAction : PageAction<Ac_ItemsListLineForm, Ac_ItemsListLineServiceProxy>
    {
        public Ac_ItemsListLineAction(Ac_ItemsListLineForm form) : base(form)
        {
        }

        public Ac_ItemsListLineAction()
        {
        }

        protected override Ac_ItemsListLineForm CreateForm()
        {
            return GamlReader.LoadForm<Ac_ItemsListLineForm>("Base/Ac_ItemsListLine.gaml");
        }

        private XWGrid Grid { get { return Form.GetControl<XWGrid>("grid"); } }
        private XWGrid GridDetails { get { return Form.GetControl<XWGrid>("gridDetails"); } }
        private string TypeName { get { return Convert.ToString(Form.GetControl<HiddenField>("typename").Value); } }
        private string IsCheck { get { return Convert.ToString(Form.GetControl<HiddenField>("isCheck").Value); } }
        private string IsUseAcSystem { get { return Convert.ToString(Form.GetControl<HiddenField>("isUseAcSystem").Value); } }

        public override void Initialize()
        {
            base.Initialize();
            btnEnable();
            GridDetails.IsVisible = false;
        }

        /// <summary>
        /// 根据对象类型的不同使用不同的权限位（同 Ac_ItemsListQueryAction）
        /// </summary>
        private void btnEnable()
        {
            string typeName = TypeName;
            bool edit, print, export, delete;
            if (typeName == "G" || typeName == "E")
            {
                edit = typeName == "G" ? Limit.LIMIT_INCOME_BASE_EDIT : Limit.LIMIT_EXPENSE_BASE_EDIT;
                print = typeName == "G" ? Limit.LIMIT_INCOME_BASE_PRINT : Limit.LIMIT_EXPENSE_BASE_PRINT;
                export = typeName == "G" ? Limit.LIMIT_INCOME_BASE_EXPORT : Limit.LIMIT_EXPENSE_BASE_EXPORT;
                delete = typeName == "G" ? Limit.LIMIT_INCOME_BASE_DELETE : Limit.LIMIT_EXPENSE_BASE_DELETE;
            }
            else if (typeName == "C" || typeName == "L")
            {
                edit = typeName == "C" ? Limit.LIMIT_FIXED_ZC_EDIT : Limit.LIMIT_FIXED_FZ_EDIT;
                print = typeName == "C" ? Limit.LIMIT_FIXED_ZC_PRINT : Limit.LIMIT_FIXED_FZ_PRINT;
                export = typeName == "C" ? Limit.LIMIT_FIXED_ZC_EXPORT : Limit.LIMIT_FIXED_FZ_EXPORT;
                delete = typeName == "C" ? Limit.LIMIT_FIXED_ZC_DELETE : Limit.LIMIT_FIXED_FZ_DELETE;
            }
            else if (typeName == "F" || typeName == "B")
            {
                edit = typeName == "F" ? Limit.LIMIT_FIXED_BASE_EDIT : Limit.LIMIT_BANK_BASE_EDIT;
                print = typeName == "F" ? Limit.LIMIT_FIXED_BASE_PRINT : Limit.LIMIT_BANK_BASE_PRINT;
                export = typeName == "F" ? Limit.LIMIT_FIXED_BASE_EXPORT : Limit.LIMIT_BANK_BASE_EXPORT;
                delete = typeName == "F" ? Limit.LIMIT_FIXED_BASE_DELETE : Limit.LIMIT_BANK_BASE_DELETE;
            }
            else
            {
                edit = Limit.LIMIT_ITEMS_SUMMARY_EDIT;
                print = Limit.LIMIT_ITEMS_SUMMARY_PRINT;
                export = Limit.LIMIT_ITEMS_SUMMARY_EXPORT;
                delete = Limit.LIMIT_ITEMS_SUMMARY_DELETE;
            }
            ReportAction report = Form.GetControl<ReportAction>("Ac_ItemsLine");
            Form.GetControl<Button>("btnEdit").IsEnabled = edit;
            report.AllowPrint = print;
            report.AllowExport = export;
            Grid.AllowExport = export;
            Form.GetControl<Button>("btnDelete").IsEnabled = delete;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            IHashObject rowData = e.RowData as HashObject;
            if (rowData == null || rowData.Count <= 0) return;
            e.Hint = "鼠标双击可以查看该信息";
        }

        public void RowDoubleClick(object sender, EventArgs e)
        {
            var rowData = Grid.SelectedRowData;
            if (rowData == null || rowData.Count <= 0) return;
            doView(sender, e);
        }

        public void doRending(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData == null) return;
            if (rowData.GetValue<int>("deleted") == 1)
                e.TextColor = BaseUtilsClient.stopColor();
        }

        private void DoEditOrView(int type)
        {
            var data = Grid.SelectedRowData;
            if (data == null || data.Count <= 0) return;

            PageAction action;
            var Typename = data.GetValue<string>("typename");
            if (Typename == "F")
                action = ObjectFactory.Create<PageAction>(typeof(Ac_FixedAssetsEditAction));
            else if (Typename == "B")
                action = ObjectFactory.Create<PageAction>(typeof(Ac_BankLineEditAction));
            else
                action = ObjectFactory.Create<PageAction>(typeof(Ac_ItemsEditAction));

            data["type"] = type;
            data["typename"] = Typename;
            action.PageParams = data;
            action.ExecuteModal();
            if (type == 3)
            {
                action.Form.Ok += (sender1, e1) =>
                {
                    Grid.Pager.RefreshPage();
                };
            }
        }

        public void doEdit(object sender, EventArgs e)
        {
            DoEditOrView(3);
        }

        public void doView(object sender, EventArgs e)
        {
            DoEditOrView(5);
        }

        public void doLoaded(object sender, EventArgs e)
        {
            if (IsCheck == "False")
                Grid.AutoWidth = true;
            GetDetails();
        }

        private void GetDetails()
        {
            if (IsCheck == "False")
                return;
            var data = Grid.SelectedRowData;
            if (data == null || data.Count <= 0 || data.GetValue<int>("sonnum") > 0)
            {
                GridDetails.IsVisible = false;
                return;
            }
            if (!GridDetails.IsVisible)
                GridDetails.IsVisible = true;
            if (TypeName == "root")
            {
                bool fixedAssets = data.GetValue<string>("typename") == "F";
                GridDetails.Columns["afullname"].Caption = fixedAssets ? "固定资产科目" : "科目";
                if (IsUseAcSystem == "True")
                {
                    GridDetails.Columns["depfullname"].IsVisible = fixedAssets;
                    GridDetails.Columns["disfullname"].IsVisible = fixedAssets;
                }
            }
            new Ac_ItemsListServiceProxy().GetDetails((data.GetValue<int>("nid")), delegate(System.Collections.IList result)
            {
                if (result == null || result.Count <= 0) return;
                GridDetails.DataSource = result;
            });
        }

        public void doSelectionChanged(object sender, EventArgs e)
        {
            GetDetails();
        }

        public void doDelete(object sender, EventArgs e)
        {
            var data = Grid.SelectedRowData;
            if (data == null || data.Count <= 0) return;
            int index1 = Grid.SelectedRowIndex;
            string msg = "删除";
            data["type"] = "3";
            MessageBoxConfirm.ConfirmOk(string.Format("请慎重确认是否{0}此基本信息\n\n[ 确定 ]即{0}此信息  [ 取消 ] 即放弃{0}此信息", msg),
                delegate
                {
                    Service.DoUpdate(data, delegate(IHashObject result)
                    {
                        if (result["type"].ToString() == "ok")
                        {
                            MessageBox.Show("信息删除成功！",
                                delegate
                                {
                                    Grid.DeleteRow(index1,
                                        delegate
                                        {
                                            if (Grid.RecordCount == 0)
                                                Grid.Pager.RefreshPage();
                                        });
                                });
                        }
                        else
                        {
                            MessageBox.Show((result["message"]).ToString());
                        }
                    });
                });
        }
    }
}
