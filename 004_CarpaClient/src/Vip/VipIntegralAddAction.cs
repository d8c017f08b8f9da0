/*
 * Adds points to one card. `Initialize` fills display fields from a record held in the form's
 * hidden field, and `doConfirm` first asks the service whether the card is no longer valid, then
 * saves. The card type id travels between the two methods in `edtCardNo.Tag`, so `Initialize` must
 * run before `doConfirm`.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vip.Proxy;

namespace CarpaClient.Vip
{
    public class VipIntegralAddAction : PageAction<VipIntegralAddForm, VipIntegralAddServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // The hidden value is expected to be an `IHashObject` carrying these keys; storing
            // `vctypeid` in the card box's `Tag` lets `doConfirm` read it back later.
            IHashObject data = Form.hideteVipinfo.Value as IHashObject;
            Form.edtCardNo.Text = data["cardno"].ToString();
            Form.edtCardNo.Tag = data["vctypeid"].ToString();
            Form.edtHolderName.Text = data["holdername"].ToString();
            Form.edtConsume.Text = data["allconsume"].ToString();
            Form.edtIntegralConsume.Text = data["ljxfjfje"].ToString();
            Form.edtIntegral.Text = data["undointegral"].ToString();


        }

        internal void doConfirm(object sender, EventArgs e)
        {
            var data = Form.SaveData();
            data["vctypeid"] = Form.edtCardNo.Tag.ToString();
            // The validity check is asynchronous. A true result shows the expired-card message and
            // saves nothing; `vctypeid` falls back to 0 if absent.
            Service.VIPCardUnUseful(data.GetValue<int>("vctypeid",0),(bl)=>
            {
                if (bl)
                {
                    MessageBox.Show("您所操作VIP卡已过期，无法添加积分");
                }
                else
                {
                    // The new points are parsed from the control's value text with
                    // `Convert.ToDecimal` and added to the saved form data.
                    decimal integral = Convert.ToDecimal(Form.edtNewIntegral.Value.ToString());
                    data["addintegral"] = integral;
                    Service.AutoDisableOwningForm = true;
                    Service.AddIntegral(data, re =>
                    {
                        // Only a result of 0 counts as success: it confirms and closes the form
                        // via `DoOk`. Other results show nothing here.
                        if(re==0)
                        {
                            MessageBox.Show("保存成功");
                            Form.DoOk();
                        }
                    });
                }
            });

        }

        public VipIntegralAddAction(VipIntegralAddForm form) : base(form)
        {
        }

        public VipIntegralAddAction()
        {
        }

        protected override VipIntegralAddForm CreateForm()
        {
            return GamlReader.LoadForm<VipIntegralAddForm>(@"Vip/VipIntegralAdd.gaml");
        }
    }
}
