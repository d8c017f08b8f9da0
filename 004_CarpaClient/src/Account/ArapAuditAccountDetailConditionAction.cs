/*
 * Collects query conditions for a report. Initialize defaults both dates to the current system
 * date and shows the stype and currency panels according to system settings. It also takes
 * IsDetail from page parameters and selects the first currency. doBtn optionally saves the input
 * as the default scheme, then copies the form's values and an IsAccountDate flag of 1 or 0 into
 * PageParams. It publishes them through getPageParams and completes with DoOk.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Account
{
    public class ArapAuditAccountDetailConditionAction : ReportBasePager<ArapAuditAccountDetailConditionForm, CarpaServer.Account.Proxy.ArapAuditAccountDetailConditionServiceProxy>
    {
        /// <summary>
        /// Stays null until doBtn succeeds; after that it refers to the PageParams object itself.
        /// </summary>
        IHashObject pageParams=null;//查询参数
       
        #region Override
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.CruDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
            Form.CPanel.IsVisible = SysData.IsForeignCurrency;
            // Convert.ToBoolean gives false for a null value and accepts "true" or "false"
            // strings; other text, such as "1", throws.
            Form.IsDetail.IsChecked = Convert.ToBoolean(PageParams["IsDetail"]);
            Form.accurrency.SelectedIndex = 0;
        }
        #endregion

        #region Properties
        public IHashObject getPageParams
        {
            get { return pageParams; }

            set { pageParams = value; }
        }
        #endregion

        #region Even Handling
        public void doBtn(object sender, EventArgs e)
        {
            try
            {
                //保存方案
                if (UserConfig.saveinput)
                {
                    schemeEvent.DefaultSchemeRegClick(true);
                }
                
                Form.SaveData(true, false).CopyTo(PageParams);
                PageParams["IsAccountDate"] = Form.IsAccountDate.IsChecked ? 1 : 0;
                getPageParams = PageParams;
                Form.DoOk();
            }
            catch (Exception ex)
            {
                // Any failure, including one in the scheme save, is only shown as a message, and
                // DoOk is skipped.
                System.Windows.MessageBox.Show(ex.Message);
            }

           
        }
        #endregion

        public ArapAuditAccountDetailConditionAction(ArapAuditAccountDetailConditionForm form) : base(form) { }

        public ArapAuditAccountDetailConditionAction() { }

        protected override ArapAuditAccountDetailConditionForm CreateForm()
        {
            return GamlReader.LoadForm<ArapAuditAccountDetailConditionForm>("Account/ArapAuditAccountDetailCondition.gaml");
        }
    }
}
