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
        /// The identifying code keeps within its length as it is typed, as when the length box is left.
        /// </summary>
        public void doChangeRcode(object sender, EventArgs e)
        {
            doLostFocus(sender, e);
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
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
