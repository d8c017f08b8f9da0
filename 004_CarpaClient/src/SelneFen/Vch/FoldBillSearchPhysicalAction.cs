/*
 * Runs a date-range dialog. For three bill types, Initialize adds a selector unit to the Ptype
 * selector. OK checks both dates, sends the choice to the service and closes the form.
 */
namespace SelneFen.Vch
{
    using System;
    using Galbenia;
    using SelneFen;
    using Carpa.Collections;
    using Galbenia.Windows.Gaml;
    using System.Windows;
    using SelneFen;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using CarpaClientScheme.Input;
    using Galbenia.Windows.Controls;
    using CarpaClientScheme.Report;
    using CarpaClient.Tc;
    using SelneFen.Common;
    using Galbenia.Windows.Controls.Primitives;
    using System.Windows.Browser;
    using CarpaServer.Common.Proxy;
    using SelneFen.Report;
    using SelneFen.Common;
    using CarpaServer.Proxy;
    using CarpaServer.Vch.Proxy;
    using Carpa.Net;

    public partial class FoldBillSearchPhysicalAction
    {
        public override void Initialize()
        {
            base.Initialize();
            string type = this.PageParams.GetValue<string>("type", string.Empty);
            // For KRD, KCD or KDD, a clone of the mode found by FindSelector gets the
            // NoAndModelSvr unit and is set on this form's Ptype only. Other types keep the
            // default mode.
            if (type == "KRD" || type == "KCD" || type == "KDD")
            {
                var mode = CarpaClient.Tc.GraspSelectorManager.FindSelector(this.Form.Ptype.TypeName, this.Form.Ptype.ModeName).Clone();
                mode.Units.Add(GraspControls.Tc.SelectorUnit.NoAndModelSvr);
                this.Form.Ptype.Mode = mode;

            }
        }
        internal void DoOK(object sender, EventArgs e)
        {
            // 1、对时间的判断 如果时间为空  弹出提示
            var data = this.Form.SaveData();
            // Each date is checked for emptiness, with its own prompt, before the range check.
            UIUtils.CheckError(CustomString.Empty(data.GetValue<string>("bdate", string.Empty)), "请输入开始时间！");
            UIUtils.CheckError(CustomString.Empty(data.GetValue<string>("edate", string.Empty)), "请输入结束时间！");
            // 如果开始时间大于结束时间 提示
            var begin = this.Form.BeginDate.Date;
            var end = this.Form.EndDate.Date;
            // The range check runs only when both dates have values; a begin date one day after
            // the end date fails it.
            UIUtils.CheckError(begin.HasValue && end.HasValue && begin.Value > end.Value, "开始时间不能大于结束时间！");          
            // The callback is empty, and DoOk runs right after the call is made, not after the
            // service answers.
            this.Service.SavaData(this.Form.SaveData.IsChecked, CarpaClient.UserInfo.UserID, this.Form.BeginDate.Text, this.Form.EndDate.Text, () => { });
            this.Form.DoOk();
        }
    }
}
