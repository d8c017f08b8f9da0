/*
 * Shows a paged detail report for the dates it is opened with, and hides the branch column unless
 * SysData.IfSType is set. Export and print are gated by the bank-money permission flags. Hovering
 * a row shows a tooltip, and double-clicking a row opens its source bill in audit mode.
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
using Carpa.Silverlight.Framework;

#endregion

namespace CarpaClient.Account
{
    public class DwHkFxFbDetailAction : ReportBasePager<DwHkFxFbDetailForm, DwHkFxFbDetailServiceProxy>
    {

        #region 重写方法

        /// <summary>
        /// 功能号：
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // Returns the bank-money export flag as is, whatever rows the grid holds; PrintLimit
            // below does the same with the print flag.
            return Limit.LIMIT_BANKMONEY_EXPORT;
        }

        /// <summary>
        /// 功能号：
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_BANKMONEY_PRINT;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The opener must put startdate and enddate into PageParams, because calling ToString
            // on a null value throws.
            this.Form.startdate.Text = base.PageParams["startdate"].ToString();
            this.Form.enddate.Text = base.PageParams["enddate"].ToString();
            // The stypeid column is shown only when the branch setting SysData.IfSType is true.
            this.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }
        #endregion

        #region 控件事件

        /// <summary>
        /// 双击显示单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(object sender, System.EventArgs e)
        {
            // Opens the bill behind the grid's selected row in audit mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }

        /// <summary>
        /// 鼠标进入弹出飘浮窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Builds the detail tooltip from the sender and the row named in the event.
            new SetTipDetailTraveler().Set(sender, e);
        }
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public DwHkFxFbDetailAction(DwHkFxFbDetailForm form)
            : base(form)
        {
        }

        public DwHkFxFbDetailAction()
            : base()
        {
        
        }

        #region 重写事件


        /// <summary>
        /// 重写CreateForm方法
        /// </summary>
        /// <returns>返回PageForm</returns>
        protected override DwHkFxFbDetailForm CreateForm()
        {
            // The form layout is read from this gaml path, so renaming or moving that file breaks
            // page creation.
            return GamlReader.LoadForm<DwHkFxFbDetailForm>("Account/DwHkFxFbDetail.gaml");
        }
        #endregion
    }
}
