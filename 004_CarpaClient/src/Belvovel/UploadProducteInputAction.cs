/*
 * Backs an input page for upload query conditions. doConfirm saves the form and, if the user
 * config asks, stores it as the default scheme. It then either signals Ok for a caller that passed
 * notre equal to 1, or opens UploadProducteAction with the saved data and closes this page.
 * Onddstatus keeps the status box text matched to its selected index.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;

namespace CarpaClient.Belvovel
{
    public class UploadProducteInputAction : ReportBasePager<UploadProducteInputForm, CarpaServer.Belvovel.Proxy.UploadProducteInputServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doConfirm(object sender, EventArgs e)
        {
        	IHashObject data = base.Form.SaveData(false, true);

            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);

            // With notre equal to 1 the caller collects the values itself, so no new page is
            // opened.
            if (base.PageParams.GetValue<int>("notre") == 1)
            {
                base.Form.DoOk();
                return;
            }

            ActionFormEvent formEvent = new ActionFormEvent();
            formEvent.doExecuteMdiClose(
                ObjFty.New<UploadProducteAction>(), data, base.Form);

        }

        internal void Onddstatus(object sender, EventArgs e)
        {
            // Indexes 0, 1 and 2 map to the three status labels.
            switch (base.Form.status.SelectedIndex)
            {
                case 0:
                    base.Form.status.Text = "全 部";
                    break;
                case 1:
                    base.Form.status.Text = "已上传";
                    break;
                case 2:
                    base.Form.status.Text = "未上传";
                    break;
                // Any other index is reset to 0 with its label, so the box never stays on an entry
                // without text.
                default:
                    base.Form.status.Text = "全 部";
                    base.Form.status.SelectedIndex = 0;
                    break;
            }
        }

        public UploadProducteInputAction(UploadProducteInputForm form) : base(form)
        {
        }

        public UploadProducteInputAction()
        {
        }

        protected override UploadProducteInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<UploadProducteInputForm>("Belvovel/UploadProducteInput.gaml");
        }
    }	

}
