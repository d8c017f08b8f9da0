/*
 * Runs the retail cashier settings list page: it builds the form from its gaml layout, restricts
 * the branch selector by operator kind, and routes search, new, edit and delete to the grid or a
 * modal edit page. Every change ends in RefreshGrid, which reads the current filter values from
 * the form and passes them to the grid pager. New and edit open the same edit action and differ
 * only in their params: an empty HashObject for new, and the selected row with Oper set to edit.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaServer.vch.Retail.Proxy;


namespace CarpaClient.vch.Retail
{
    public class RetailAtypeAction : PageAction<RetailAtypeForm, RetailAtypeServiceProxy>
    {
        #region 页面初始化
        /// <summary>
        /// When IsJmOperator holds, the branch is set to the operator's own branch in both the data
        /// controller and the selector, and the selector is then disabled; otherwise it stays open
        /// with another select type and a selfhelp=0 where-clause.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            //权限控制，柜组，只能选择柜组
            if (AppUtils.IsJmOperator)
            {
                Form.DataController.SetValue("bctypeid", AppUtils.branchid);
                Form.DataController.SetValue("bcfullname", AppUtils.branchname);
                Form.Branch.Value = AppUtils.branchid;
                Form.Branch.Text = AppUtils.branchname;
                SelectorUtils.SetSelectorSelectType(Form.Branch, "16");
                Form.Branch.IsEnabled = false;
            }
            else
            {
                SelectorUtils.SetSelectorSelectType(Form.Branch, "19");
                SelectorUtils.SetSelectorSqlForWhere(Form.Branch, " And selfhelp=0 ");
            }
        }
        #endregion

        #region 事件
        internal void OnSearch(object sender, EventArgs e)
        {
            RefreshGrid();
        }

        internal void OnNewClick(object sender, EventArgs e)
        {
            ShowEditAction(new HashObject());
        }

        /// <summary>
        /// Two asynchronous steps come first: the service checks whether the selected branch is
        /// used by a draft, and only if it is not does the user see a confirmation; the delete
        /// itself runs through a separate edit proxy.
        /// </summary>
        internal void OnDelClick(object sender, EventArgs e)
        {
            IHashObject Params = CheckSelectRowData();
            if (Params ==null) return;
            //验证是否存在未审核的草稿
            Service.IsUsedByDraft(Params["bctypeid"].ToString(), (IsUsed) =>
            {
                if (IsUsed)
                {
                    MessageBox.Show(String.Format("{0}存在尚未处理的零售单草稿，目前不能删除该设置！", Params["bctypeid_bcfullname"].ToString()));
                }else{
                    MessageBox.Confirm("确定要删除选中的零售收银设置吗？", result =>
                    {
                        if (result)
                        {
                            RetailAtype_EditServiceProxy proxy = new RetailAtype_EditServiceProxy();
                            // A failed delete shows the alert and returns before the grid is
                            // refreshed.
                            if (UIUtils.CheckAlert(!proxy.DeleteRetailAtype(Params), "删除表格记录失败！")) return;
                            RefreshGrid();
                        }
                    });

                }
            });
        }

        internal void OnEditClick(object sender, EventArgs e)
        {

            IHashObject Params = CheckSelectRowData();
            if (Params == null) return;
            // The new path leaves Oper unset, so only this key marks the params as an existing
            // record.
            Params["Oper"] = "edit";
            ShowEditAction(Params);
        }


        private void RefreshGrid()
        {
            IHashObject Params = Form.SaveData();
            Form.Grid.Pager.Refresh(Params);
        }

        /// <summary>
        /// Returns the selected row, or null after a prompt when no row is selected or the row has
        /// no fields; callers must stop on null.
        /// </summary>
        private IHashObject CheckSelectRowData()
        {
            IHashObject Params = Form.Grid.SelectedRowData;
            if (!UIUtils.CheckAlert(Params == null || Params.Count == 0, "请选择表格记录后继续！")) return Params;
            return null;
        }

        /// <summary>
        /// (新增和修改)有补充数据的显示编辑页面动作
        /// Params['Oper']:enum{add,edit}
        /// </summary>
        /// <param name="Params"></param>
        private void ShowEditAction(IHashObject Params)
        {
            RetailAtype_EditAction action = new RetailAtype_EditAction();
            action.PageParams = Params;
            action.ExecuteModal();

            // When the edit form reports Ok, the list is reloaded so the saved change shows.
            action.Form.Ok += (sender, e) =>
            {
                RefreshGrid();
            };
        }
        #endregion
        #region 将mes_ui.xml转为*.gaml的内容
        // Constructor

        public RetailAtypeAction(RetailAtypeForm form) : base(form) { }
        public RetailAtypeAction() {}
        protected override RetailAtypeForm CreateForm()
        {
            // Builds the page form from the gaml layout at this path.
            return GamlReader.LoadForm<RetailAtypeForm>("vch/Retail/RetailAtype.gaml");
        }
        #endregion
    }
}
