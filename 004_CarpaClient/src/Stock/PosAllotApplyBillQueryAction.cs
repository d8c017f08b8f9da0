/*
 * Collects the conditions for the stock-move request query and opens the list page with them.
 * Alternatively, when opened with "OpenType" = "1", it completes with OK for its caller instead.
 * The bill-type checkboxes become a comma list of type codes, and one of these boxes is disabled
 * while the state selector is "1".
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Stock.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 移库申请查询的输入窗口事件.
    /// </summary>
    public class PosAllotApplyBillQueryAction : ReportBasePager<PosAllotApplyBillQueryForm, PosAllotApplyBillQueryServiceProxy>
    {
        /// <summary>
        /// Holds the last set of conditions sent to the list page; doConfirm sets it.
        /// </summary>
        public IHashObject actiondata = null;

        public override void Initialize()
        {
            base.Initialize();
            // 默认开始时间和结束时间
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;


        }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doConfirm(object sender, System.EventArgs e)
        {
            IHashObject retval = Form.SaveData();

            //校验数据
            if ((retval.GetValue<DateTime>("startdate")).CompareTo(retval.GetValue<DateTime>("enddate")) > 0)
            {
                UIUtils.CheckError(true, "开始日期不能大于截止日期");
                Form.enddate.Focus();
            }
            // 保存条件
            if (UserConfig.saveinput)
            {
                this.schemeEvent.DefaultSchemeRegClick(true);
            }
            // In caller mode the dialog closes with OK before any bill types are built.
            if (this.PageParams.GetValue<string>("OpenType", "0") == "1")
            {
                this.Form.DoOk();
                return;
            }
            //单据类型初始化
            string BillType = string.Empty;
            if (Form.psd.IsChecked) { BillType += ",327"; }
            if (Form.thd.IsChecked) { BillType += ",328"; }
            if (Form.billState.Value.ToString() == "0")
            {
                // The "ysd" type counts only while the state is "0", which matches DoChange
                // disabling that box for state "1".
                if (Form.ysd.IsChecked) { BillType += ",329"; }
            }
            // Each checked box adds ",code", and the leading comma is removed: all three boxes
            // with state "0" give ",327,328,329", which becomes "327,328,329". With none checked
            // the result is "".
            BillType = (string.IsNullOrEmpty(BillType)) ? "" : BillType.Substring(1, BillType.Length - 1);
            //执行查询
            PosAllotApplyBillListAction list = ObjectFactory.Create<PosAllotApplyBillListAction>(typeof(PosAllotApplyBillListAction));
            retval["BillType"]=BillType.Trim(new char[]{','});
            retval["redword"] = 1;
            // Conditions are copied to the list page with "redword" = 1. The list opens in MDI,
            // and this query form then closes.
            retval.CopyTo(list.PageParams);
            this.actiondata = retval;
            list.ExecuteMDI();
            Form.Close();
        }


        /// <summary>
        /// 改变配货申请单状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoChange(object sender, EventArgs e)
        {
            // State "1" clears and disables the "ysd" box, so it cannot add its bill type; any
            // other state enables it again without restoring its check.
            if (Form.billState.Value.ToString() == "1")
            {
                Form.ysd.IsChecked = false;
                Form.ysd.IsEnabled = false;
            }
            else
            {
                Form.ysd.IsEnabled = true;
            }
        }

        public PosAllotApplyBillQueryAction(PosAllotApplyBillQueryForm form)
            : base(form)
        {
        }

        public PosAllotApplyBillQueryAction()
        {
        }

        protected override PosAllotApplyBillQueryForm CreateForm()
        {
            return GamlReader.LoadForm<PosAllotApplyBillQueryForm>("Stock/PosAllotApplyBillQuery.gaml");
        }

    }
}
