/*
 * Shows how employee performance is shared out across a date range, with the profit columns masked
 * when the user lacks cost permission. Initialize fills the date and branch headers from
 * PageParams, and the query dialog's result replaces them before the grid refreshes.
 * Double-clicking a row either drills down through btnNext when the row has children, or opens the
 * detail page. The line view is keyed by etypeid.
 */
#region using

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Plug;
using CarpaServer;
using CarpaServer.Account.Proxy;
using Carpa.Silverlight;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;


#endregion

namespace CarpaClient.Account
{
    /// <summary>
    /// <para>摘要：业绩分摊sheet</para> 
    /// </summary>
    public class queryPerformanceDistributionlistAction : ReportBasePager<queryPerformanceDistributionlistForm, queryPerformanceDistributionlistServiceProxy>
    {
        #region 重写方法

        /// <summary>
        /// 功能号：
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // Returns the performance allotment export flag unchanged, and PrintLimit returns its
            // print counterpart.
            return Limit.LIMIT_INCENTIVE_PERFORMANCEALLOTMENTQUERY_EXPORT;
        }

        /// <summary>
        /// 功能号：
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_INCENTIVE_PERFORMANCEALLOTMENTQUERY_PRINT;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize() 
        {
            base.Initialize();
            // 打印，导出，显示标题
            this.Form.startdate.Text = this.PageParams["startdate"].ToString();
            this.Form.enddate.Text = this.PageParams["enddate"].ToString();
            // An empty sfullname shows the "all branches under control" text. A null value would
            // throw on ToString.
            this.Form.stype.Text = this.PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : this.PageParams["sfullname"].ToString();
            this.Form.stype.IsVisible = SysData.IfSType;
            // The profit columns are masked during Initialize.
            SetControlValueOrText();
        }
        #endregion


        #region 私有方法

        /// <summary>
        /// 设置isText控件ChangleDataShow函数
        /// </summary>
        private void SetControlValueOrText()
        {
            // Both profit columns get the same replacement text from ShowCostPrice.
            this.Form.grid.FindColumn("beforemaoli").ReplaceText = ShowCostPrice();
            this.Form.grid.FindColumn("aftermaoli").ReplaceText = ShowCostPrice();
        }

        /// <summary>
        /// 成本允许控制
        /// </summary>
        /// <returns></returns>
        private string ShowCostPrice()
        {
            // Returns "" when the cost price permission is granted and "****" otherwise.
            return Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        #endregion


        #region 控件事件

        /// <summary>
        /// 鼠标进入弹出飘浮窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) 
        {
            new SetTipListTraveler().Set(sender, e);
        }

        /// <summary>
        /// 双击数据行打开对应单据查看单据明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowLine(object sender, System.EventArgs e)
        {
            // The line view uses etypeid as both keys and function id "00001".
            new LineTwoTraveler("employee", "etypeid", "etypeid","00001").ShowLine(this.Form.grid, ObjFty.New<queryPerformanceDistributionlineAction>());
        }

        /// <summary>
        /// 双击数据行打开对应原始单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowDetail(object sender, System.EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            // A row with sonnum 3 drills down through btnNext, while a row with 0 opens the detail
            // page. A null sonnum converts to 0.
            if (Convert.ToInt32(data["sonnum"]) > 0)
            {
                //钻取
                Form.btnNext.DoClick();
            }
            else
            {
                new DetailTwoTraveler("etypeid", "etypeid").ShowDetail(this.Form.grid, ObjFty.New<queryPerformanceDistributiondetailAction>());
            }
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public queryPerformanceDistributionlistAction(queryPerformanceDistributionlistForm form)
            : base(form)
        {
        }

        public queryPerformanceDistributionlistAction()
            : base()
        {
        
        }

        #region 重写事件


        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            var action = ObjFty.New<queryPerformanceDistributioninputAction>();
            IHashObject data = new HashObject();
            data["notre"] = 1;
            // The dialog's PageParams become a new object that holds only notre = 1.
            action.PageParams = data;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject datas = action.Form.SaveData();
                this.Form.startdate.Text = datas["startdate"].ToString();
                this.Form.enddate.Text = datas["enddate"].ToString();
                int billtype = datas.GetValue<int>("billtype", 0);
                // A missing or empty sfullname shows the "all branches under control" text.
                if (string.IsNullOrEmpty(datas.GetValue<string>("sfullname")))
                {
                    this.Form.stype.Text = "所辖分支机构";
                }
                else
                {
                    this.Form.stype.Text = datas["sfullname"].ToString();
                }
                // Refreshes with the dialog's saved values as they are, with no field renaming.
                GridPagerRefresh.doGridPagerRefresh(datas, null, null, Form.grid);
            };
        }

        /// <summary>
        /// 重写CreateForm方法
        /// </summary>
        /// <returns>返回PageForm</returns>
        protected override queryPerformanceDistributionlistForm CreateForm()
        {
            // The form layout is loaded from this gaml path.
            return GamlReader.LoadForm<queryPerformanceDistributionlistForm>("Account/queryPerformanceDistributionlist.gaml");
        }
        #endregion
    }
}
