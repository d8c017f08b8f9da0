/*
 * Shows the paged VIP sales statistics report, backed by VipSaleServiceProxy through
 * ReportBasePager. Initialize shows or hides the stypeid column from a system setting. doInput
 * reopens the VipSaleInputAction criteria page. On Ok, doInput writes the new dates and the
 * stypeid and ptypeid filters into the form's PageParams and header labels, then reloads the grid
 * with the returned data. Two other handlers open pages for the selected row: doShowBill opens the
 * bill in audit mode, and doSerialDetail opens the serial-number detail. Row hover shows a tip
 * through SetTipLineTraveler.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.QP.Nvip.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.QP.Nvip
{
    /// <summary>
    /// VIP销售统计条件输入窗口类
    /// </summary>
    [GamlBind(typeof(VipSaleForm))]
    public class VipSaleAction : ReportBasePager<VipSaleForm, VipSaleServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
            // The stypeid column is visible only when SysData.IfSType is true. FindColumn's result
            // is used without a check, so the grid layout must contain that column.
            this.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }
        //导出权限
        public override bool ExportLimit()
        {
            return Limit.LIMIT_NVIP_SALEINFO_SUM_EXPORT;
        }

        //打印权限
        public override bool PrintLimit()
        {
            return Limit.LIMIT_NVIP_SALEINFO_SUM_PRINT;
        }
        /// <summary>
        /// 行鼠标移入提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            var service = new SetTipLineTraveler();
            service.Set(sender, e);
        }
        /// <summary>
        /// 查看明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(object sender, EventArgs e)
        {
            var dg = this.Form.grid;
            var bo = new ShowBillTraveler(EShowBillModel.AuditBill);
            // Opens the bill for the grid's selection through ShowBillTraveler in AuditBill mode,
            // passing 0 as the second argument.
            bo.ShowBill(dg, 0);
        }

        /// <summary>
        /// 重新录入统计条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doInput(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(VipSaleInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject hashtable = action.Form.SaveData();
                // The criteria are copied into the form's PageParams as well as the labels, so
                // both hold the new values. Each key is read with ToString, so a null startdate,
                // enddate, stypeid or ptypeid from the criteria page throws before the grid
                // refresh.
                this.Form.PageParams["startdate"] = hashtable["startdate"].ToString();
                this.Form.PageParams["enddate"] = hashtable["enddate"].ToString();
                this.Form.startdate.Text = hashtable["startdate"].ToString();
                this.Form.enddate.Text = hashtable["enddate"].ToString();
                this.Form.PageParams["stypeid"] = hashtable["stypeid"].ToString();
                this.Form.PageParams["ptypeid"] = hashtable["ptypeid"].ToString();
                GridPagerRefresh.doGridPagerRefresh(hashtable, null, null, this.Form.grid);//刷新数据
            };
        }
      /// <summary>
        /// 查看串码详细信息
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
        public void doSerialDetail(object sender, EventArgs e)
        {
            IHashObject detail = this.Form.grid.SelectedRowData;
            // With no row selected the handler does nothing.
            if (detail == null) return;
            var action = ObjectFactory.Create<PageAction>(typeof(VipSaleSerialAction));
            // The whole selected row hash becomes the serial-detail page's parameters.
            action.PageParams = detail;
            action.ExecuteModal();
        }

        public VipSaleAction(VipSaleForm form)
            : base(form)
        { 
        
        }

        public VipSaleAction()
        { 
        
        }

        protected override VipSaleForm CreateForm()
        {
            return GamlReader.LoadForm<VipSaleForm>("QP/Nvip/VipSale.gaml");
        }
    }
}
