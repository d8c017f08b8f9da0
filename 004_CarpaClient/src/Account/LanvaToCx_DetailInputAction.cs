/*
 * Condition dialog for the LanvaToCx detail report. Initialize sets the date range from the
 * month's first day to the current date and shows the stype panel only when SysData.IfSType is
 * set. doConfirm gathers the inputs and may save them as the default scheme. It then either
 * completes through DoOk or opens LanvaToCx_DetailAction through ActionFormEvent and closes this
 * form.
 */
using SelneFen.Account;
namespace CarpaClient.Account
{
    using System;
    using Carpa.Collections;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaClient.Plug;
    using CarpaClient.SelectScheme;
    using CarpaServer.Account;
    using CarpaServer.Account.Proxy;
    
    public class LanvaToCx_DetailInputAction : ReportBasePager<LanvaToCx_DetailInputForm, LanvaToCx_DetailInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = SysData.MothFirstDay;
            this.Form.enddate.Text = SysData.CruDate;
            this.Form.stypePanel.IsVisible = SysData.IfSType;
        }
        #region 按钮处理事件
        /// <summary>
        /// 确定输入
        /// </summary>
        /// <param name="sender">System.Object类，事件的发送者</param>
        /// <param name="e">System.EventArgs类，此事件没有任何参数</param>
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject input = this.Form.SaveData(false, true);
            if (UserConfig.saveinput)
            {
                this.schemeEvent.DefaultSchemeRegClick(true);
            }
            // With notre 1 the dialog finishes through DoOk for the caller that opened it;
            // otherwise the collected input goes to a new LanvaToCx_DetailAction page and this
            // form closes.
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(LanvaToCx_DetailAction)), input, this.Form);
            }

        }
        #endregion
        public LanvaToCx_DetailInputAction(LanvaToCx_DetailInputForm form)
            : base(form)
        {
        }
        public LanvaToCx_DetailInputAction()
            : base()
        {
        }
        protected override LanvaToCx_DetailInputForm CreateForm()
        {
            return GamlReader.LoadForm<LanvaToCx_DetailInputForm>("Account/LanvaToCx_DetailInput.gaml");
        }
    }
}
