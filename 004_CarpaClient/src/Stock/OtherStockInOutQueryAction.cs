/*
 * Runs the query page for other stock in/out records. Initialize narrows the sBtype selector with
 * two parent-control/select-type pairs. ShowList and ShowDetail each open a fresh MDI page and
 * pass it a snapshot of the current form data. ShowData clears the grid, validates dates and
 * branch, and sets the header text of the total column. It then refreshes the pager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using System.Windows.Controls;
using Galbenia.Windows;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Stock
{
    public class OtherStockInOutQueryAction : PageAction<OtherStockInOutQueryForm, CarpaServer.Stock.Proxy.OtherStockInOutQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // Each HashObject pairs a parentcontrolid with a selecttype, and
            // ChangeSetByParentControlId applies the whole list to sBtype.
            IList oedits = new List<IHashObject>();
            oedits.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "00004", "32" }));
            oedits.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "00001", "31" }));
            Selector.SelectorUtils.ChangeSetByParentControlId(Form.sBtype, oedits);
        }

        #region Ac Event Handler

        internal void ShowList(object sender, EventArgs e)
        {
            // A new action is created on every click, and SaveData is read at click time. Later
            // edits on this page do not reach a page that is already open.
            PageAction pageAction = new OtherStockInOutQueryListAction();
            IHashObject PageParams = Form.SaveData();
            pageAction.PageParams = PageParams;
            pageAction.ExecuteMDI();
        }

        internal void ShowDetail(object sender, EventArgs e)
        {
            PageAction pageAction = new OtherStockInOutQueryDetailAction();
            IHashObject PageParams = Form.SaveData();
            pageAction.PageParams = PageParams;
            pageAction.ExecuteMDI();
        }
        internal void ShowData(object sender, EventArgs e)
        {
            // The grid is cleared before validation, so a rejected query leaves it empty.
            Form.GetControl<XWGrid>("grid").Clear();
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                Form.startdate.Focus();
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                Form.enddate.Focus();
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                Form.startdate.Focus();
            }
            else if (Form.Branch.Text == "" || Form.Branch.Value == null || Form.Branch.Value.ToString()=="")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Form.Branch.Focus();
            }
            else { 
            IHashObject PageParams = Form.SaveData();
            // A vchCatelog value of "251" labels the total column with ServerContext["stockOut"],
            // and any other value uses stockIn. A null vchCatelog value, or a missing context
            // entry, throws here.
            Form.grid.Columns["total"].ReplaceText = Form.vchCatelog.Value.ToString() == "251" ? ServerContext["stockOut"].ToString() : ServerContext["stockIn"].ToString();
            Form.GetControl<DataGrid>("grid").Pager.Refresh(PageParams);
            }
        }
        

        #endregion

        public OtherStockInOutQueryAction(OtherStockInOutQueryForm form)
            : base(form)
        {
        }

        public OtherStockInOutQueryAction()
            : base()
        {
        }

        protected override OtherStockInOutQueryForm CreateForm()
        {
            return GamlReader.LoadForm<OtherStockInOutQueryForm>("Stock/OtherStockInOutQuery.gaml");
        }
    }
}
