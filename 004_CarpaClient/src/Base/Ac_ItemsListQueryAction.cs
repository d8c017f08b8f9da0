/*
 * Drives a list page of basic-information items. On start it sets edit, delete, print and export
 * permissions from the form's typename letter and hides the detail grid. Row double-click, edit
 * and view all lead to DoEditOrView, which picks an editor action from the row's own typename and
 * passes it the row with a mode number (3 edit, 5 view) through PageParams. When isCheck is on,
 * loading and each selection change call GetDetails, which shows or hides the detail grid and
 * fetches the selected row's lines from the server by its nid. Delete asks for confirmation, sends
 * the row through the page service's DoUpdate and removes the row from the grid when the server
 * reports success.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using System.Windows;
using Carpa.Net;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Base
{
    public class Ac_ItemsListQueryAction : PageAction<Ac_ItemsListQueryForm, Ac_ItemsListQueryServiceProxy>
    {
        public Ac_ItemsListQueryAction(Ac_ItemsListQueryForm form) : base(form)
        {
        }

        public Ac_ItemsListQueryAction()
        {
        }

        protected override Ac_ItemsListQueryForm CreateForm()
        {
            return GamlReader.LoadForm<Ac_ItemsListQueryForm>("Base/Ac_ItemsListQuery.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            btnEnable();
            Form.gridDetails.IsVisible = false;
        }

        /// <summary>
        /// 根据对象类型的不同使用不同的权限位
        /// </summary>
        private void btnEnable()
        {
            // The form's typename picks the permission set, compared case-sensitively. Any value
            // not listed below, such as 'root', falls through to the summary permissions in the
            // last branch.
            string typeName = Form.typename.Value.ToString();
            // 收入、支出
            if (typeName == "G" || typeName == "E")
            {
                // Within each pair the first letter takes the first flag, e.g. typename 'E' sets
                // btnEdit from LIMIT_EXPENSE_BASE_EDIT. Export is set on both the query toolbar
                // and the grid, so both export entry points follow the same flag.
                Form.btnEdit.IsEnabled = typeName == "G" ? Limit.LIMIT_INCOME_BASE_EDIT : Limit.LIMIT_EXPENSE_BASE_EDIT;
                Form.Ac_ItemsQuery.AllowPrint = typeName == "G" ? Limit.LIMIT_INCOME_BASE_PRINT : Limit.LIMIT_EXPENSE_BASE_PRINT;
                Form.Ac_ItemsQuery.AllowExport = typeName == "G" ? Limit.LIMIT_INCOME_BASE_EXPORT : Limit.LIMIT_EXPENSE_BASE_EXPORT;
                Form.grid.AllowExport = typeName == "G" ? Limit.LIMIT_INCOME_BASE_EXPORT : Limit.LIMIT_EXPENSE_BASE_EXPORT;
                Form.btnDelete.IsEnabled = typeName == "G" ? Limit.LIMIT_INCOME_BASE_DELETE : Limit.LIMIT_EXPENSE_BASE_DELETE;
            }
            else if (typeName == "C" || typeName == "L")
            {
                Form.btnEdit.IsEnabled = typeName == "C" ? Limit.LIMIT_FIXED_ZC_EDIT : Limit.LIMIT_FIXED_FZ_EDIT;
                Form.Ac_ItemsQuery.AllowPrint = typeName == "C" ? Limit.LIMIT_FIXED_ZC_PRINT : Limit.LIMIT_FIXED_FZ_PRINT;
                Form.Ac_ItemsQuery.AllowExport = typeName == "C" ? Limit.LIMIT_FIXED_ZC_EXPORT : Limit.LIMIT_FIXED_FZ_EXPORT;
                Form.grid.AllowExport = typeName == "C" ? Limit.LIMIT_FIXED_ZC_EXPORT : Limit.LIMIT_FIXED_FZ_EXPORT;
                Form.btnDelete.IsEnabled = typeName == "C" ? Limit.LIMIT_FIXED_ZC_DELETE : Limit.LIMIT_FIXED_FZ_DELETE;
            }
            else if (typeName == "F" || typeName == "B")
            {
                Form.btnEdit.IsEnabled = typeName == "F" ? Limit.LIMIT_FIXED_BASE_EDIT : Limit.LIMIT_BANK_BASE_EDIT;
                Form.Ac_ItemsQuery.AllowPrint = typeName == "F" ? Limit.LIMIT_FIXED_BASE_PRINT : Limit.LIMIT_BANK_BASE_PRINT;
                Form.Ac_ItemsQuery.AllowExport = typeName == "F" ? Limit.LIMIT_FIXED_BASE_EXPORT : Limit.LIMIT_BANK_BASE_EXPORT;
                Form.grid.AllowExport = typeName == "F" ? Limit.LIMIT_FIXED_BASE_EXPORT : Limit.LIMIT_BANK_BASE_EXPORT;
                Form.btnDelete.IsEnabled = typeName == "F" ? Limit.LIMIT_FIXED_BASE_DELETE : Limit.LIMIT_BANK_BASE_DELETE;
            }
            //交易对方，部门
            else
            {
                Form.btnEdit.IsEnabled = Limit.LIMIT_ITEMS_SUMMARY_EDIT;
                Form.Ac_ItemsQuery.AllowPrint = Limit.LIMIT_ITEMS_SUMMARY_PRINT;
                Form.Ac_ItemsQuery.AllowExport = Limit.LIMIT_ITEMS_SUMMARY_EXPORT;
                Form.grid.AllowExport = Limit.LIMIT_ITEMS_SUMMARY_EXPORT;
                Form.btnDelete.IsEnabled = Limit.LIMIT_ITEMS_SUMMARY_DELETE;
            }
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // RowData is cast to HashObject, so a row of another type or a row with no fields gets
            // no hint.
            IHashObject rowData = e.RowData as HashObject;
            if (rowData == null || rowData.Count <= 0) return;
            e.Hint = "鼠标双击可以查看该信息";
        }

        public void RowDoubleClick(object sender, EventArgs e)
        {
            // Double-click acts on the selected row and opens it in view mode through doView.
            var rowData = Form.grid.SelectedRowData;
            if (rowData == null || rowData.Count <= 0) return;
            doView(sender, e);
        }

        public void doRending(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData == null || rowData.Count < 0) return;
                // Rows whose deleted field equals 1 are drawn in the stop color; all other cells
                // keep their default color.
                if (rowData.GetValue<int>("deleted") == 1)
                {
                    e.TextColor = BaseUtilsClient.stopColor();
                }
        }

        /// <summary>
        /// type is stored into the row as 'type' for the opened page: doEdit passes 3 and doView
        /// passes 5.
        /// </summary>
        public void DoEditOrView(int type)
        {
            var data = Form.grid.SelectedRowData;
            if (data == null || data.Count <= 0) return;

            PageAction action;
            var Typename = data.GetValue<string>("typename");
            // The row's own typename, not the form's, chooses the editor: 'F' opens the fixed
            // assets editor, 'B' opens the bank line editor, and any other value opens the general
            // items editor.
            if (Typename == "F")
                action = ObjectFactory.Create<PageAction>(typeof(Ac_FixedAssetsEditAction));
            else if (Typename == "B")
                action = ObjectFactory.Create<PageAction>(typeof(Ac_BankLineEditAction));
            else
                action = ObjectFactory.Create<PageAction>(typeof(Ac_ItemsEditAction));

            //添加编辑或浏览标志
            data["type"] = type;
            data["typename"] = Typename;
            // The editor receives the row's fields, plus the mode and typename, through
            // PageParams.
            action.PageParams = data;
            action.ExecuteModal();
            // Only edit mode refreshes the grid page when the editor's form raises Ok; view mode
            // leaves the list as it is.
            if (type == 3)
            {
                action.Form.Ok += (sender1, e1) =>
                {
                    Form.grid.Pager.RefreshPage();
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
            // isCheck is compared as text, so AutoWidth turns on only when its string form is
            // exactly 'False'. The same test in GetDetails skips the detail grid entirely.
            if ((Form.isCheck.Value).ToString() == "False")
                Form.grid.AutoWidth = true;

            GetDetails();
        }

        void GetDetails()
        {
            if ((Form.isCheck.Value).ToString() == "False")
                return;

            var data = Form.grid.SelectedRowData;


            if (data == null || data.Count <= 0)
            {
                Form.gridDetails.IsVisible = false;
                return;
            }
            // A row with a positive sonnum gets no detail lines and the detail grid is hidden. For
            // example, sonnum 2 hides the grid, while sonnum 0 continues on to the fetch.
            if (data.GetValue<int>("sonnum") > 0)
            {
                Form.gridDetails.IsVisible = false;
                return;
            }
            if (!Form.gridDetails.IsVisible)
                Form.gridDetails.IsVisible = true;
            // Columns are adjusted only when the page lists under 'root', and the selected row's
            // typename decides how. 'F' renames afullname and, when isUseAcSystem is 'True', shows
            // depfullname and disfullname. Any other letter restores the caption and hides those
            // two columns.
            if ((Form.typename.Value).ToString() == "root")
            {
                string typename2 = data.GetValue<string>("typename");
                if (typename2 == "F")
                {
                    Form.gridDetails.Columns["afullname"].Caption = "固定资产科目";
                    if ((Form.isUseAcSystem.Value).ToString() == "True")
                    {
                        Form.gridDetails.Columns["depfullname"].IsVisible = true;
                        Form.gridDetails.Columns["disfullname"].IsVisible = true;
                    }
                }
                else
                {
                    Form.gridDetails.Columns["afullname"].Caption = "科目";
                    if ((Form.isUseAcSystem.Value).ToString() == "True")
                    {
                        Form.gridDetails.Columns["depfullname"].IsVisible = false;
                        Form.gridDetails.Columns["disfullname"].IsVisible = false;
                    }
                }
            }
            // The fetch is asynchronous and keyed by the row's nid; its callback fills the detail
            // grid when it returns. Each selection change sends its own request.
            new Ac_ItemsListServiceProxy().GetDetails((data.GetValue<int>("nid")), delegate(System.Collections.IList result)
            {
                // An empty result clears the DataSource, so the detail grid never shows the last
                // row's lines.
                if (result == null || result.Count <= 0)
                {
                    Form.gridDetails.DataSource = null;
                    return;
                }
                Form.gridDetails.DataSource = result;
            });
        }

        public void doSelectionChanged(object sender, EventArgs e)
        {
            GetDetails();
        }

        public void doDelete(object sender, EventArgs e)
        {
            var data = Form.grid.SelectedRowData;
            if (data == null || data.Count <= 0) return;
            // The index is captured before the confirm dialog, so the row removed from the grid is
            // the one that was selected when Delete was pressed.
            int index1 = Form.grid.SelectedRowIndex;
            string msg = "删除";
            // The 'type' value "3" is sent to DoUpdate with the row, and the success branch checks
            // it to choose the delete path.
            data["type"] = "3";
            MessageBoxConfirm.ConfirmOk(string.Format("请慎重确认是否{0}此基本信息\n\n[ 确定 ]即{0}此信息  [ 取消 ] 即放弃{0}此信息", msg),
                delegate
                {
                    Service.DoUpdate(data, delegate(IHashObject result)
                    {
                        // The server answers with 'type' equal to 'ok' on success; otherwise its
                        // 'message' text is shown.
                        if (result["type"].ToString() == "ok")
                        {
                            if (data["type"].ToString() == "3")
                            {
                                MessageBox.Show("信息删除成功！",
                                    delegate
                                    {
                                        Form.grid.DeleteRow(index1,
                                            delegate
                                            {
                                                // When the removed row was the last one on the grid,
                                                // the grid calls PrevLayer and reloads the page.
                                                if (Form.grid.RecordCount == 0)
                                                {
                                                    Form.grid.PrevLayer();
                                                    Form.grid.Pager.RefreshPage();
                                                }
                                            });
                                    });
                            }
                            else
                            {
                                new ShowAlertMessage(1, "1", string.Format("信息{0}成功", msg)).doShowMessageRefreshPage(1, Form.grid);
                            }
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
