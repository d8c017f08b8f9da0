/*
 * Handles the confirm step of the UpLoadSTypeInput page. It collects the form data and, if
 * configured, saves the input as the default scheme. Then it either closes the dialog with OK or
 * passes the data on to a new UpLaodStypeAction.
 */
using System;
using Galbenia.Windows.Gaml;
using CarpaServer.Belvovel.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Belvovel
{
    public class UpLoadSTypeInputAction : ReportBasePager<UpLoadSTypeInputForm, UpLoadSTypeInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Both the shown text and the bound value are blanked, so the field starts empty after
            // the base initialisation.
            Form.StypeFullName.Text = "";
            Form.StypeFullName.Value = "";
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            var data1 = Form.SaveData(false);
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // A page parameter notre equal to 1 just closes the form with OK. Any other value
            // hands data1 and this form to doExecuteMdiClose together with a fresh
            // UpLaodStypeAction.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                var upAction = ObjFty.New<UpLaodStypeAction>();
                var event1 = new ActionFormEvent();
                event1.doExecuteMdiClose(upAction, data1, Form);
            }
        }



        public UpLoadSTypeInputAction(UpLoadSTypeInputForm form)
            : base(form)
        {

        }
        public UpLoadSTypeInputAction()
        {
        }

        protected override UpLoadSTypeInputForm CreateForm()
        {
            return GamlReader.LoadForm<UpLoadSTypeInputForm>("Belvovel/UpLoadSTypeInput.gaml");
        }
    }
}
