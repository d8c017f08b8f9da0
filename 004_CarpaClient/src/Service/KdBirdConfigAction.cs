/*
 * Edits the two KdBird account settings. Initialize copies the current account number and key from
 * SysData into the form. doConfirm sends the edited values to the service and closes the form only
 * after the success message is dismissed.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using CarpaServer.Service;

namespace CarpaClient.Service
{
    public class KdBirdConfigAction : PageAction<KdBirdConfigForm, KdBirdConfigServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // These text boxes are filled from SysData each time the page opens, so they show the
            // values held by the client, not a fresh server read.
            Form.kdbirdaccountno.Text = SysData.kdbirdaccountno;
            Form.kdbirdaccountkey.Text = SysData.kdbirdaccountkey;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doConfirm(object sender, EventArgs e)
        {
            // SaveData collects the form fields into a hash object whose keys are what
            // saveKdBirdConfig receives.
            IHashObject data = Form.SaveData(false, true);

            // The message and Form.Close run only inside the success callback; if the save never
            // calls back, the form stays open with its edits.
            Service.saveKdBirdConfig(data, delegate { Galbenia.Windows.Common.MessageBox.Show("数据保存成功！", () => { Form.Close(); }); 
            });
           
        }

        public KdBirdConfigAction(KdBirdConfigForm form)
            : base(form)
        {
        }

        public KdBirdConfigAction()
        {
        }

        protected override KdBirdConfigForm CreateForm()
        {
            return GamlReader.LoadForm<KdBirdConfigForm>("Service/KdBirdConfig.gaml");
        }

    }
}
