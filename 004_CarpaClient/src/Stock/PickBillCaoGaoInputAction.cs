/*
 * Input page for fetching draft bills. Initialize presets the date range from the period start to
 * the current date. doConfirm collects the form values, turns both dates into strings, adds the
 * bill status index, and optionally saves the default scheme. It then either returns to the caller
 * through DoOk, when opened with notre=1, or opens PickBillCaoGaoAction as an MDI page with these
 * values and closes itself.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Common;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 草稿单提取模块界面
    /// </summary>
    public class PickBillCaoGaoInputAction : ReportBasePager<PickBillCaoGaoInputForm, CarpaServer.Stock.Proxy.PickBillCaoGaoInputServiceProxy>
    {
        #region 控件事件

        #region 初始化(override:Action的Initialize)
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
        }
        #endregion
        #region 提取按钮单击
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject input = Form.SaveData(false);
            input["startdate"] = DateUtils.DateToStr(input["startdate"]);
            input["enddate"] = DateUtils.DateToStr(input["enddate"]);
            // The list position is stored, not the text, so reordering the items changes the
            // meaning of the value.
            input["billstatus"] = Form.billstatus.SelectedIndex;
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // Only notre=1 returns to the caller; any other value, including a missing one, opens
            // the list page.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
                return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PickBillCaoGaoAction));
            // Params are copied before ExecuteMDI so the new page starts with this query; this
            // form closes afterwards.
            input.CopyTo(action.PageParams);
            action.ExecuteMDI();
            Form.Close();
        }
        #endregion
        #endregion
        #region  扩展
        public PickBillCaoGaoInputAction(PickBillCaoGaoInputForm form)
            : base(form)
        {
        }
        public PickBillCaoGaoInputAction()
        {

        }
        protected override PickBillCaoGaoInputForm CreateForm()
        {
            return GamlReader.LoadForm<PickBillCaoGaoInputForm>("Stock/PickBillCaoGaoInput.gaml");
        }
        #endregion
    }
}
