/*
 * Query page for the available (virtual) stock of goods, filtered by branch, warehouse and eight
 * auxiliary type selectors. Initialize sets up the eight selectors from the server's
 * AssisttypeList, fills the warehouse from the page parameters, and narrows the branch selector. A
 * warehouse belongs to a branch, so changing the branch clears the warehouse, and the warehouse
 * picker will not open until a branch is chosen. ShowData and the draft configuration dialog both
 * reload the grid with the current form values.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Selector;
using CarpaServer.Stock.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Stock
{
    public class QueryVirtualGoodsListAction : PageAction<QueryVirtualGoodsListForm, QueryVirtualGoodsListServiceProxy>
    {
        public QueryVirtualGoodsListAction(QueryVirtualGoodsListForm form):base(form)
        {
         
        }
        public QueryVirtualGoodsListAction()
        {

        }

        protected override QueryVirtualGoodsListForm  CreateForm()
        {
            return GamlReader.LoadForm<QueryVirtualGoodsListForm>("Stock/QueryVirtualGoodsList.gaml");
        }

        public override void Initialize()
        {
       
            // The base initialization runs first, before Form and PageParams are used below.
            base.Initialize();               
           
            // The warehouse values come from the page parameters, so the page can open with a
            // warehouse already chosen.
            this.InitAttribType();
           
            Form.mKtype.Value = this.PageParams.GetValue<string>("ktypeid");
            Form.mKtype.Text = this.PageParams.GetValue<string>("kfullname");

            // An extra SQL condition is added to the branch selector, which then lists only rows
            // where selfhelp is 0.
            SelectorUtils.SetSelectorSqlForWhere(this.Form.Branch, "and selfhelp = 0");
            Form.Branch.Change += new EventHandler(Branch_Change);

        }
        /// <summary>
        /// A warehouse chosen under the old branch would no longer match, so it is cleared.
        /// doBranchSelectedPress does the same for the selector's press event.
        /// </summary>
        void Branch_Change(object sender, EventArgs e)
        {
            Form.mKtype.Value = "";
            Form.mKtype.Text = "";  
        }
        internal void doBranchSelectedPress(object sender, EventArgs e, IHashObject objReturn)
        {
            Form.mKtype.Value = "";
            Form.mKtype.Text = "";        
        }
        internal void doKtypeClick(object sender, EventArgs e)
        {
            ShowKtypeTC();
        }
        internal void ShowKtypeTC()
        {
            string branchid = "";

            if (Form.Branch.Value != null)
                branchid = Form.Branch.Value.ToString();

            // The error check is called when no branch has been chosen. The warehouse list is
            // scoped to one branch and cannot be built without it.
            UIUtils.CheckError(string.IsNullOrEmpty(branchid), "请先选择“机构全名”后继续");
            
            IHashObject hoExtention = new HashObject();
            // parentcontrolid limits the "K" selector to warehouses of the chosen branch.
            // isonlylist is false and selecttype is "15".
            hoExtention["selecttype"] = "15";
            hoExtention["isonlylist"] = false;
            hoExtention["parentcontrolid"] = branchid;
            hoExtention["hastransferstock"] = 1;//可以从总仓调拨出库的仓库

            SelectorUtils.NoControlCallSelector(delegate(object sender1, EventArgs e1, IHashObject selecteddata)
            {
                if (selecteddata != null && selecteddata.GetValue<int>("returndatacount") > 0)
                {
                    // Each returned row overwrites the warehouse fields in turn, so if several are
                    // returned the last one wins. Nothing changes when returndatacount is 0 or the
                    // selection is null.
                    foreach (IHashObject ho in selecteddata.GetValue<IList>("returndata"))
                    {

                        Form.mKtype.Value = ho.GetValue<string>("ktypeid");
                        Form.mKtype.Text = ho.GetValue<string>("kfullname");  
                        
                    }
                }
            }, "K", hoExtention);
        }
        private void InitAttribType()
        {
            // AssisttypeList must hold at least eight entries. Entries 0 to 7 map in order to
            // sOtype1 to sOtype8.
            IList AssisttypeList = this.ServerContext["AssisttypeList"] as IList;
            
            IHashObject sotype1 = (IHashObject)AssisttypeList[0];
            IHashObject sotype2 = (IHashObject)AssisttypeList[1];
            IHashObject sotype3 = (IHashObject)AssisttypeList[2];
            IHashObject sotype4 = (IHashObject)AssisttypeList[3];
            IHashObject sotype5 = (IHashObject)AssisttypeList[4];
            IHashObject sotype6 = (IHashObject)AssisttypeList[5];
            IHashObject sotype7 = (IHashObject)AssisttypeList[6];
            IHashObject sotype8 = (IHashObject)AssisttypeList[7];
       
            // Each "readonly" value is cast directly to bool, so it must be a boxed bool.
            this.Form.sOtype1.IsEnabled = (bool)sotype1["readonly"];
            this.Form.sOtype2.IsEnabled = (bool)sotype2["readonly"];
            this.Form.sOtype3.IsEnabled = (bool)sotype3["readonly"];
            this.Form.sOtype4.IsEnabled = (bool)sotype4["readonly"];
            this.Form.sOtype5.IsEnabled = (bool)sotype5["readonly"];
            this.Form.sOtype6.IsEnabled = (bool)sotype6["readonly"];
            this.Form.sOtype7.IsEnabled = (bool)sotype7["readonly"];
            this.Form.sOtype8.IsEnabled = (bool)sotype8["readonly"];
            
            Form.sOtype1.Label = sotype1["fullname"].ToString();
            Form.sOtype2.Label = sotype2["fullname"].ToString();
            Form.sOtype3.Label = sotype3["fullname"].ToString();
            Form.sOtype4.Label = sotype4["fullname"].ToString();
            Form.sOtype5.Label = sotype5["fullname"].ToString();
            Form.sOtype6.Label = sotype6["fullname"].ToString();
            Form.sOtype7.Label = sotype7["fullname"].ToString();
            Form.sOtype8.Label = sotype8["fullname"].ToString();

            // The same typeid is stored in the otypeParentId field and also set as the selector's
            // parent id, so the two always match.
            this.Form.otypeParentId1.Value = sotype1["typeid"].ToString();
            this.Form.otypeParentId2.Value = sotype2["typeid"].ToString();
            this.Form.otypeParentId3.Value = sotype3["typeid"].ToString();
            this.Form.otypeParentId4.Value = sotype4["typeid"].ToString();
            this.Form.otypeParentId5.Value = sotype5["typeid"].ToString();
            this.Form.otypeParentId6.Value = sotype6["typeid"].ToString();
            this.Form.otypeParentId7.Value = sotype7["typeid"].ToString();
            this.Form.otypeParentId8.Value = sotype8["typeid"].ToString();

            SelectorUtils.SetSelectorEditParentId(Form.sOtype1, sotype1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2, sotype2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3, sotype3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4, sotype4["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype5, sotype5["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype6, sotype6["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype7, sotype7["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype8, sotype8["typeid"].ToString());

        }

        internal void ShowData(object sender,EventArgs e)
        {
            // The form's values are cloned and the clone is passed to the pager as query
            // parameters.
            IHashObject po = this.Form.SaveData().Clone();
            Form.GetControl<DataGrid>("grid").Pager.Refresh(po);
        }

        internal void DraftConfig(object sender, EventArgs e)
        {
            // The draft configuration page is opened modally.
            PageAction action = new CarpaClient.Service.VirDraftSetAction();
            action.ExecuteModal();

            Form form = action.Form;

            // When that form raises Ok, the grid is reloaded with the current form values, so the
            // available stock shown reflects the saved configuration.
            form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject po = this.Form.SaveData();
                Form.GetControl<DataGrid>("grid").Pager.Refresh(po);
            };
        }

    }
}
