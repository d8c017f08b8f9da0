/*
 * Backs a confirmation dialog whose confirm handler closes it through DoOk only when the page was
 * opened with notre equal to 1.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Common;
using Galbenia.Serialization;
using Carpa.Collections;

using CarpaClient.Plug;
using CarpaClient;

using Proxy= CarpaServer.Test.Proxy;
namespace CarpaClient.Test
{
    public class IsBackupMsgBoxAction : PageAction<IsBackupMsgBoxForm, Proxy.IsBackupMsgBoxServiceProxy>
    {       
        public override void Initialize()
        {
           base.Initialize();
        }
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject criteria = Form.SaveData(false, true);
            
                // With any other notre value the click leaves the dialog open, and the collected
                // form data is not passed on from here.
                if (this.PageParams.GetValue<int>("notre") == 1)
                {
                    Form.DoOk();
                }
        }
        public IsBackupMsgBoxAction(IsBackupMsgBoxForm form) : base(form) { }
        public IsBackupMsgBoxAction() { }
        protected override IsBackupMsgBoxForm CreateForm()
        {
            return GamlReader.LoadForm<IsBackupMsgBoxForm>("Test/IsBackupMsgBox.gaml");
        }
    }
}
