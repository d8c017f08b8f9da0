/*
 * Runs a trial-balance page. Initialize turns the result label blue and enables the insert button
 * only when the label's text equals the balanced message; any other text turns it red and disables
 * the button. After the user confirms, doInsert sends the saved form's stypeid to the service's
 * okIniAccount. A reply whose first element converts to 0 shows a success message and closes the
 * form; otherwise the second element is shown.
 */
namespace CarpaClient.Service
{
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Service.Proxy;
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public class CalPeriodBalanceAction : PageAction<CalPeriodBalanceForm, CalPeriodBalanceServiceProxy>
    {
        public void doInsert(object sender, EventArgs e)
        {
            IHashObject data = base.Form.SaveData(false, true);
            MessageBoxConfirm.ConfirmOk("您确定要将数据转入余额表？", delegate {
                this.Service.okIniAccount(data["stypeid"].ToString(), delegate (IList r) {
                    // Convert.ToInt32 throws if r[0] is a non-numeric string.
                    if (Convert.ToInt32(r[0]) == 0)
                    {
                        string text = "转入数据成功！";
                        MessageBox.Show(text, delegate {
                            this.Form.Close();
                        });
                    }
                    else
                    {
                        MessageBox.Show(r[1].ToString());
                    }
                });
            });
        }

        public override void Initialize()
        {
            base.Initialize();
            // String.Equals is ordinal and case-sensitive, so even a near match counts as
            // unbalanced.
            if (base.Form.result.Text.Equals("试算结果平衡"))
            {
                base.Form.result.TextColor = "BLUE";
                base.Form.btnInsert.IsEnabled = true;
            }
            else
            {
                base.Form.result.TextColor = "RED";
                base.Form.btnInsert.IsEnabled = false;
            }
        }

        public CalPeriodBalanceAction()
        {
        }

        public CalPeriodBalanceAction(CalPeriodBalanceForm form) : base(form)
        {
        }

        protected override CalPeriodBalanceForm CreateForm()
        {
            return GamlReader.LoadForm<CalPeriodBalanceForm>("Service/CalPeriodBalance.gaml");
        }
    }
}
