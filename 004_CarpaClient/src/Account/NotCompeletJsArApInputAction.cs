/*
 * Gathers query conditions for a receipt or payment report and opens NotCompeletJsArApAction with
 * them. When the caller passed notre 1, the page only confirms itself instead. Initialize fills in
 * the default dates, the stype panel and the currency before any confirm.
 */
using System;
using System.Data;
using System.IO;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Account.Proxy;
using System.Windows.Controls;
using System.Windows;
namespace CarpaClient.Account
{
    public class NotCompeletJsArApInputAction : 
        ReportBasePager<NotCompeletJsArApInputForm, NotCompeletJsArApInputServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            InitQueryConditions();
        }
        /// <summary>
        /// Dates default to the first day of the month through the current date. The stype panel
        /// shows only when SysData.IfSType is set, and the first currency entry is selected.
        /// </summary>
        private void InitQueryConditions()
        {
            this.Form.startdate.Value = SysData.MothFirstDay;
            this.Form.enddate.Value = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
            this.Form.accurrency.SelectedIndex = 0;
        }
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject inputDatas = Form.SaveData();
            inputDatas["billtype"] =Convert.ToInt32(Form.sk.IsChecked ? 4 : 66);//4 收款;66 付款

            inputDatas["cfullname"] = this.Form.accurrency.Text;

            // Without foreign currency, the currency id is forced to "0" whatever the selector
            // holds, while cfullname still takes the selector's text.
            if (!SysData.IsForeignCurrency)
            {
                inputDatas["cid"] = "0";//本位币

            }
            if (UserConfig.saveinput)
            {
                this.schemeEvent.DefaultSchemeRegClick(true);    
            }
            // With notre 1 the gathered data is not used here: the form only confirms, after the
            // scheme registration above has already run.
            if (this.PageParams.GetValue<int>("notre", 0) == 1)
            {
                Form.DoOk();
                return;
            }
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(NotCompeletJsArApAction)), inputDatas, Form);
        }

        #region Create

        public NotCompeletJsArApInputAction(NotCompeletJsArApInputForm form) : base(form)
        {
        }

        public NotCompeletJsArApInputAction()
            : base()
        {

        }

        protected override NotCompeletJsArApInputForm CreateForm()
        {
            return GamlReader.LoadForm<NotCompeletJsArApInputForm>("Account/NotCompeletJsArApInput.gaml");
        }
        #endregion
    }
}
