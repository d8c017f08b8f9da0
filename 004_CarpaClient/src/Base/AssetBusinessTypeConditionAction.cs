/*
 * Condition page for the asset business type list. doConfirm gathers the form's data, adds the
 * branch selector's shown text, and then takes one of two paths. When the page was opened with
 * notre 1 it closes with Ok so the caller reads the data. Otherwise it opens
 * AssetBusinessTypeListAction with that data and closes this form.
 */
using System;
using System.Windows.Controls;

using Carpa.Collections;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Attendance.Proxy;
using CarpaServer.Base.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Plug; 

namespace CarpaClient.Base {
    [CommonAttribute.ExtendMap()]
    public class AssetBusinessTypeConditionAction : CarpaClient.ReportBasePager<AssetBusinessTypeConditionForm, AssetBusinessTypeConditionServiceProxy> { 
        public override void Initialize() {
            base.Initialize();
        }  
        public void doConfirm(object sender, EventArgs e){
            // With saveinput on, the entered conditions are first stored as the default scheme.
            if (UserConfig.saveinput == true)
                schemeEvent.DefaultSchemeRegClick(true);
            IHashObject Form_Data = Form.SaveData();
            // The selector's shown text travels with the data under stypefullname.
            Form_Data["stypefullname"] = Form.Stype.Text;
            if ((int)PageParams.GetValue<Int32>("notre") == 1) {
                Form.DoOk();
            } else {
                ActionFormEvent ae = new ActionFormEvent();
                // The list page is opened with the condition data, and this form is passed so it
                // is closed.
                ae.doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(AssetBusinessTypeListAction)), Form_Data, Form); 
            }
        }

        public AssetBusinessTypeConditionAction(AssetBusinessTypeConditionForm form) : base(form) {
        }

        public AssetBusinessTypeConditionAction() {
        }

        protected override AssetBusinessTypeConditionForm CreateForm() {
            return GamlReader.LoadForm<AssetBusinessTypeConditionForm>("Base/AssetBusinessTypeCondition.gaml");
        }
   }
}
