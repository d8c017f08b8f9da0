/*
 * Settings page for instant-message options. doSave reads the form, copies the two options into
 * static MainAction fields, then sends the data to the service asynchronously. On success it shows
 * a confirmation and closes the form.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.IM.Proxy;
using CarpaClient.IM;
using System.Windows.Controls;
using System.Windows;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Carpa.Net;

namespace CarpaClient.IM
{
    public class IMSettingAction : PageAction<IMSettingForm, IMSettingServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
           
        }
        public void doSave(object sender,EventArgs e)
        {
            IHashObject data = Form.SaveData();
            // The static fields change before the service answers, so the new behaviour applies in
            // this session even if the save returns false.
            MainAction.Autowindow = data.GetValue<bool>("autowindow");
            MainAction.playmsg = data.GetValue<bool>("playmsg");
            Service.Save(data, delegate(bool result)
            {
                // A false result shows nothing and leaves the form open.
                if (result)
                {
                    Galbenia.Windows.Common.MessageBox.Show("设置保存成功！");
                    Form.DoOk();
                }
            });
        }
        public IMSettingAction(IMSettingForm form) : base(form) { }
        public IMSettingAction() { }
        protected override IMSettingForm CreateForm()
        {
            return GamlReader.LoadForm<IMSettingForm>("IM/IMSetting.gaml");
        }
    }
}
