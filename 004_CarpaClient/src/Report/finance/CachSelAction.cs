/*
 * Backs a cash report selection dialog: Initialize fills the begin and end period selectors and
 * restores the checkbox from saved system data. DoOK checks the period range, saves the checkbox
 * state and fills result, which the caller reads afterwards. DoLoaded moves focus to the OK
 * button.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Report;
using CarpaClientScheme;
using CarpaClientScheme.Report;
using GraspControls;
using CarpaServer.Report.Proxy;
using CarpaClient.Common;
using System.Windows.Controls;
using CarpaServer.Common.Proxy;
namespace CarpaClient.Report.finance
{
    /// <summary>
    /// 现         金
    /// </summary>
    /// <remarks>
    /// 模块名称  	: 报表
    /// </remarks>
    public class CachSelAction : PageAction<CachSelForm, CachSelServiceProxy>
    {
        public CachSelAction()
            : base()
        {
        }

        public CachSelAction(CachSelForm form)
            : base(form)
        {
        }

        protected override CachSelForm CreateForm()
        {
            return GamlReader.LoadForm<CachSelForm>("Report/finance/CachSel.gaml");
        }

        /// <summary>
        /// 结果返回
        /// </summary>
        public IHashObject result = new HashObject();

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            ReportCommon.LoadPeriod(Form.BeginPeriod, true, true);
            ReportCommon.LoadPeriod(Form.EndPeriod, true, true);
            // Only a saved value of "1" ticks the box; any other or absent value leaves it
            // unticked.
            Form.Chk.IsChecked = SysData.GetSysData("CashOverChk") == "1";
        }

        /// <summary>
        /// 确认
        /// </summary>
        public void DoOK(object sender, EventArgs e)
        {
            // Both period texts are parsed as integers; begin 5 with end 3 raises the error, and
            // non-numeric text makes Convert.ToInt32 throw.
            UIUtils.CheckError(Convert.ToInt32(Form.BeginPeriod.Text) > Convert.ToInt32(Form.EndPeriod.Text), "结束期间必须大于或等于开始期间！");
            string chk = Form.Chk.IsChecked ? "1" : "0";
            // The checkbox state is saved before result is filled, so it becomes the default the
            // next time the dialog opens.
            SysData.SetSysData("CashOverChk", chk);
            result["datestart"] = Form.BeginPeriod.Text;
            result["dateend"] = Form.EndPeriod.Text;
            result["chk"] = chk;
        }

        /// <summary>
        /// 加载时
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            // The focus call is queued on the dispatcher so it runs after loading finishes.
            Form.Dispatcher.BeginInvoke(() =>
            {
                Form.BtnOk.Focus(true);
            });
        }

    }

}
