/*
 * Shows sales rounding-off statistics for one grouping chosen by the stattype page parameter: 0
 * for department, 1 for branch, 2 for employee, and 3 or any other value for trading unit. The
 * same code picks the title, the single visible grid column and the id field used to drill into
 * details, so the three switches must stay in step. The criteria dialog feeds its confirmed values
 * back into PageParams and reloads the form. Export and print permissions come from this report's
 * limit flags.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Sale.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.Sale
{
    /// <summary>
    /// 销售赠送统计查询处理类
    /// </summary>
    public class SalePreferStatAction : ReportBasePager<SalePreferStatForm, SalePreferStatServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // startdate, enddate and stattype are read from PageParams without checks, so whoever
            // opens this page must supply all three.
            Form.startdate.Text = this.PageParams["startdate"].ToString();
            Form.enddate.Text = this.PageParams["enddate"].ToString();
            string stattype = this.PageParams["stattype"].ToString();
            // Any code outside 0 to 3 gets the same title as code 3.
            switch (stattype)
            {
                case "0": Form.title.Text = "部门销售抹零统计查询"; break;
                case "1": Form.title.Text = "分支机构销售抹零统计查询"; break;
                case "2": Form.title.Text = "职员销售抹零统计查询"; break;
                case "3": Form.title.Text = "往来单位销售抹零统计查询"; break;
                default: Form.title.Text = "往来单位销售抹零统计查询"; break;
            }
        }
        #region  Grid数据行指示条
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Passes the hovered row to SetTipLineTraveler for the row indicator line.
            new SetTipLineTraveler().Set(sender, e);
        }
        #endregion

        #region 显示详细
        /// <summary>
        /// 双击查看单据列表详细信息。
        /// </summary>
        /// <param name="sender">触发事件对象</param>
        ///<param name="e">触发事件参数</param>
        public void doShowDetail(object sender, EventArgs e)
        {
            string stattype = this.PageParams["stattype"].ToString();
            // Each code picks the id field used for the detail drill-down, matching the grouping
            // named in Initialize. Unknown codes fall back to dealbtypeid, just like code 3.
            switch (stattype)
            {
                case "0": new DetailTwoTraveler("dtypeid", "dtypeid").ShowDetail(Form.grid, new SalePreferStatDetailAction(), Form.Action); break;
                case "1": new DetailTwoTraveler("stypeid", "stypeid").ShowDetail(Form.grid, new SalePreferStatDetailAction(), Form.Action); break;
                case "2": new DetailTwoTraveler("etypeid", "etypeid").ShowDetail(Form.grid, new SalePreferStatDetailAction(), Form.Action); break;
                case "3": new DetailTwoTraveler("dealbtypeid", "dealbtypeid").ShowDetail(Form.grid, new SalePreferStatDetailAction(), Form.Action); break;
                default: new DetailTwoTraveler("dealbtypeid", "dealbtypeid").ShowDetail(Form.grid, new SalePreferStatDetailAction(), Form.Action); break;
            }
        }
        #endregion

        #region Grid窗体加载事件
        /// <summary>
        /// Grid窗体加载事件
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public void doFormLoading(object sender, EventArgs e)
        {
            // Exactly one of the four flags ends up true, so only one of the first four grid
            // columns is shown. Code 3 or an unknown code shows column 0, code 1 shows column 1,
            // code 0 shows column 2 and code 2 shows column 3. The column order in the GAML layout
            // must match these indices.
            bool IsyWh = false, IsBrach = false, IsEmp = false, IsCustVen = false;

            string stattype = this.PageParams["stattype"].ToString();
            switch (stattype)
            {
                case "0": IsBrach = true; break;
                case "1": IsyWh = true; break;
                case "2": IsEmp = true; break;
                case "3": IsCustVen = true; break;
                default: IsCustVen = true; break;
            }

            (Form.grid.Columns[0] as XWBaseInfoColumn).IsVisible = IsCustVen;
            (Form.grid.Columns[1] as XWBaseInfoColumn).IsVisible = IsyWh;
            (Form.grid.Columns[2] as XWBaseInfoColumn).IsVisible = IsBrach;
            (Form.grid.Columns[3] as XWBaseInfoColumn).IsVisible = IsEmp;
        }
        #endregion

        #region 统计条件输入界面
        public void DoInput(object sender, EventArgs e)
        {
            PageAction action = new SalePreferStatInputAction();
            action.PageParams["notre"] = "1";
            action.ExecuteModal();
            // On Ok, the dialog's parameters and this page's PageParams are copied into each
            // other. The form then reloads its own URL with PageParams, so the newly confirmed
            // dates and stattype take effect.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject temp = action.Form.PageParams;
                temp.CopyTo(PageParams);
                PageParams.CopyTo(temp);
                Form.Refresh(Form.Url, PageParams);
            };
        }
        #endregion

        public SalePreferStatAction(SalePreferStatForm form)
            : base(form)
        {
        }
        public SalePreferStatAction()
        {

        }

        protected override SalePreferStatForm CreateForm()
        {
            return GamlReader.LoadForm<SalePreferStatForm>("Sale/SalePreferStat.gaml");
        }

        #region 默认列表打印限制
        /// <summary>
        /// 销售赠送统计默认导出限制(默认为true)，如有不同，子类可以根据自己功能需要重写此方法以使用自己的限制
        /// </summary>
        /// <returns>true表示默认导出限制，false表示没有限制。</returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_ESALEPREFER_STAT_QUERY_EXPORT;
        }
        /// <summary>
        /// 销售赠送统计默认打印限制(默认为true)，如有不同，子类可以根据自己功能需要重写此方法以使用自己的限制
        /// </summary>
        /// <returns>true表示默认打印限制，false表示没有限制。</returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_ESALEPREFER_STAT_QUERY_PRINT;
        }
        #endregion


    }
}
