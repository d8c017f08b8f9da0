/*
 * Handles a customer-service entry form. doConfirm reads the form's data, shows a waiting
 * indicator and passes the data to the service's Save with hrb as the result callback. hrb shows a
 * success or failure message and then calls the form's DoOk. The phone and email validators flag
 * only non-empty text that fails the patterns in SpecicialStringValidation. doSetDlInfo shows the
 * current version text.
 */
namespace CarpaClient.Common {
    using Carpa.Collections;
    using Carpa.Net;
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Common.Proxy;
    using System;

    public class CustServiceAction : PageAction<CustServiceForm, CustServiceServiceProxy> {

        public override void Initialize() {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e) {
            IHashObject data = base.Form.SaveData();

            base.Service.ShowWaiting(base.Form, "正在保存");
            // Save reports back through hrb, so the outcome message appears only when that
            // callback runs.
            base.Service.Save(data, this.hrb);
        }

        /// <summary>
        /// 异步执行后返回结果处理函数
        /// </summary>
        /// <param name="result"></param>
        private void hrb(bool result) {
            if (result)
                MessageBox.Show("录入数据成功！");
            else
                MessageBox.Show("保存失败，请稍后重试！");
            // DoOk is called after either message, so it runs whether or not the save succeeded.
            Form.DoOk();
        }

        public void DoValidateTel(object sender, ValidateEventArgs e) {

            string tel = (sender as TextEdit).Text;
            // Empty text skips the check, which leaves the field optional; the handler only ever
            // sets Result to false, never back to true.
            if (tel != string.Empty && !SpecicialStringValidation.IsPhone(tel)) {
                e.Message = "请输入正确的联系电话";
                e.Result = false;
            }
        }

        public void DoValidateEmail(object sender, ValidateEventArgs e) {
            string mail = (sender as TextEdit).Text;
            if (mail != string.Empty && !SpecicialStringValidation.IsEmail(mail)) {
                e.Message = "请输入正确的Email地址";
                e.Result = false;
            }
        }

        public void doSetDlInfo(object sender, EventArgs e) {
            base.Form.dlinfo.Text = AppUtilsClient.CruVer;
            base.Form.AppCruVer.IsVisible = true;
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="form"></param>
        public CustServiceAction(CustServiceForm form)
            : base(form) {
        }

        public CustServiceAction() {
        }


        protected override CustServiceForm CreateForm() {
            return GamlReader.LoadForm<CustServiceForm>("Common/CustService.gaml");
        }
    }

    /// <summary>
    /// 电话号码及电子邮箱检验
    /// </summary>
    public class SpecicialStringValidation {
        /// <summary>
        /// 电话号码
        /// </summary>
        /// <param name="arg"></param>
        /// <returns></returns>
        public static bool IsPhone(string arg) {
            // Accepts digits only, with at least one nonzero digit: "0571" passes, while "000",
            // "138-1" and "" fail.
            return System.Text.RegularExpressions.Regex.IsMatch(arg, @"^[0-9]*[1-9][0-9]*$");
        }
        /// <summary>
        /// 电子邮箱
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsEmail(string str) {
            var regex = new System.Text.RegularExpressions.Regex(@"^[a-zA-Z0-9_\.-]+@([a-zA-Z0-9-]+\.)+[a-zA-Z0-9]{2,4}$");
            if (regex.IsMatch(str)) {
                return true;
            }
            return false;

        }
    }
}
