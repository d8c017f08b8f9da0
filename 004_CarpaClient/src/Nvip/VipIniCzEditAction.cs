/*
 * Checks the opening stored-value amount before sending the form data to the service. exo receives
 * the reply, shows its message and closes the dialog with OK only when code is 0.
 */
using System;

namespace CarpaClient.Nvip {
    public class VipIniCzEditAction : Galbenia.Windows.Controls.PageAction<VipIniCzEditForm, CarpaServer.Nvip.Proxy.VipIniCzEditServiceProxy> {
        public override void Initialize() {
            base.Initialize();


        }
        internal void doConfirm(object sender, EventArgs e)
        {
           
            Carpa.Collections.IHashObject data = this.Form.SaveData(false, true);
            // A missing, empty or negative amount is rejected. The next check rejects
            // 10,000,000,000 and above, so accepted values run from 0 to just below that.
            if ((data.GetValue<String>("qcczmoney", "") ?? "") == "" || data.GetValue<decimal>("qcczmoney", 0) < 0)
            {
                Galbenia.Windows.Common.MessageBox.Show("期初储值金额不能为空或是负数！");
            }
            else if(data.GetValue<decimal>("qcczmoney", 0) >= 10000000000)
            {
                Galbenia.Windows.Common.MessageBox.Show("期初储值金额录入值超过最大值！");
            }
            else
            {
                
                // The update runs through the service, and exo handles the reply.
                Service.updatenVipCardSignStype(data, exo);
            }
            
        }

        public VipIniCzEditAction(VipIniCzEditForm form) : base(form) { }

        public VipIniCzEditAction() : base() {

        }


        protected override VipIniCzEditForm CreateForm() {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<VipIniCzEditForm>("Nvip/VipIniCzEdit.gaml");

        }
        private void exo (Carpa.Collections.IHashObject result)
        {
           
            Galbenia.Windows.Common.MessageBox.Show(result.GetValue<String>("msg", ""));
            // A missing code counts as -1, so the dialog stays open.
            if (result.GetValue<int>("code", -1) == 0)
            {
                this.Form.DoOk();
            }

        }
    }
}
