using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 电子秤条码设置 (menu LIMIT_NPOS_RELECTRONWEIGH_TEMPSET): the parts of a scale barcode that
    /// BaseEntryCodeRunner.ConvertBarCode reads - the identifying prefix (its length and code), then
    /// the goods code, price, weight and check lengths - saved through SaveConfig.
    /// </summary>
    public class RetailBillSetWeighBeamAction : PageAction<RetailBillSetWeighBeamForm, RetailBillSetWeighBeamServiceProxy>
    {
        public RetailBillSetWeighBeamAction(RetailBillSetWeighBeamForm form) : base(form) { }

        public RetailBillSetWeighBeamAction() { }

        protected override RetailBillSetWeighBeamForm CreateForm()
        {
            return GamlReader.LoadForm<RetailBillSetWeighBeamForm>("Vch/RetailBillSetWeighBeam.gaml");
        }

        private int RecogniseLength
        {
            get { return Form.RecogniseAmount.Value == null ? 0 : Convert.ToInt32(Form.RecogniseAmount.Value); }
        }

        /// <summary>
        /// The identifying code can be no longer than its length, since ConvertBarCode compares it
        /// with that many leading characters.
        /// </summary>
        public void doLostFocus(object sender, EventArgs e)
        {
            Form.RecogniseCode.MaxLength = RecogniseLength;
            string code = Form.RecogniseCode.Text ?? "";
            if (code.Length > RecogniseLength) Form.RecogniseCode.Text = code.Substring(0, RecogniseLength);
        }

        /// <summary>
        /// A scale barcode is digits, so the identifying code takes digits only.
        /// </summary>
        public void doChangeRcode(object sender, EventArgs e)
        {
            string code = Form.RecogniseCode.Text ?? "";
            string digits = string.Empty;
            foreach (char c in code) if (char.IsDigit(c)) digits += c;
            if (digits != code)
            {
                UIUtils.CheckAlert(true, "辨识码只能为数字！");
                Form.RecogniseCode.Text = digits;
            }
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            UIUtils.CheckError((Form.RecogniseCode.Text ?? "").Length != RecogniseLength, "辨识码长度与辨识码位数不一致！");
            Service.SaveConfig(data, ret =>
            {
                if (ret > 0)
                    MessageBox.Show("设置成功！", () => Form.DoOk());
                else
                    MessageBox.Show("设置失败！");
            });
        }
    }
}
