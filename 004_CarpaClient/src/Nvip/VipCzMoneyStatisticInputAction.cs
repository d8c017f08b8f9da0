/*
 * Runs the condition window for the member top-up statistics. It presets the date range to the
 * current month. On confirm it gathers the form fields plus an encoded card-state list. It then
 * either returns them to the caller, when opened with notre = 1, or opens a new statistics list in
 * an MDI window. doCheckState keeps at least one of the three card-state boxes ticked.
 */
using System;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Nvip.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using IHashObject = Carpa.Collections.IHashObject;

namespace CarpaClient.Nvip
{
    /// <summary>
    /// 会员充值金额统计（条件设置窗体） V 2.10.6.4
    /// </summary>
	public class VipCzMoneyStatisticInputAction :ReportBasePager<VipCzMoneyStatisticInputForm, VipCzMoneyStatisticInputServiceProxy>
    {
        #region 窗体初始化
        public override  void Initialize()
        {
 	        base.Initialize ();
            DateTime localtime = Convert.ToDateTime(SysData.CruDate);
            // Computes day 1 of the current month: for a current date on the 17th, AddDays(-17 +
            // 1) moves back 16 days to the 1st.
            Form.startdate.Text = localtime.AddDays(-localtime.Day + 1).ToShortDateString();
            // The range ends on the system's current date, so by default it covers the month so
            // far.
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;  //分部是否启用
        }
        #endregion
        #region 确定
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject formdata = Form.SaveData(false,true);
            // Encodes the three boxes positionally as 0, 2 and 3, with -1 for an unticked box; r1
            // and r3 ticked give "0,-1,3".
            formdata["vipcardstate"] = string.Format("{0},{1},{2}",
                Form.r1.IsChecked?0:-1, Form.r2.IsChecked?2:-1, Form.r3.IsChecked?3:-1);
            // When the user config asks to keep input, the default scheme click is fired before
            // the page closes or moves on.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // With notre = 1 the conditions go back through FormParams for the caller's Ok
            // handler, instead of opening a new list.
            if (PageParams.GetValue<int>("notre")==1)
            {
                Form.Action.FormParams = formdata;
                Form.DoOk();
            }

            else
            {
                PageAction newaction = ObjFty.New<VipCzMoneyStatisticAction>();
                newaction.PageParams = formdata;
                newaction.ExecuteMDI();
                // The condition window closes in both branches once the conditions are handed on.
                Form.DoOk(); 
            }
        }
        #endregion
        #region 检查选择的会员状态
        internal void doCheckState(object sender, EventArgs e)
        {
            if (Form.r1.IsChecked==false && Form.r2.IsChecked==false && Form.r3.IsChecked==false)
            {
                (sender as CheckBox).IsChecked = true;
                MessageBox.Show("必须至少选择一个状态！");
            }
        }
        #endregion

        public VipCzMoneyStatisticInputAction(VipCzMoneyStatisticInputForm form)
            : base(form)
        {
        }

        public VipCzMoneyStatisticInputAction()
        {
        }

        protected override VipCzMoneyStatisticInputForm CreateForm()
        {
            return GamlReader.LoadForm<VipCzMoneyStatisticInputForm>("Nvip/VipCzMoneyStatisticInput.gaml");
        }
    }
}
