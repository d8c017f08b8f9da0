/*
 * Edits one credit setting on a form and saves it through the service proxy. Initialize chooses
 * the Btype picker's type name and, for the A8 product, makes Stype required. doSave posts the
 * form data, and the clicked button's Tag picks the follow-up once the save returns. doChange
 * enables or disables OperateSign and Credit to match the IsCredit value.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class BrandBtypeCreditSetAction : PageAction<BrandBtypeCreditSetForm, BrandBtypeCreditSetServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // UserConfig.BtypeAll selects the picker source: "rmbtype" when true, "rmjtype"
            // otherwise.
            Form.Btype.TypeName = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";

            if (AppUtilsClient.produceName == "A8") Form.Stype.Required = true;
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSave(object sender, EventArgs e)
        {
            // The sender is kept because the save callback runs later and needs this button's Tag
            // to choose how to confirm.
            Button btn = sender as Button;

            IHashObject obj = Form.SaveData(false, true);

            // The result is handled in the callback, so the confirmation and the clearing happen
            // only after Service.Save reports back.
            Service.Save(obj, re =>
                        {
                            // A Tag of "1" shows the alert tied to the form, and the entered
                            // values stay in place. Any other Tag shows a message box that clears
                            // the fields.
                            if (btn.Tag.ToString() == "1")
                            {
                                new ShowAlertMessage(0, "0", "品牌信用额度设置成功").doShowMessageDelegateOkCancel(0, Form, true, false);
                            }
                            else
                            {
                                MessageBox.Show("品牌信用额度设置成功！", delegate
                                {
                                    // Stype, Btype and Lanvato are each cleared in both Value and
                                    // Text, so the next entry starts blank. IsCredit and
                                    // OperateSign keep their current values.
                                    Form.Credit.Text = "";
                                    Form.Stype.Value = "";
                                    Form.Stype.Text = "";
                                    Form.Btype.Value = "";
                                    Form.Btype.Text = "";
                                    Form.Lanvato.Value = "";
                                    Form.Lanvato.Text = "";
                                });
                            }
                        });
        }
        /// <summary>
        /// 信用额度状态改变不可用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doChange(object sender, EventArgs e)
        {
            // The IsCredit value maps to control states. "1" enables both controls. "0" disables
            // OperateSign but keeps Credit enabled. "2" disables both. Any other value leaves the
            // states unchanged.
            if (Form.IsCredit.Value.ToString() == "1")
            {
                Form.OperateSign.IsEnabled = true;
                Form.Credit.IsEnabled = true;
            }
            else if (Form.IsCredit.Value.ToString() == "0")
            {
                Form.OperateSign.IsEnabled = false;
                Form.Credit.IsEnabled = true;
            }
            else if (Form.IsCredit.Value.ToString() == "2")
            {
                Form.OperateSign.IsEnabled = false;
                Form.Credit.IsEnabled = false;
            }
        }
        #region ructors...
        public BrandBtypeCreditSetAction(BrandBtypeCreditSetForm form) : base(form) { }
        public BrandBtypeCreditSetAction() { }
        #endregion
        protected override BrandBtypeCreditSetForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BrandBtypeCreditSetForm>("Base/BrandBtypeCreditSet.gaml");
        }
    }
}
