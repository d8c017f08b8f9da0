/*
 * Drives an order-totals query page. Initialize narrows the voucher-type and branch selectors.
 * ShowData checks two date ranges, entry and delivery, then hands the form's saved data to the
 * grid pager. ShowList and ShowDetail open follow-up pages in MDI windows, seeded with the same
 * saved data and without those date checks. doBeforeDataBind masks the totals of some rows, and
 * the matching column footers, with a replacement text taken from the server context.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using CarpaServer.BillCenter.Proxy;

namespace CarpaClient.BillCenter
{
    public class QueryOrderBtypeTotalAction : PageAction<QueryOrderBtypeTotalForm, QueryOrderBtypeTotalServiceProxy>
    {
        /// <summary>
        /// The extra where clause depends on the IsJmOperator entry of the server context: true
        /// allows three voucher types, false allows five. The (bool) cast requires that entry to
        /// hold a boolean.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            
            //这个参数特殊，只能选末级数据
            SelectorUtils.SetSelectorIsOnlyList(this.Form.sVtype, true);
            //设置过滤条款
            SelectorUtils.SetSelectorSqlForWhere(this.Form.sVtype,
                (bool)((GamlContext)ServerContext)["IsJmOperator"] ? "and vchtype IN (8,221,223)":"and vchtype IN (7,8,211,221,223)");
            // The branch selector only offers rows with SelfHelp = 0.
            SelectorUtils.SetSelectorSqlForWhere(this.Form.Branch, "and SelfHelp = 0");

        }
        

        /// <summary>
        /// Checks run in a fixed order, entry range first and then delivery range, and the first
        /// failure shows its message and stops. Example: a start on the 10th and an end on the 5th
        /// fail the Convert.ToDateTime comparison, so no query is sent.
        /// </summary>
        internal void ShowData(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            if (Form.Tostartdate.Value == null)
            {
                MessageBox.Show("请正确设置交货开始日期！");
                return;
            }
            if (Form.Toenddate.Value == null)
            {
                MessageBox.Show("请正确设置交货结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.Tostartdate.Value) > Convert.ToDateTime(Form.Toenddate.Value))
            {
                MessageBox.Show("交货开始日期不能大于交货结束日期！");
                return;
            }
            // SaveData gathers the form fields into a hash object, which becomes the pager's query
            // parameters for the reload.
            IHashObject cdata = this.Form.SaveData();
            Form.GetControl<DataGrid>("grid").Pager.Refresh(cdata);
        }
        /// <summary>
        /// Opens the list page with the current form data as PageParams, whether or not the dates
        /// are valid.
        /// </summary>
        internal void ShowList(object sender, EventArgs e)
        {
            PageAction act = new BillCenter.QueryOrderBtypeTotalListAction();
            IHashObject cdata = this.Form.SaveData();
            act.PageParams = cdata;
            act.ExecuteMDI();
        }

        internal void ShowDetail(object sender, EventArgs e)
        {
            PageAction act = new BillCenter.QueryOrderBtypeTotalDetailAction();
            IHashObject cdata = this.Form.SaveData();
            act.PageParams = cdata;
            act.ExecuteMDI();
        }
        /// <summary>
        /// Returns early when the grid has no data, or when the ReplaceText setting is empty. In
        /// both cases rows and footers keep whatever they already had. Example: with ReplaceText
        /// "***", a row whose vchtype is 211 gets "***" in total1 and total2, and both footers show
        /// "***". If no row matches, the footers are set to empty, so a replacement from an earlier
        /// binding does not remain.
        /// </summary>
        internal void doBeforeDataBind(object sender, EventArgs e)
        {
            System.Collections.IList data = Form.grid.DataSource;
            if (data == null) return;
            bool flag = false;
            string txtReplace = ((GamlContext)ServerContext)["ReplaceText"].ToString(); ;
            if (txtReplace == "") return;
            foreach (IHashObject item in data)
            {
                // Compares the string form of vchtype, so a value stored as a number or as a
                // string matches alike.
                if (item["vchtype"].ToString() == "7" || item["vchtype"].ToString() == "211")
                {
                    item["total1"] = txtReplace;
                    item["total2"] = txtReplace;
                    flag = true;
                }
            }
            if (flag)
            {
                Form.grid.Columns["total1"].FooterReplaceText = txtReplace;
                Form.grid.Columns["total2"].FooterReplaceText = txtReplace;
            }
            else
            {
                Form.grid.Columns["total1"].FooterReplaceText = "";
                Form.grid.Columns["total2"].FooterReplaceText = "";
            }
        }
        #region  构造函数和CreateForm

        public QueryOrderBtypeTotalAction(QueryOrderBtypeTotalForm form) : base(form)
        {
        }

        /// <summary>
        /// Used when no form is passed in; the form then comes from CreateForm.
        /// </summary>
        public QueryOrderBtypeTotalAction()
        {
        }

        /// <summary>
        /// Builds the form from its GAML layout file.
        /// </summary>
        protected override QueryOrderBtypeTotalForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<QueryOrderBtypeTotalForm>("BillCenter/QueryOrderBtypeTotal.gaml");
        }

        #endregion
    }
}
