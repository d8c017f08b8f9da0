/*
 * Collects conditions for a repair shipment query and opens the result page. Initialize limits
 * which characters the serial field accepts. doConfirm saves the inputs as the default scheme if
 * the user config asks for it and checks both dates. It then passes the form data as PageParams to
 * a new WxJJQueryBaseAction, runs it as an MDI page and closes this form.
 */
using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Utils;
using System;
using CarpaServer.Repair.Proxy;

namespace CarpaClient.Repair {
    /// <summary>
    /// 维修寄件
    /// </summary>
    public class WxJJInputAction : ReportBasePager<WxJJInputForm, WxJJInputServiceProxy> {
        public override void Initialize() {
            base.Initialize();

            //条件输入序列号录入格式化
            this.Form.Serial.FilterChars = AppUtils.GetSerialFilterChars();
        }

        /// <summary>
        /// 查询,翻页
        /// </summary>
        public void doConfirm(object sender, EventArgs e) {
            if (UserConfig.saveinput) {
                schemeEvent.DefaultSchemeRegClick(true);
            }

            IHashObject pageParams = this.Form.SaveData();
            // A missing start or end date shows a message and returns, so no query page is opened.
            if (this.Form.StartDate.Value == null || this.Form.EndDate.Value == null) { MessageBox.Show("无效日期！"); return; }
            // serial is set to an empty string when absent or null, so the parameters handed on
            // always contain a non-null serial.
            if (!pageParams.ContainsKey("serial") || pageParams["serial"] == null) {
                pageParams["serial"] = "";
            }

            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(WxJJQueryBaseAction));
            pageAction.PageParams = pageParams;
            pageAction.ExecuteMDI();

            // This input form closes only after the query page has been started.
            this.Form.Close();
        }

        #region 构造函数

        public WxJJInputAction(WxJJInputForm form)
            : base(form) {
        }

        public WxJJInputAction()
            : base() {
        }

        #endregion

        #region CreateForm
        protected override WxJJInputForm CreateForm() {
            return GamlReader.LoadForm<WxJJInputForm>("Repair/WxJJInput.gaml");
        }
        #endregion
    }
}
