/*
 * Changes the type of a member card. When the card reader is in use, the card is read once when
 * the form loads and again on confirm, and the service's answer fills the form fields. Without the
 * reader, the card id and current type id come from PageParams. On confirm, the user is asked to
 * approve, then ChangeVipCardType runs, and its callback shows success and closes with Ok.
 */
#region

using System;
using Carpa.Collections;
using CarpaClient.Plug;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Nvip.Proxy;

#endregion

namespace CarpaClient.QP.Nvip {
    public class QpVipCardTypeModifyAction : PageAction<QpVipCardTypeModifyForm, QpVipCardTypeModifyServiceProxy>
    {
        public override void Initialize() {
            base.Initialize();
            Form.Loaded += new System.EventHandler(this.dup);
        }

        public void doReadVipCard(object sender, System.EventArgs e)
        {
            ReadVipCardInfo();
        }

        /// <summary>
        /// 读取会员卡信息
        /// </summary>
        private bool ReadVipCardInfo()
        {
            // The reader is built for the card type set in UserConfig.
            var reader = new CarpaClient.Vch.VipCardReaderRunner(UserConfig.VipCardType);
            reader.VipCardReaderInit(0);
            // Failing to open the reader or a "wrong" read (case-insensitive) shows an alert and
            // returns false.
            if (!reader.IsInitSucc)
            {
                UIUtils.CheckAlert(true, "读卡器设备初始化失败，请重试！");
                return false;
            }
            string strCardCode = reader.VipCardReaderRead();
            if (strCardCode.ToLower().Equals("wrong"))
            {
                UIUtils.CheckAlert(true, "会员卡读取失败，请重试！");
                return false;
            }
            int iVipCardCode = -1;
            // The code must be an integer. It is re-formatted before the lookup, so "00123" is
            // sent as "123".
            if (Int32.TryParse(strCardCode, out iVipCardCode))
            {
                //如果会员卡号存在对应表里 则给界面赋值
                IHashObject oneRow = this.Service.ReadVipCardInfo(iVipCardCode.ToString());
                // A null row or a row without vipcardcode returns false with no alert, and the
                // form keeps its old values.
                if (null != oneRow && !string.IsNullOrEmpty(oneRow.GetValue<string>("vipcardcode","")))
                {
                    Form.vipcardcode.Value = oneRow.GetValue<string>("vipcardcode","");
                    Form.btypeFullName.Value = oneRow.GetValue<string>("btypeid","");
                    Form.btypeFullName.Text = oneRow.GetValue<string>("bfullname","");
                    Form.OldCardType.Value = oneRow.GetValue<string>("typename","");
                    Form.VipCardId.Value = iVipCardCode;
                    Form.vipcardtypeid.Value = oneRow.GetValue<string>("vipcardtypeid","");
                    return true;
                }
            }
            else
            {
                UIUtils.CheckAlert(true, "会员卡读取失败，请重试！");
            }
            return false;
        }

        public void doConfirm(object sender, EventArgs e) 
        {
            IHashObject hoData = new HashObject();
            // Only one of the two branches below runs, depending on the reader setting.
            if (UserConfig.UseCardReaderEquipment)
            {
                // Confirm reads the card again and gives up if the read fails. SaveData comes
                // after the read, so it picks up the freshly filled fields.
                if (!ReadVipCardInfo())
                {
                    return;
                }
                hoData = Form.SaveData();
                hoData["vipcardid"] = Form.VipCardId.Value;
                hoData["vipcardtypeid"] = Form.vipcardtypeid.Value;
            }
            if (!UserConfig.UseCardReaderEquipment)
            {
                hoData = Form.SaveData();
                hoData["vipcardid"] = PageParams["vipcardid"];
                hoData["vipcardtypeid"] = PageParams["vipcardtypeid"];
            }
            // The service call runs only after the user confirms. The dialog closes only from its
            // success callback.
            MessageBoxConfirm.ConfirmOk("确认要修改会员卡类型？", () => Service.ChangeVipCardType(hoData, () =>
            {
                MessageBox.Show("会员卡类型变更成功！");
                this.Form.DoOk();
            }));
        }

        public QpVipCardTypeModifyAction(QpVipCardTypeModifyForm form) : base(form) { }

        public QpVipCardTypeModifyAction() { }

        #region Base Members

        protected override QpVipCardTypeModifyForm CreateForm() { return GamlReader.LoadForm<QpVipCardTypeModifyForm>("QP/Nvip/QpVipCardTypeModify.gaml"); }
        #endregion

        /// <summary>
        /// When the form loads, it reads the card automatically if the reader is enabled.
        /// </summary>
        private void dup(object sender, System.EventArgs e)
        {
            if (UserConfig.UseCardReaderEquipment)
            {
                ReadVipCardInfo();
            }
        }
    }
}
