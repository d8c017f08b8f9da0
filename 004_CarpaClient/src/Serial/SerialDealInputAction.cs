/*
 * Turns the serial deal filter form into string parameters and opens the serial deal result page
 * with them. Initialize shows or hides the S-type panel from SysData.IfSType. doConfirm first
 * saves the conditions as the default scheme when UserConfig.saveinput is set. It then reads the
 * form, converts dates and checkboxes to strings, and copies the values into a new
 * SerialDealAction's page parameters. Finally it runs that page as an MDI page and closes this
 * form.
 */
using System;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Serial.Proxy;
using Carpa.Collections;
using CarpaClient.Common;
using System.Windows.Controls;
using CarpaClient.Plug;


namespace CarpaClient.Serial
{

    public class SerialDealInputAction : ReportBasePager<SerialDealInputForm, SerialDealInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.StypePanel.IsVisible = SysData.IfSType;
        }
        public void doConfirm(object sender, EventArgs e)
        {
            //如果保存条件
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
        

            IHashObject data = this.Form.SaveData();
            data["startdate"] = DateUtils.DateToStr(data["startdate"]);
            data["enddate"] = DateUtils.DateToStr(data["enddate"]);
            // Production and valid dates are formatted only while their fields are visible; a
            // hidden field is sent as an empty string instead.
            data["producedate"] = (this.Form.producedate.IsVisible == true) ? DateUtils.DateToStr(data["producedate"]) : "";
            data["validdate"] = (this.Form.validdate.IsVisible == true) ? DateUtils.DateToStr(data["validdate"]) : "";
            data["itemid"] = data.GetValue<string>("itemid","");
            // The flag depends only on whether the key exists in the saved data, so any value,
            // even false, gives "1".
            data["ptypeinfo"] = data.ContainsKey("ptypeinfo") ? "1" : "0";
            data["cargoid"] = data.GetValue<string>("cargoid","");
            // The "ck" checkbox is sent under the "ntype" key. Convert.ToBoolean returns false for
            // null, so a missing value becomes "0".
            data["ntype"] = Convert.ToBoolean(data["ck"]) == true ? "1" : "0";
            data["qc"] = Convert.ToBoolean(data["qc"]) == true ? "1" : "0";
            data["state"] = "";

            PageAction action = ObjectFactory.Create<PageAction>(typeof(SerialDealAction));
            data.CopyTo(action.PageParams);
            action.ExecuteMDI();
            // This form is closed only after the result page has been started.
            this.Form.Close();

        }


        #region 业务逻辑

        public SerialDealInputAction(SerialDealInputForm form) : base(form) { }
        public SerialDealInputAction() { }

        protected override SerialDealInputForm CreateForm()
        {
            return GamlReader.LoadForm<SerialDealInputForm>("Serial/SerialDealInput.gaml");
        }
        #endregion
    }



}
