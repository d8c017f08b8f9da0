/*
 * Runs a manual price comparison for purchase inquiry bills. Initialize fills the product code and
 * name from the page parameters and sets the date range from the first day of the month to the
 * current date. DoQuery sends the form values plus the stypeid page parameter to the grid pager.
 * doConfirm takes the selected row and requires Service.IfNeedAutit to return true, unless the
 * row's billnumberid is "-300". It then calls ManulCompare with the billidlist page parameter and
 * closes the form through DoOk only in the success callback.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
using CarpaClient;

namespace CarpaClient.Buy
{
    /// <summary>
    /// /采购询价单手工比价
    /// </summary>
    public class BuyRequestManulCompareAction : ReportBasePager<BuyRequestManulCompareForm, CarpaServer.Buy.Proxy.BuyRequestManulCompareServiceProxy>
    {
        #region Override Method
        public override void Initialize()
        {
            base.Initialize();

            // Both ptypeid page parameters must be set by the opener, because a null value makes
            // ToString throw before the form is usable.
            Form.usercode.Text = PageParams["ptypeid_usercode"].ToString();
            Form.fullname.Text = PageParams["ptypeid_fullname"].ToString();
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
        }
        #endregion

        #region Limit
        //只判断导出菜单权限
        public override bool ExportLimit()
        {
            return Limit.LIMIT_BUYREQUESTBILL_REQUESTBILL_REPORT;
        }
        #endregion Limit
        #region 事件
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoQuery(object sender, EventArgs e)
        {
            IHashObject row = Form.SaveData();
            // The form's own values do not carry stypeid, so the page parameter is added to the
            // query row before the pager sends it.
            row["stypeid"] = PageParams["stypeid"];

            // Refresh passes the row as query parameters and reloads the grid's data.
            Form.grid.Pager.Refresh(row);
        }

        /// <summary>
        /// 比价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            string billnumberid = row["billnumberid"].ToString();
            // Rows whose billnumberid is "-300" skip the audit query entirely. Every other row
            // needs IfNeedAutit to return true before comparing.
            if (billnumberid != "-300")
            {
                if (!Service.IfNeedAutit(billnumberid))
                {
                    Galbenia.Windows.Common.MessageBox.Show("当前询价单未审核通过,无法比价！");
                    return;
                }
            }
            // The list of bill ids comes from the opener's page parameters and travels to the
            // server inside the selected row.
            row["billidlist"] = PageParams["billidlist"];
            // The callback runs only after the server reports success, so a failed comparison
            // leaves the form open.
            Service.ManulCompare(row, () =>
            {
                Galbenia.Windows.Common.MessageBox.Show("比价成功！");
                Form.DoOk();
            });
           
        }
    
        #endregion


        /// <summary>
        /// 构造
        /// </summary>
        public BuyRequestManulCompareAction(BuyRequestManulCompareForm form)
            : base(form)
        {
        }
        /// <summary>
        /// 构造
        /// </summary>
        public BuyRequestManulCompareAction()
        {
        }

        /// <summary>
        /// 创建视图
        /// </summary>
        /// <returns></returns>
        protected override BuyRequestManulCompareForm CreateForm()
        {
            return GamlReader.LoadForm<BuyRequestManulCompareForm>("Buy/BuyRequestManulCompare.gaml");
        }
    }
}
