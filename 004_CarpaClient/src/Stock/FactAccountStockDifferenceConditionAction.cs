/*
 * Collects the start and end dates for the stock difference report, defaulting both to the current
 * system date, and confirms the form only when the range is in order.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Proxy;
using CarpaServer.Stock.Proxy;
using Carpa.Net;
using Carpa.Collections;
using System.Collections.Generic;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 现存量账实差异表输入
    /// </summary>
    public class FactAccountStockDifferenceConditionAction : ReportBasePager<FactAccountStockDifferenceConditionForm, FactAccountStockDifferenceConditionServiceProxy>
    {

        /// <summary>
        /// 一切自定义逻辑从此开始，this.Form.OwnerForm已绑定并初始化。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Both ends default to the same day, so the initial range covers a single day.
            this.Form.startdate.Text = SysData.CruDate;
            this.Form.enddate.Text = SysData.CruDate;
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            var hashObj = Form.SaveData(false, true);

            DateTime start = DateUtils.StrToDate(hashObj["startdate"].ToString()).Value;
            DateTime end = DateUtils.StrToDate(hashObj["enddate"].ToString()).Value;
            // The saved values are copied into PageParams before the date check, so they stay
            // there even when the range is rejected.
            hashObj.CopyTo(PageParams);

            // Equal dates pass; only a start later than the end shows the alert and leaves the
            // form open without calling DoOk.
            if (start > end)
            {
                UIUtils.CheckAlert(true, "开始日期不能大于截止日期!");
                return;
            }
            Form.DoOk();
        }

        /// <summary>
        /// 构造函数,创建时会加载默认GAML窗口。
        /// </summary>
        public FactAccountStockDifferenceConditionAction(FactAccountStockDifferenceConditionForm form) : base(form) { }


        /// <summary>
        /// 这是为了当前Action的继承类调用时，允许不创建窗体，调用Action.LoadOwnerForm创建
        /// </summary>
        public FactAccountStockDifferenceConditionAction() { }
        protected override FactAccountStockDifferenceConditionForm CreateForm()
        {
            return GamlReader.LoadForm<FactAccountStockDifferenceConditionForm>("Stock/FactAccountStockDifferenceCondition.gaml");
        }
    }
}
