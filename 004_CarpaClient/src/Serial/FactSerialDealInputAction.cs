/*
 * Collects the serial-number receive/dispatch query criteria from the input form and opens the
 * FactSerialDealAction report with them as page parameters. Initialize shows or hides the stype
 * panel according to SysData.IfSType. When confirmed, doConfirm may save the input as the default
 * scheme, turns dates and check boxes into strings and launches the report. CreateForm supplies
 * the layout from its gaml file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Serial.Proxy;
using Galbenia.Common;
using Carpa.Collections;
using System.Data;
using CarpaClient.Plug;

namespace CarpaClient.Serial
{
    /// <summary>
    /// 收发序列号查询录入
    /// </summary>
    public class FactSerialDealInputAction : ReportBasePager<FactSerialDealInputForm, FactSerialDealInputServiceProxy>
    {
        #region Initialize

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.StypePanel.IsVisible = SysData.IfSType;
        }

        #endregion



        #region 确认


        internal void doConfirm(object sender, EventArgs e)
        {
            //保存方案
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            // The form's field values come back as one hash, which is edited in place and then
            // becomes the report's parameters.
            IHashObject data = Form.SaveData();
            //日期
            data["startdate"] = DateUtils.DateToStr(data["startdate"]);
            data["enddate"] = DateUtils.DateToStr(data["enddate"]);
            // A date picker that is hidden sends an empty string instead of whatever value it
            // still holds.
            data["producedate"] = Form.producedate.IsVisible ? DateUtils.DateToStr(data["producedate"]) : "";
            data["validdate"] = Form.validdate.IsVisible ? DateUtils.DateToStr(data["validdate"]) : "";
            //参数转换
            data["itemid"] = data.GetValue<string>("itemid", "");
            // Any saved value of ptypeinfo, true or false, gives "1"; only an absent key gives
            // "0".
            data["ptypeinfo"] = data.ContainsKey("ptypeinfo")?"1":"0";
            data["cargoid"] = data.GetValue<string>("cargoid", "");
            // Convert.ToBoolean of a null object is false, so a missing ck value yields "0".
            data["ntype"] = (Convert.ToBoolean(data["ck"])) ? "1" : "0"; // 1代表收货查询,0代表发货查询
            data["qc"] = (Convert.ToBoolean(data["qc"])) ? "1" : "0";

            data["state"] = "";

            // Parameters are copied before ExecuteMDI so the report has them when it runs; the
            // input form is closed only after the report has been launched.
            var action = ObjectFactory.Create<PageAction>(typeof(FactSerialDealAction));
            data.CopyTo(action.PageParams);
            action.ExecuteMDI();
            Form.Close();
        }
        #endregion
        #region Constructor

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form">窗体</param>
        public FactSerialDealInputAction(FactSerialDealInputForm form) : base(form) { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FactSerialDealInputAction() { }

        #endregion

        #region CreateForm

        /// <summary>
        /// CreateForm
        /// </summary>
        /// <returns></returns>
        protected override FactSerialDealInputForm CreateForm()
        {
            return GamlReader.LoadForm<FactSerialDealInputForm>("Serial/FactSerialDealInput.gaml");
        }

        #endregion
    }
}
