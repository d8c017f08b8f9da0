/*
 * Runs a paged report page for sales rounding-off statistics details, with its form loaded from
 * Sale/SalePreferStatDetail.gaml. The caller passes startdate, enddate and stattype in PageParams.
 * Initialize and doFormLoading map stattype the same way: "0" shows dtypeid, "1" shows stypeid,
 * "2" shows etypeid, and "3" or any other value shows dealbtypeid, each with a matching title.
 * Export and print rights come from Limit flags. Row tooltips and opening a bill are handed to
 * traveler helpers.
 */
using System;
using System.Windows.Controls;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Sale.Proxy;

namespace CarpaClient.Sale
{
    /// <summary>
    /// 销售抹零统计明细
    /// </summary>
    public class SalePreferStatDetailAction : ReportBasePager<SalePreferStatDetailForm, SalePreferStatDetailServiceProxy>
    {
        /// <summary>
        /// 子类重写
        /// </summary>
        public override void Initialize()
        {
            // Set ahead of base.Initialize so the value is already in place while the base sets up
            // the page.
            CsShowIndex = true;
            base.Initialize();       
            // The caller must supply startdate, enddate and stattype in PageParams. Each one is
            // shown as text through ToString.
            this.Form.startdate.Text = base.PageParams["startdate"].ToString();

            this.Form.enddate.Text = base.PageParams["enddate"].ToString();
            string statType = base.PageParams["stattype"].ToString();
            // stattype is compared as a string. Any value outside "0" to "3", such as "4", falls
            // to the default branch, which reuses the title for "3".
            switch (statType)
            {
                case "0":
                    this.Form.title.Text = "部门销售抹零统计查询明细";
                    break;
                case "1":
                    this.Form.title.Text = "分支机构销售抹零统计查询明细";
                    break;
                case "2":
                    this.Form.title.Text = "职员销售抹零统计查询明细";
                    break;
                case "3":
                    this.Form.title.Text = "往来单位销售抹零统计查询明细";
                    break;
                default:
                    this.Form.title.Text = "往来单位销售抹零统计查询明细";
                    break;
            }

        }  //end

        /// <summary>
        /// 导出控制权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // The result is a permission flag read from Limit, not computed here. Printing uses a
            // separate flag.
            return CarpaClient.Limit.LIMIT_ESALEPREFER_STAT_QUERY_EXPORT;
        }
        /// <summary>
        /// 打印控制权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_ESALEPREFER_STAT_QUERY_PRINT;
        }
        /// <summary>
        /// 行提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // SetTipDetailTraveler fills the tooltip for the hovered row from the sender grid and
            // the event args.
            SetTipDetailTraveler traveler = new SetTipDetailTraveler();
            traveler.Set(sender, e);
        }  
 
        public void doShowBill(object sender, EventArgs e)
        {
            ShowBillTraveler traveler = new ShowBillTraveler(EShowBillModel.AuditBill);
            // Opens the bill of the grid's selected row in audit-bill mode. The 0 argument is
            // passed through as is.
            traveler.ShowBill(this.Form.grid,0);
        } 
        /// <summary>
        /// 控制列的呈现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFormLoading(object sender, EventArgs e)
        {
            #region 控制列是否显示
            bool ifGysVisible = false;
            bool ifPtyVisible = false;
            bool ifEmpVisible = false;
            bool ifCustomGsVisible = false;
            // This uses the same stattype mapping as Initialize, so the visible party column
            // always matches the title. For example, "2" shows only etypeid, and an unknown value
            // shows dealbtypeid just like "3".
            string statType = base.PageParams["stattype"].ToString();
            switch (statType)
            {
                case "0":
                    ifPtyVisible = true; break;
                case "1":
                    ifGysVisible = true; break;
                case "2":
                    ifEmpVisible = true; break;
                case "3":
                    ifCustomGsVisible = true; break;
                default:
                    ifCustomGsVisible = true; break;
            }
            #endregion

            (this.Form.grid.Columns["dealbtypeid"] as XWBaseInfoColumn).IsVisible = ifCustomGsVisible;
            this.Form.grid.Columns["stypeid"].IsVisible = ifGysVisible;
            this.Form.grid.Columns["dtypeid"].IsVisible = ifPtyVisible;
            this.Form.grid.Columns["etypeid"].IsVisible = ifEmpVisible;

        }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="form"></param>
        public SalePreferStatDetailAction(SalePreferStatDetailForm form)
            : base(form)
        {
        }
        /// <summary>
        /// 构造
        /// </summary>
        public SalePreferStatDetailAction()
            : base()
        {
        }

        /// <summary>
        /// 创建界面
        /// </summary>
        /// <returns></returns>
        protected override SalePreferStatDetailForm CreateForm()
        {
            // The layout file supplies the grid, date and title controls used above.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SalePreferStatDetailForm>("Sale/SalePreferStatDetail.gaml");
        }
    }
}
