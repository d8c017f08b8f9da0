/*
 * Edits a POS bank rate record. On Ok it checks that a code and a name were entered, adds the flag
 * page parameter to the form data and sends it to the service, whose callback receives an integer
 * result. Codes -1, -2 and -3 show a specific message and move focus to the field to correct,
 * leaving the form open; any other code reports success and closes the form.
 */
using System;
using Carpa.Collections;
using CarpaServer.Pos.Proxy;
using Carpa.Net;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Pos
{    
    /// <summary>
/// 新增动作
/// </summary>
    public class POSBankRateSetAction : PageAction<POSBankRateSetForm, POSBankRateSetServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 保存数据前检验数据的正确性
        /// </summary>
        private void CheckDataBeforSave()
        {
            // Only emptiness is checked; text made of spaces alone passes string.IsNullOrEmpty.
            UIUtils.CheckError(string.IsNullOrEmpty(Form.usercode.Text), "编号不能为空");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.fullname.Text), "名称不能为空");
        }
        internal void doOk(object sender, EventArgs e)
        {
            CheckDataBeforSave();
            IHashObject dataToSave = Form.SaveData();
            // The flag is taken from PageParams rather than from the form and travels with the
            // record to the service.
            dataToSave["flag"] = PageParams.GetValue<string>("flag");
            Service.SaveData(dataToSave, errorcode =>
            {
                switch (errorcode)
                {
                    // A duplicate code: focus returns to the code field and the form stays open.
                    case -1:
                        MessageBox.Show("编号重复,请重新进行编号。");
                        Form.usercode.Focus();
                        break;
                    // Another enabled record already holds the retail-default setting for this
                    // bank item; focus goes to the code field and the form stays open.
                    case -2:
                        MessageBox.Show("该银行项目已被其他记录设置为“零售单默认”且状态为已启用，请重新设置后保存。");
                        Form.usercode.Focus();
                        break;
                    // An enabled record with the same rate and limit exists, so focus moves to the
                    // rate field.
                    case -3:
                        MessageBox.Show("该银行项目已经存在\"费率\"和\"限额\"相同的记录且状态为启用,请重新设置后保存。");
                        Form.payrate.Focus();
                        break;
                    // Any other code, including 0 or positive values, counts as success and closes
                    // the form through DoOk.
                    default:
                        MessageBox.Show("保存成功！");
                        Form.DoOk();
                        break;
                }
            });
        }

        public POSBankRateSetAction(POSBankRateSetForm form)
            : base(form)
        {
        }
            
        public POSBankRateSetAction()
        {
        }

        protected override POSBankRateSetForm CreateForm()
        {
            return GamlReader.LoadForm<POSBankRateSetForm>("Pos/POSBankRateSet.gaml");
        }

        /// <summary>
        /// Handles a save result code with the same messages and focus changes as the callback in
        /// doOk.
        /// </summary>
        private void fkt(int errorcode)
        {
            switch (errorcode)
            {
                case -1:
                    MessageBox.Show("编号重复,请重新进行编号。");
                    Form.usercode.Focus();
                    break;
                case -2:
                    MessageBox.Show("该银行项目已被其他记录设置为“零售单默认”且状态为已启用，请重新设置后保存。");
                    Form.usercode.Focus();
                    break;
                case -3:
                    MessageBox.Show("该银行项目已经存在\"费率\"和\"限额\"相同的记录且状态为启用,请重新设置后保存。");
                    Form.payrate.Focus();
                    break;
                default:
                    MessageBox.Show("保存成功！");
                    Form.DoOk();
                    break;
            }
        }
    }
}
