/*
 * Shows the paged marketing-commission summary per employee and lets the user drill down, change
 * the query, or choose which bill types count. doLiftMx clones the page parameters, adds the
 * selected employee and the bill-type filter, and opens StaffCommissionPtypeDetailAction, whose
 * Initialize then reads startdate and enddate from them. doInput and doBillType open modal
 * condition windows. On their Ok event, they push the new conditions into the grid pager and
 * refresh it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Stat.Proxy;
using Galbenia.Windows.Common;
namespace CarpaClient.Stat
{
    /// <summary>
    /// 营销提成统计
    /// </summary>
    public class StaffCommissionReferenceAction : ReportBasePager<StaffCommissionReferenceForm, StaffCommissionReferenceServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = Convert.ToDateTime(PageParams.GetValue<string>("startdate")).ToString("yyyy-MM-dd");
            Form.enddate.Text = Convert.ToDateTime(PageParams.GetValue<string>("enddate")).ToString("yyyy-MM-dd");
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
        public void doLiftMx(object sender, EventArgs e)
        {
            PageAction pageAction1 = ObjectFactory.Create<PageAction>(typeof(StaffCommissionPtypeDetailAction));
            IHashObject sel = Grid.SelectedRowData;
            if (sel == null)
                return;
            IHashObject param1 = Form.PageParams;
            IHashObject obj = param1.Clone();
            // The row's typeid is passed on as etypeid, and billType carries the current bill-type
            // filter, which is null while none has been chosen.
            obj["etypeid"] = sel["typeid"];
            obj["billType"] = Form.billType.Value;
            pageAction1.PageParams = obj;
            pageAction1.ExecuteMDI();
        }
        public void doInput(object sender, EventArgs e)
        {
            IHashObject obj = new HashObject();
            PageAction actoin = ObjectFactory.Create<PageAction>(typeof(StaffCommissionInputAction));
            // notre = 1 lets the input window tell that it was opened from a running report; the
            // input actions for sales returns and loss/overflow in this document skip opening a
            // new report page in that case.
            PageParams.CopyTo(obj);
            obj["notre"] = 1;
            actoin.PageParams = obj;
            actoin.ExecuteModal();
            actoin.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // The Ok handler reads the conditions the input form saved and shows them as
                // culture-dependent short dates, unlike the fixed yyyy-MM-dd used in Initialize.
                IHashObject param1 = actoin.Form.SaveData();
                Form.startdate.Text = Convert.ToDateTime(param1.GetValue<string>("startdate")).ToShortDateString();
                Form.enddate.Text = Convert.ToDateTime(param1.GetValue<string>("enddate")).ToShortDateString();
                //加入刷新最后选择的日期
                param1.CopyTo(PageParams);
                PageParams.CopyTo(param1);
                GridPagerRefresh.doGridPagerRefresh(param1, null, null, Form.grid);
            };
        }
        /// <summary>
        /// 选择单据类型弹出窗口
        /// </summary>
        public void doBillType(object sender, EventArgs e)
        {
            PageAction samepage = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.BillConfigAction));
            object obj = this.Form.billType.Value;
            // With no bill type chosen yet, the popup preselects every offered type, including the
            // two combination-product types when that feature is on.
            if (obj == null)
            {
                obj = "11,45,305,141,160,4,215";
                if (SysData.CombinAtionProduct)
                    obj = (string)obj + ",12,46";
            }
            Form popup = samepage.Form;
            popup.Ok += delegate (object senderOk, CancelEventArgs eOk)
            {
                // The popup's billType is stored back in the form field so later drill-downs pass
                // it on, and the pager refreshes with the popup's own parameters.
                IHashObject obj1 = popup.PageParams;
                this.Form.billType.Value = obj1["billType"].ToString();
                Form.grid.Pager.Refresh(obj1);
            };
            // billType and billName are parallel comma lists of equal length, so the
            // combination-product entries are appended to both together.
            string billType = "11,45,305,141,160,4,215";
            string billName = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,收款单,零售退货单";
            if (SysData.CombinAtionProduct)
            {
                billType += ",12,46";
                billName += ",组合品销售出库单,组合品销售退货单";
            }
            samepage.PageParams.Add("selectBillType", obj);
            samepage.PageParams.Add("billType", billType);
            samepage.PageParams.Add("billName", billName);
            samepage.ExecuteModal(); 
        }
        /// <summary>
        /// 鼠标移动事件等于提示
        /// </summary>
        public void doMouseEnter(Object sender, DataGridRowMouseEnterEventArgs e)
        {
             new SetTipLineTraveler().Set(sender, e); 
        }
        public StaffCommissionReferenceAction(StaffCommissionReferenceForm form)
            : base(form)
        {

        }

        public StaffCommissionReferenceAction() { }

        #region CreateForm
        protected override StaffCommissionReferenceForm CreateForm()
        {
            return GamlReader.LoadForm<StaffCommissionReferenceForm>("Stat/StaffCommissionReference.gaml");
        }

        #endregion
    }
}
