/*
 * Quick query screen for virtual orders. The branch selector is limited by a selfhelp = 0 SQL
 * condition. The warehouse picker is scoped to the chosen branch, and changing the branch clears
 * any chosen warehouse. Querying reloads the grid from the saved form data. The list and detail
 * buttons open MDI pages with that data plus the warehouse name. The draft configuration dialog
 * reloads the grid when it is confirmed.
 */
using System.Collections;
using CarpaClient.Selector;
using CarpaServer.Stock.Proxy;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using System;

namespace CarpaClient.Stock
{
    /// <summary>虚单快速查询
    /// </summary>
    public class QueryVirtualGoodsAction : PageAction<QueryVirtualGoodsForm, QueryVirtualGoodsServiceProxy>
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();

            // Appends the condition to the branch selector's SQL so that only rows with selfhelp =
            // 0 are offered.
            SelectorUtils.SetSelectorSqlForWhere(Form.Branch,"and selfhelp = 0");

            Form.Branch.Change += new EventHandler(Branch_Change);
        }

        /// <summary>
        /// Clears both the warehouse id and its display text, so a warehouse picked under a
        /// previous branch is not kept.
        /// </summary>
        private void Branch_Change(object sender,EventArgs e)
        {
            Form.mKtype.Value = "";
            Form.mKtype.Text = "";
        }
        #endregion

        /// <summary>
        /// Same clearing as Branch_Change, run when a branch is picked through the selector.
        /// </summary>
        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            Form.mKtype.Value = "";
            Form.mKtype.Text = "";
        }

        internal void doKtypeClick(object sender, System.EventArgs e)
        {
            ShowKtypeTC();
        }

        /// <summary>
        /// Opens the warehouse selector for the current branch and writes the picked warehouse into
        /// mKtype.
        /// </summary>
        internal void ShowKtypeTC()
        {
            //判断前一个控件中有没有数据，如果没有填写数据则直接跳到后一个控件中
            if (string.IsNullOrEmpty(Form.mKtype.Value == null ? "" : Form.mKtype.Value.ToString()))
            {
                Form.dataBtn.Focus();
            }

            string branchid = "";
            // branchid stays empty when no branch is set, and that empty value is the condition
            // passed to CheckError.
            if (Form.Branch.Value != null) branchid = Form.Branch.Value.ToString();
            UIUtils.CheckError(string.IsNullOrEmpty(branchid), "请先选择“机构全名”后继续");

            // Selector parameters: the selector kind, whether it shows a list only, the branch as
            // parent control, and a transfer-stock flag of 1.
            IHashObject parentDict = new HashObject();
            parentDict["selecttype"] = "15";//指定仓库
            parentDict["isonlylist"] = false;
            parentDict["parentcontrolid"] = branchid;
            parentDict["hastransferstock"] = 1;

            SelectorUtils.NoControlCallSelector(new SelectorActionAfterClosed((sender1, e1, selecteddata) =>
            {
                // Nothing is written unless the selector returned data with a positive
                // returndatacount.
                if (selecteddata != null && selecteddata.GetValue<int>("returndatacount") > 0)
                {
                    // Every returned item overwrites mKtype, so when several warehouses come back
                    // the last one is kept.
                    foreach (IHashObject singleitem in selecteddata.GetValue<IList>("returndata"))
                    {
                        Form.mKtype.Value = singleitem.GetValue<string>("ktypeid");
                        Form.mKtype.Text = singleitem.GetValue<string>("kfullname");
                    }
                }
            }), "K", parentDict);
            return;
        }

        internal void ShowData(object sender, EventArgs e)
        {
            // Query parameters come from the form's saved data. The grid is cleared as an XWGrid
            // and then reloaded through the DataGrid pager with those parameters.
            IHashObject data = Form.SaveData().Clone();
            Form.GetControl<XWGrid>("grid").Clear();
            Form.GetControl<DataGrid>("grid").Pager.Refresh(data);
        }

        internal void ShowList(object sender, EventArgs e)
        {
            PageAction page = new QueryVirtualGoodsListAction();
            IHashObject data = Form.SaveData();
            // The warehouse display text is added under kfullname next to the saved form data, so
            // the opened page receives the name as well as the fields.
            data["kfullname"] = Form.mKtype.Text;
            page.PageParams = data;
            page.ExecuteMDI();
        }

        internal void ShowDetail(object sender, EventArgs e)
        {
            PageAction page = new QueryVirtualGoodsDetailAction();
            IHashObject data = Form.SaveData();
            data["kfullname"] = Form.mKtype.Text;
            page.PageParams = data;
            page.ExecuteMDI();
        }

        internal void DraftConfig(object sender, EventArgs e)
        {
            // The configuration page is shown modally. Its Ok handler reloads the grid with
            // freshly saved form data.
            PageAction page = new CarpaClient.Service.VirDraftSetAction();
            page.ExecuteModal();
            //refresh
            Galbenia.Windows.Controls.Form form = page.Form;
            form.Ok += (sender1, e1) =>
                           {
                               IHashObject data = Form.SaveData().Clone();
                               Form.GetControl<DataGrid>("grid").Pager.Refresh(data);
                           };
        }

        #region construct
        public QueryVirtualGoodsAction(QueryVirtualGoodsForm form)
            : base(form)
        {

        }
        public QueryVirtualGoodsAction()
            : base()
        {

        }

        /// <summary>
        /// Builds the form from its GAML layout when the action is created without a form.
        /// </summary>
        protected override QueryVirtualGoodsForm CreateForm()
        {
            return GamlReader.LoadForm<QueryVirtualGoodsForm>("Stock/QueryVirtualGoods.gaml");
        }
        #endregion
    }
}
