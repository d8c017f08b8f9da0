/*
 * Shows a paged commission report broken down by product for one employee and period, using the
 * page parameters it was opened with. Initialize fills the date labels from those parameters and
 * masks the cost and profit columns when the user lacks the cost-price right. The row handlers
 * clone the same parameters, add keys taken from the selected row, and open the next drill-down
 * page as an MDI window.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Stat.Proxy;
using Galbenia.Windows.Common;
namespace CarpaClient.Stat
{
    public class StaffCommissionPtypeDetailAction : ReportBasePager<StaffCommissionPtypeDetailForm, StaffCommissionPtypeDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The parameter strings are parsed with Convert.ToDateTime and reformatted as
            // year-month-day without time; a missing parameter parses to DateTime.MinValue rather
            // than failing.
            Form.startdate.Text = Convert.ToDateTime(PageParams.GetValue<string>("startdate")).ToString("yyyy-MM-dd");
            Form.enddate.Text = Convert.ToDateTime(PageParams.GetValue<string>("enddate")).ToString("yyyy-MM-dd");
            // An empty ReplaceText lets real values show, while four asterisks hide every value in
            // the column for users without the cost-price reference right.
            Grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_REFERENCE_COSTPRICE ? "" : "****";
            Grid.Columns["maoli"].ReplaceText = Limit.LIMIT_REFERENCE_COSTPRICE ? "" : "****";
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_EMPLOYEELIFT_REFERENCE_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_EMPLOYEELIFT_REFERENCE_PRINT;
        }
        /// <summary>
        /// 提成明细
        /// </summary>
        public void doLiftSub(object sender, EventArgs e)
        {
            IHashObject sel = Grid.SelectedRowData;
            if (sel == null)
                return;
            // Cloning leaves this page's own parameters untouched while the child page receives
            // them plus etypeid and subStr.
            IHashObject obj = Form.PageParams.Clone();
            obj["etypeid"] = Form.etypeid.Value;
            obj["subStr"] = sel["substr"];
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(EmployeeLiftSubAction));
            pageAction.PageParams = obj;
            pageAction.ExecuteMDI();
        }
        /// <summary>
        /// 单据明细
        /// </summary>
        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject sel = Grid.SelectedRowData;
            if (sel == null)
                return;
            IHashObject obj = Form.PageParams.Clone();
            //商品类型为TCDSP（提成代收票）传的值为0，用来做视图查询的条件
            obj["ptypeid"] = sel.GetValue<string>("typeid") == "TCDSP" ? "0" : sel["typeid"];
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(StaffCommissionDetailAction));
            pageAction.PageParams = obj;
            pageAction.ExecuteMDI();
        }
        /// <summary>
        /// 鼠标移动显示提示内容
        /// </summary>
        public void doMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Tooltip display is delegated to SetTipLineTraveler, the same helper the other report
            // pages in this document use.
            new SetTipLineTraveler().Set(sender, e); 
        }
        public StaffCommissionPtypeDetailAction(StaffCommissionPtypeDetailForm form)
            : base(form)
        {

        }

        public StaffCommissionPtypeDetailAction() { }

        #region CreateForm
        protected override StaffCommissionPtypeDetailForm CreateForm()
        {
            // Layout comes from the GAML file, which must define the controls used above:
            // startdate, enddate, etypeid and a grid with costtotal and maoli columns.
            return GamlReader.LoadForm<StaffCommissionPtypeDetailForm>("Stat/StaffCommissionPtypeDetail.gaml");
        }

        #endregion
    }
}
