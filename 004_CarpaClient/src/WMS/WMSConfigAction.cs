/*
 * Edits the WMS settings page. Initialize shows the rebuild button and its spacer only when
 * SysData.wms_rebuilt is set. doLoaded and the two change handlers enable each refresh-time box
 * only for the rule that uses it. doOk turns the checked radio buttons into numeric rules and
 * saves, and doWmsRebuilt clears WMS data after a confirmation.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.WMS.Proxy;

namespace CarpaClient.WMS
{
    public class WMSConfigAction : PageAction<WMSConfigForm, WMSConfigServiceProxy>
    {
        #region 公共方法
        public override void Initialize()
        {
            base.Initialize();

            // 是否显示WMS重建功能按钮
            Form.btnWmsRebuilt.IsVisible = SysData.wms_rebuilt;
            Form.btnWmsHspacer.IsVisible = SysData.wms_rebuilt;
        }
        #endregion


        #region 页面事件
        internal void doOk(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            // Upload buttons 1 to 4 map to uploadrule 0 to 3, and if none is checked the value
            // from SaveData is sent unchanged. IsChecked is a nullable bool, hence the comparison
            // with true.
            if (Form.Uploadrule1.IsChecked == true)
                data["uploadrule"] = 0;
            else if (Form.Uploadrule2.IsChecked == true)
                data["uploadrule"] = 1;
            else if (Form.Uploadrule3.IsChecked == true)
                data["uploadrule"] = 2;
            else if (Form.Uploadrule4.IsChecked == true)
                data["uploadrule"] = 3;

            // Likewise, DownRule1 and DownRule2 map to downrule 0 and 1.
            if (Form.DownRule1.IsChecked == true)
                data["downrule"] = 0;
            else if (Form.DownRule2.IsChecked == true)
                data["downrule"] = 1;
           
            Service.doSave(data, result =>
            {
                if (result)
                    MessageBox.Show("保存成功！");
                else
                    MessageBox.Show("保存失败！");
            });
        }

        internal void doChangeUploadRule(object sender, EventArgs e)
        {
            // The upload refresh time is editable only under rule 4, which is saved as uploadrule
            // 3.
            Form.UploadBillRefreshTime.IsEnabled = Form.Uploadrule4.IsChecked == true;
        }

        internal void doChangeDownRule(object sender, EventArgs e)
        {
            Form.DownBillRefreshTime.IsEnabled = Form.DownRule2.IsChecked == true;
        }

        internal void doLoaded(object sender, EventArgs e)
        {
            // Both handlers ignore their arguments, so they are called with nulls to set the
            // enabled state from the initial radio states.
            doChangeUploadRule(null, null);
            doChangeDownRule(null, null);
        }

        /// <summary>
        /// WMS-ERP重置
        /// </summary>
        internal void doWmsRebuilt(object sender, EventArgs e)
        {
            MessageBoxConfirm.ConfirmOk("【系统提示】\n\n" + "此功能会清除所有的WMS对应分销ERP的数据，请慎用！\n\n"
                                        + "是否继续？", () =>
                                                            {
                                                                // The service call runs only after the user
                                                                // confirms, and the success message is shown from
                                                                // its callback.
                                                                Service.doWmsErpRebuilt(() => { MessageBox.Show("【系统提示】\n\n清除数据成功！"); });
                                                            });
        }

        #endregion

        #region 构造函数
        public WMSConfigAction(WMSConfigForm form)
            : base(form)
        {
        }

        public WMSConfigAction()
            : base()
        {
        }
        #endregion
        
        protected override WMSConfigForm CreateForm()
        {
            return GamlReader.LoadForm<WMSConfigForm>("WMS/WMSConfig.gaml");
        }
    }
}
