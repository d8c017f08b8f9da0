/*
 * Runs the input form for a purchase statistics query. Initialize stores the inputType page
 * parameter, then sets the visibility of the stype panel, the ptypeproperty field and the SM
 * control from SysData flags and the input type. doBillSelect fills the bill selector with the
 * purchase bill codes and names on offer. doConfirm adjusts a few flags in the saved form data and
 * then either ends the form with DoOk or hands the data to StatTypeBuyListBaseAction through
 * doExecuteMdiClose.
 */
using CarpaClient;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Plug;

using Galbenia.Common;
using CarpaServer.Stat.Proxy;

using Galbenia;
using CarpaClient.Stat;


namespace SelneFen.Stat
{
    public class QueryTypeBuyInputAction : ReportBasePager<QueryTypeBuyInputForm, QueryTypeBuyInputServiceProxy>
    {       
        public override void Initialize()
        {
            inputtype = base.PageParams.GetValue<string>("inputType", string.Empty);
            base.Initialize();
            this.Form.stypePanel.IsVisible = SysData.IfSType;
            // ptypeproperty is switched on only for inputType G; for other types it keeps the
            // visibility the form gives it.
            if (base.PageParams.GetValue<string>("inputType") == "G")
                this.Form.ptypeproperty.IsVisible = true;
            this.Form.SM.IsVisible = SysData.IsInvoice;
        }
        
        #region 确认(其他功能)

        public void doConfirm(object sender, EventArgs e)
        {

            IHashObject param = this.Form.SaveData();

            // typeidIndex is cleared and chkPf becomes "1" or "0" from its boolean value. chkDx
            // and chkPt are always "0", whatever the form held.
            param["typeidIndex"] = "";
            param["chkPf"]=ValueIsTrue(param,"chkPf")?"1":"0";
            param["chkDx"] = "0";
            param["chkPt"] = "0";
            param["ptypeproperty"] = this.Form.ptypeproperty.Value;
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            // A notre page parameter of 1 ends the form with DoOk; any other value passes param to
            // StatTypeBuyListBaseAction.
            if (PageParams.GetValue<int>("notre") == 1) //窗体关闭
            {
                this.Form.DoOk();
            }
            else //表格返回
            {
                ActionFormEvent actionform = new ActionFormEvent();
                actionform.doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(StatTypeBuyListBaseAction)), param, this.Form);
            }
            
        }

        /// <summary>
        /// Returns false when the key is missing or its value cannot be cast to bool; a failed
        /// cast, a null value included, is caught and also yields false.
        /// </summary>
        private bool ValueIsTrue(IHashObject obj, string key)
        {
            bool bool_return = false;
            if (obj.ContainsKey(key))
            {
                try
                {
                    bool_return = (bool)obj[key];
                }
                catch
                {
                    bool_return = false;
                }
            }
            return bool_return;
        }
        #endregion

        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        #region 单据 选择前（其他）
        public void doBillSelect(object sender, EventArgs e)
        {
            

            string index = string.Empty;
            string name = string.Empty;

            IHashObject head = this.Form.SaveData();
            string billType = head.GetValue<string>("billType");

            SelectorEdit selector = (SelectorEdit)sender;

            string pn = AppUtilsClient.produceName;
            string qpVer = AppUtilsClient.QPVer;
            // index and name are parallel comma lists: the four base codes match the four names in
            // order. The invoice branch appends three codes and three names, so the positions stay
            // aligned.
            index = "34,6,161,145";
            name = "采购入库单,采购退货单,采购换货单,受托代销结算单";
            if (SysData.IsInvoice)
            {
                index += ",400,401,404";
                name += ",暂估入库单,暂估退货单,采购暂估开票";   
            }

            selector.SelectorPageParams["billType"] = index;
            selector.SelectorPageParams["billName"] = name;
            // selectBillType passes the form's current billType value on to the selector page.
            selector.SelectorPageParams["selectBillType"] = billType;
            selector.SelectorPage = "~/Common/BillConfig.gaml";
        }
        #endregion


        public QueryTypeBuyInputAction(QueryTypeBuyInputForm form)
            : base(form)
        {
        }

        public QueryTypeBuyInputAction()
            : base()
        {
        }

        protected override QueryTypeBuyInputForm CreateForm()
        {
            return GamlReader.LoadForm<QueryTypeBuyInputForm>("Stat/QueryTypeBuyInput.gaml");
        }
    }
}
