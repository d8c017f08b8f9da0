/*
 * Handles the query-condition dialog for opening-balance bills. It fills a bill-type selector and
 * keeps related fields consistent with the chosen bill type and the show-empty option. On confirm
 * it either just closes or opens BeginningBillQueryAction with the entered conditions. The value
 * "-1" and the all-types label serve as the "no specific type" selection.
 */
using CarpaClient;
#region Using Directives

using System;

using SelneFen;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using Galbenia.Common;
using CarpaClient.Plug;
using SelneFen.Base;
using System.Windows.Controls;
using System.Windows.Browser;
using Carpa.Collections;
using CarpaClient.Base;

#endregion Using Directives

namespace SelneFen.Base
{
	public class BeginningBillQueryConditionAction : ReportBasePager<BeginningBillQueryConditionForm, CarpaServer.Base.Proxy.BeginningBillQueryConditionServiceProxy>
    {
		public override void Initialize()
		{
			// !!!重要，必须首先调用基类函数
			base.Initialize();
		}
        /// <summary>
        /// 确定
        /// </summary>		
        public void doConfirm(object sender, EventArgs e)
        {
            // When input saving is on, the current conditions are stored as the default scheme
            // before the dialog closes.
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            // With notre = 1 the dialog only closes, leaving the conditions on the form. Otherwise
            // a clone of the conditions becomes the PageParams of a new BeginningBillQueryAction,
            // which is opened as an MDI page.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                IHashObject data = Form.SaveData().Clone() as IHashObject;
                PageAction actionControll = ObjectFactory.Create<PageAction>(typeof(BeginningBillQueryAction));
                actionControll.PageParams = data;
                actionControll.ExecuteMDI();
                Form.DoOk();
            }
        }
        /// <summary>
        /// Runs before the bill-type selector opens and passes the current list selection to
        /// VchBillConfig.gaml as selector parameters.
        /// </summary>
        public void doBillSelect(object sender, EventArgs e)
        {
            IHashObject hoParam = Form.SaveData().Clone() as IHashObject;
            string billType = hoParam.GetValue<string>("Beginbilltype");
            string fxOrNet = hoParam.GetValue<string>("fxOrNet");
            
            SelectorEdit selectorEdit = sender as SelectorEdit;
            string pn = AppUtilsClient.produceName;
            string qp = AppUtilsClient.QPVer; 
            // Removes the "-1" sentinel, so a list left on all types sends "" rather than "-1".
            // Example: "-1" becomes "".
            selectorEdit.SelectorPageParams["billType"] = Form.BillTypeListType.Value.ToString().Replace("-1", "").Trim();
            // Likewise, the all-types label is stripped to an empty string.
            selectorEdit.SelectorPageParams["billName"] = Form.BillTypeListName.Value.ToString().Replace("所有单据类型", "").Trim();
            selectorEdit.SelectorPageParams["selectBillType"] = billType;
            selectorEdit.SelectorPage = "~/Vch/VchBillConfig.gaml";

        }
        /// <summary>
        /// Copies the chosen record's fullname into both the bound display field and the editor
        /// text, and its typeid into the selector value.
        /// </summary>
        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            IHashObject selectedData = e.Form.SaveData();
            SelectorEdit selectorEdit = sender as SelectorEdit;
            selectorEdit.Form.DataController.SetValue(selectorEdit.DisplayField, selectedData["fullname"].ToString());
            selectorEdit.Text = selectedData["fullname"].ToString();
            selectorEdit.Value = selectedData["typeid"].ToString();

            //如果是选择需付款单据或需付款结算单就清空内外科的选项值
            if (selectedData["typeid"].ToString().Trim()=="421" || selectedData["typeid"].ToString().Trim()=="422" || selectedData["typeid"].ToString().Trim()=="421,422")
            {
                Form.dealbtypeFullName.Text = "";
                Form.dealbtypeFullName.IsReadOnly = true;

                Form.btypeFullName.Text = "";
                Form.btypeFullName.IsReadOnly = true;
            }
            else
            {
                Form.dealbtypeFullName.IsReadOnly = false;
                Form.btypeFullName.IsReadOnly = false;
            }
           
        }

        /// <summary>
        /// Cancels the default Enter handling and lets the user type into the selector directly.
        /// </summary>
        public void doEnterPress(object sender, EnterPressEventArgs e)
        {
            e.Cancel = true;
            SelectorEdit selectorEdit = sender as SelectorEdit;
            selectorEdit.AllowHandInput = true;
        }
        #region 单据类型的赋值操作
        /// <summary>
        /// Starts the bill type on the "-1" sentinel with the all-types label, both in the bound
        /// data and on the control.
        /// </summary>
        public void doFormLoaded(object sender, EventArgs e)
        {
            this.Form.DataController.SetValue(Form.billTypeName.DataField, "-1");
            this.Form.DataController.SetValue(Form.billTypeName.DisplayField, "所有单据类型");
            this.Form.billTypeName.Value = "-1";
        }
        #endregion
        /// <summary>
        /// With show-empty checked, the dtypeFullName and etypeFullName filters are disabled and
        /// cleared. Unchecking it enables them again but leaves them empty.
        /// </summary>
        internal void showemptyChange(object sender, EventArgs e)
        {
            Form.dtypeFullName.IsEnabled = !(bool)Form.showempty.Value;
            Form.etypeFullName.IsEnabled = !(bool)Form.showempty.Value;
            if ((bool)Form.showempty.Value)
            {
                Form.dtypeFullName.Value = "";
                Form.etypeFullName.Value = "";
            }
        }

        public BeginningBillQueryConditionAction(BeginningBillQueryConditionForm form)
            : base(form)
        {
        }

        public BeginningBillQueryConditionAction()
        {
        }

        protected override BeginningBillQueryConditionForm CreateForm()
        {
            return GamlReader.LoadForm<BeginningBillQueryConditionForm>("Base/BeginningBillQueryCondition.gaml");
        }

    }
}
