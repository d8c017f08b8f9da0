/*
 * Query input dialog for the performance distribution report. It defaults the date range to the
 * first day of the month through the current date. On confirm it either hands its values back to
 * the calling report (notre = 1) or passes them to a new list page.
 */
using System;
using CarpaServer.Account.Proxy;
using Carpa.Net;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.Account
{
    public class queryPerformanceDistributioninputAction : ReportBasePager<queryPerformanceDistributioninputForm, queryPerformanceDistributioninputServiceProxy>
    {
        public queryPerformanceDistributioninputAction(queryPerformanceDistributioninputForm form)
            : base(form)
        {
        }

        public queryPerformanceDistributioninputAction()
        {
        }

        protected override queryPerformanceDistributioninputForm CreateForm()
        {
            // Builds the form from the Account/queryPerformanceDistributioninput.gaml layout.
            return GamlReader.LoadForm<queryPerformanceDistributioninputForm>("Account/queryPerformanceDistributioninput.gaml");
        }

        #region Override
        /// <summary>
        /// 初始化界面数据
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
            // The branch panel is shown only when SysData.IfSType is set.
            Form.stypePanel.IsVisible = SysData.IfSType;
        }
        #endregion

        #region 确认
        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            
            // When the user setting saveinput is on, the current input is registered as the
            // default scheme before going on.
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            if (PageParams.GetValue<int>("notre") == 1)
            {
                // Opened from an existing list, so DoOk only closes the dialog and leaves the
                // caller to read its values.
                Form.DoOk();
            }
            else
            {
                ActionFormEvent busAction = new ActionFormEvent();
                // Passes the saved data and this form to the helper together with a new
                // queryPerformanceDistributionlistAction.
                busAction.doExecuteMdiClose(ObjFty.New<queryPerformanceDistributionlistAction>(), data, Form);
            }
        }
        #endregion
    }
}
