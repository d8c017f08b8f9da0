/*
 * Handles a member card password change page. The old, new and repeated password boxes accept only
 * digit keys. When the card reader option is on, the card is read on load and again on confirm,
 * and a server lookup fills in the card id, code, holder name and stored password value. Confirm
 * compares the two new-password entries and checks that the old and new passwords are digit
 * strings. It then sends the form's saved data to the service and confirms the form after a
 * success message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;

using CarpaServer.Nvip.Proxy;
using CarpaClient.Stock;

using CarpaClient.Vch;

using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Nvip {
    public class VipCardSignModiPassAction : Galbenia.Windows.Controls.PageAction<VipCardSignModiPassForm, VipCardSignModiPassServiceProxy> {

        public override void Initialize() {
            base.Initialize();

            // All three password boxes share one filter, so the old, new and repeated passwords
            // take only the keys 0 to 9.
            this.Form.sp.KeyPress += new EventHandler<Galbenia.Windows.Controls.KeyPressEventArgs>(Password_KeyPress);
            this.Form.np.KeyPress += new EventHandler<Galbenia.Windows.Controls.KeyPressEventArgs>(Password_KeyPress);
            this.Form.rp.KeyPress += new EventHandler<Galbenia.Windows.Controls.KeyPressEventArgs>(Password_KeyPress);

            // If the card read fails on load, the card code and id are blanked so the page does
            // not keep a card the reader did not confirm.
            Form.Loaded += new EventHandler((s, e) => {
                if (UserConfig.UseCardReaderEquipment) {
                    if (this.ReadVipCardInfo() == false) {
                        Form.VipCardCode.Value = "";
                        Form.VipCardId.Value = "";
                    }
                }
            });
        }

        public void Password_KeyPress(object sender, Galbenia.Windows.Controls.KeyPressEventArgs e) {
            if (e.Char < '0' || e.Char > '9') {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handler for a manual re-read; its true/false result is discarded.
        /// </summary>
        public void doReadVipCard(object sender, EventArgs e){
            this.ReadVipCardInfo();
        }

        /// <summary>
        /// Returns true only when the reader initializes, returns a number, and the server lookup
        /// finds a non-empty card code; a lookup that finds no card code returns false without an
        /// alert.
        /// </summary>
        private bool ReadVipCardInfo() {
            VipCardReaderRunner reader = new VipCardReaderRunner(UserConfig.VipCardType);
            reader.VipCardReaderInit(0);
            if (!reader.IsInitSucc) {
                UIUtils.CheckAlert(true,"读卡器设备初始化失败，请重试！");
                return false;
            }
            string readInfo = reader.VipCardReaderRead();

            if (readInfo.ToLower().Equals("wrong")) {
                UIUtils.CheckAlert(true,"会员卡读取失败，请重试！");
                return false; 
            }

            int vipCard = -1;
            // Parsing normalizes the reply: "00123" becomes 123, and the lookup is made with
            // "123".
            if (int.TryParse(readInfo, out vipCard)) {
                IHashObject vipCardInfo = this.Service.ReadVipCardInfo(vipCard.ToString());
                if (vipCardInfo != null && !string.IsNullOrEmpty(vipCardInfo.GetValue<string>("vipcardcode", ""))) {
                    Form.VipCardId.Value = vipCard;
                    Form.VipCardCode.Value = vipCardInfo.GetValue<string>("vipcardcode", "");
                    Form.BName.Value = vipCardInfo.GetValue<string>("bname", "");
                    Form.pass.Value = vipCardInfo.GetValue<string>("pword", "");        //保存密文
                    return true;
                }
            }else{
                UIUtils.CheckAlert(true,"会员卡读取失败，请重试！");
            }
            return false;
        }

        public void doConfirm(object sender, EventArgs e) {

            // With the reader on, the card is read again so the save uses the card currently
            // presented.
            if (UserConfig.UseCardReaderEquipment) {
                if (this.ReadVipCardInfo() == false)
                    return;
            }

            if (this.Form.np.Value.ToString().Trim() != this.Form.rp.Value.ToString().Trim()) {
                UIUtils.CheckError(true, "两次输入的密码不一致！");
            }

            // Form data is captured before the digit checks, which can still stop the save.
            IHashObject data = Form.SaveData();
            decimal a;
            if (this.Form.sp.Value.ToString().Trim() != "") {
                // Digits only: "12.5" and "-3" parse as decimals but are rejected by the character
                // checks; an empty old password skips the test.
                if (Convert.ToString(this.Form.sp.Value).Trim().Contains(".")
                    || Convert.ToString(this.Form.sp.Value).Trim().Contains("-")
                    || !decimal.TryParse(Convert.ToString(this.Form.sp.Value).Trim(),out a)) {
                        MessageBox.Show("原密码必须为数字！");
                        return;
                }
            
            }

            if (this.Form.np.Value.ToString().Trim() != "") {
                if (Convert.ToString(this.Form.np.Value).Trim().Contains(".")
                   || Convert.ToString(this.Form.np.Value).Trim().Contains("-")
                   || !decimal.TryParse(Convert.ToString(this.Form.np.Value).Trim(), out a)) {
                    MessageBox.Show("新密码必须为数字！");
                    return; 
                
                }
            }
            // The form is confirmed only from inside the success message's callback.
            this.Service.ShowWaiting(Form, "请稍候...");
            this.Service.SavePass(data,() => {
                MessageBox.Show("密码修改成功！",() => {
                    Form.DoOk();
                });
            });
        }

        public VipCardSignModiPassAction(VipCardSignModiPassForm form)
            : base(form) { }
        public VipCardSignModiPassAction()
            : base() { }

        protected override VipCardSignModiPassForm CreateForm() {
            return GamlReader.LoadForm<VipCardSignModiPassForm>("Nvip/VipCardSignModiPass.gaml");
        }




    }
}
