/*
 * Loads and saves member (VIP) parameter settings through the page's service proxy. Initialize
 * fills the form, then uses the same handlers the checkboxes use to set which controls are enabled
 * and visible. It also selects the baud-rate item whose text matches the server value. On confirm,
 * the form data is validated and each checkbox is turned into 1/0 or "1"/"0". The data is then
 * saved asynchronously, and on success the card-reader flag is copied into UserConfig. The
 * remaining handlers keep dependent controls in step, and one of them tests the chosen card reader
 * by initialising it.
 */
using System;
using CarpaServer.QP.Nvip.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;

namespace CarpaClient.QP.Nvip
{
	/// <summary>
    /// 会员参数设置 
    /// </summary>
    public class VipParameterSetAction : PageAction<VipParameterSetForm, VipParameterSetServiceProxy>
    {
        public VipParameterSetAction(VipParameterSetForm form)
            : base(form)
        {
        }

        public VipParameterSetAction()
        {
        }

        protected override VipParameterSetForm CreateForm()
        {
            return GamlReader.LoadForm<VipParameterSetForm>("QP/Nvip/VipParameterSet.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            //是否使用会员卡读卡器
            doVipCardDoNotInputCheckChange(null, null);

            string cardBaud = ServerContext["vipcardbaud"].ToString();
            ListItemCollection items = Form.CardBaud.Items;
            // Matches by display text and then uses the item's Value as the list index. Each
            // item's Value must therefore be an integer equal to its own position, or
            // Convert.ToInt32 throws or selects the wrong item. If no item matches, the selection
            // is left as it is.
            foreach (ListItem item in items)
            {
                if (item.Text == cardBaud)
                {
                    Form.CardBaud.SelectedIndex = Convert.ToInt32(item.Value);
                    break;
                }
            }

            // Hides the COM and baud fields for reader type "1" before the visibility of the
            // reader section is decided.
            this.doCardTypeSelectedChange(null, null);
            //没有配置读卡器时，禁用禁用“禁止菜单”选项。
            if (!Form.UseCardReaderEquipment.IsChecked)
            {
                Form.VipCardReaderSet.IsVisible = false;
                Form.VipCardDoNotInput.IsEnabled = false;
            }
            else
            {
                Form.VipCardReaderSet.IsVisible = true;
                Form.VipCardDoNotInput.IsEnabled = true;
            }
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            // RepairItemsDiscountType is read from its control directly and overrides whatever
            // SaveData put under that key.
            data["RepairItemsDiscountType"] = Form.RepairItemsDiscountType.Value;
            //消费基数为空
            UIUtils.CheckError(data.GetValue<string>("MinCanUseCent") == null, "积分消费基数输入不正确！");
            //消费基数为负数
            UIUtils.CheckError(data.GetValue<decimal>("MinCanUseCent") < 0, "积分消费基数不能为负！");


            //提醒积分，则积分兑换数必须大于0
            UIUtils.CheckError(          
              Form.VipJfTip.IsChecked && data.GetValue<decimal>("VipJfChangeNumber") < 1,      
              "提醒积分兑换数据不正确！"
              );
            //CheckBox空问题处理Begin    
            if (data.GetValue<bool>("VipCardBlurSearch", false))
                data["VipCardBlurSearch"] = 1;
            else
                data["VipCardBlurSearch"] = 0;

            if (data.GetValue<bool>("VipCardDoNotInput", false))
                data["VipCardDoNotInput"] = 1;
            else
                data["VipCardDoNotInput"] = 0;

            if (data.GetValue<bool>("UseCardReaderEquipment", false))
                data["UseCardReaderEquipment"] = 1;
            else
                data["UseCardReaderEquipment"] = 0;

            // Saves the baud rate as its display text, the same form Initialize matches against
            // when reloading.
            data["vipcardbaud"] = Form.CardBaud.SelectedText;
            data["VipOverage"] = data.GetValue<bool>("VipOverage", false) ? "1" : "0";
            data["VipOverageSend"] = data.GetValue<bool>("VipOverageSend", false) ? "1" : "0";

            //积分升级
            data["UpgradePoint"] = data.GetValue<bool>("UpgradePoint", false) ? "1" : "0";
            data["UpgradePointToVip"] = data.GetValue<bool>("UpgradePointToVip", false) ? "1" : "0";

            data["VipJfChangeHip"] = data.GetValue<bool>("VipJfChangeHip", false) ? "1" : "0";
            //CheckBox空问题处理End

            Service.Save(data, (bool result) =>
            {
                if (result)
                {
                    UserConfig.UseCardReaderEquipment = data.GetValue<bool>("UseCardReaderEquipment");
                    (new ShowAlertMessage(0, "0", "会员参数设置成功")).doShowMessageDelegateOkCancel(0, Form, true, false);
                }
                else
                {
                    UIUtils.CheckAlert(true, "设置失败，请重试!");
                }
            });
        }

        public void doDelete(object sender, EventArgs e)
        {

        }

        public void docheckbox(object sender, EventArgs e)
        {
            // The lower-limit number can be edited only while its reminder is ticked.
            Form.VipLowerNumber.IsEnabled = Form.VipLowerTip.IsChecked;
        }
        //若开启会员短信，判断短信账号是否为空，不为空则验证是否有效。
        public void doVipChangeSendcheck(object sender, EventArgs e)
        {
            // Only ticking the box is checked. If the SMS account verifies, a reminder about
            // correct mobile numbers is shown. If it fails, the box is unticked again and the user
            // is told where to fix the account.
            if (Form.VipChangeSend.IsChecked)
            {
                if (SendMessage.MsgAccVerify())
                    UIUtils.CheckError(true, "请确保会员卡信息中客户手机号码正确，否则短信不能正确送达！");
                else
                {
                    Form.VipChangeSend.IsChecked = false;
                    UIUtils.CheckError(true, "短信账号与密码验证无效，请到系统配置-高级配置-其他配置中设置！");
                }
            }
        }

        //积分升级
        public void doUpgradePointcheck(object sender, EventArgs e)
        {
            // Turning off points upgrade also unticks and locks the upgrade-to-VIP option, and
            // turning it on ticks and unlocks it.
            Form.UpgradePointToVip.IsChecked = Form.UpgradePoint.IsChecked ? true : false;
            Form.UpgradePointToVip.IsEnabled = Form.UpgradePoint.IsChecked ? true : false;
        }

        //兑换积分设置
        internal void docheckJFChange(object sender, EventArgs e)
        {
            Form.VipJfChangeNumber.IsEnabled = Form.VipJfTip.IsChecked;
        }

        /// <summary>
        /// 禁用或开启读卡器时会员卡信息失效
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doVipCardDoNotInputCheckChange(object sender, EventArgs e)
        {
            // Blocking manual card input forces fuzzy card search off. Clearing the block only
            // re-enables the option and does not tick it again.
            if (Form.VipCardDoNotInput.IsChecked)
            {
                Form.VipCardBlurSearch.IsChecked = false;
                Form.VipCardBlurSearch.IsEnabled = false;
            }
            else
            {
                Form.VipCardBlurSearch.IsEnabled = true;
            }
        }

        public void doCardTypeSelectedChange(object sender, EventArgs e)
        {
            // Selector value "1" is the RF card reader per doCardReaderCheck. It hides the COM
            // port and baud fields, and a null or any other value shows them.
            if (Form.CardReaderSelector.Value != null && Form.CardReaderSelector.Value.ToString().Equals("1"))
            {

                Form.CardCOM.IsVisible = false;
                Form.CardBaud.IsVisible = false;
            }
            else
            {
                Form.CardCOM.IsVisible = true;
                Form.CardBaud.IsVisible = true;
            }
        }

        /// <summary>
        /// 检测读卡器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCardReaderCheck(object sender, EventArgs e)
        {
            if (Form.CardReaderSelector.Value == null)
            {
                UIUtils.CheckAlert(true, "请选择读卡器！");
                Form.CardReaderSelector.Focus();
                return;
            }
            CarpaClient.Vch.EVipCardType vipCardReaderType = CarpaClient.Vch.EVipCardType.None;
            // Values outside "0"–"3" leave the type as None, and the runner is still built and
            // initialised with it.
            switch (Form.CardReaderSelector.Value.ToString())
            {
                case "0"://RD
                    vipCardReaderType = CarpaClient.Vch.EVipCardType.RD;
                    break;
                case "1"://汇泉射频卡
                    vipCardReaderType = CarpaClient.Vch.EVipCardType.RF;
                    break;
                case "2"://读it330读卡器
                    vipCardReaderType = CarpaClient.Vch.EVipCardType.RF330;
                    break;
                case "3"://读UDRR310读卡器
                    vipCardReaderType = CarpaClient.Vch.EVipCardType.UDRR310;
                    break;
            }

            CarpaClient.Vch.VipCardReaderRunner runner = new CarpaClient.Vch.VipCardReaderRunner(vipCardReaderType);
            // The result of initialising the reader with argument 1 decides which message is
            // shown.
            if (runner.VipCardReaderInit(1))
            {
                UIUtils.CheckAlert(true, "检测成功！");
            }
            else
            {
                UIUtils.CheckAlert(true, "检测失败，请检测读卡器设置！");
            }
        }

        /// <summary>
        /// 是否启用会员读卡器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCardReaderEquipmentChange(object sender, EventArgs e)
        {
            // Turning the reader off also unticks and locks no-input mode and re-enables fuzzy
            // search, so card numbers can still be typed.
            if (!Form.UseCardReaderEquipment.IsChecked)
            {
                Form.VipCardReaderSet.IsVisible = false;
                Form.VipCardDoNotInput.IsChecked = false;
                Form.VipCardDoNotInput.IsEnabled = false;
                Form.VipCardBlurSearch.IsEnabled = true;
            }
            else
            {
                Form.VipCardReaderSet.IsVisible = true;
                Form.VipCardDoNotInput.IsEnabled = true;
            }
        }
    }
}
