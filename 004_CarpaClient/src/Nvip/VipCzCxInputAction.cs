/*
 * Collects query criteria and launches the result page. Two selector pairs fill the bill-data and
 * card-type fields. On confirm, the form data is packed, its dates are formatted, and
 * VipCzCxAction opens as an MDI page with those values as its parameters before this input page
 * closes.
 */
using System;
using System.Collections.Generic;

using Carpa;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaServer;
using CarpaClient.Plug;
using CarpaServer.Nvip.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Nvip
{
    public class VipCzCxInputAction : PageAction<VipCzCxInputForm, VipCzCxInputServiceProxy>
    {
        #region 控件联动或初始化
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region 通用代码选择器联动
        public void doBillDataSelectorInit(object sender, EventArgs e)
        {
            // Generic bill-data selector setup is delegated to
            // SearchMoreBillDataSelectorInitTraveler, with the arguments "3", "" and "".
            new SearchMoreBillDataSelectorInitTraveler("3", "", "").doBillDataSelectorInit(sender, e);
        }

        public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillDataSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }


        #region 会员卡
        public void doBillDataSelectorInitV(object sender, EventArgs e)
        {
            // Typed text filters the card-type list only when Enter was pressed after an edit.
            // Otherwise filterstr is empty, so typing without Enter and then opening the selector
            // sends no filter.
            string filterText = "";
            SelectorEdit selectorEdit = (SelectorEdit)sender;
            if (selectorEdit.IsEnterPressed && selectorEdit.IsTextChanged)
                filterText = selectorEdit.Text;
            selectorEdit.SelectorPageParams["filterstr"] = filterText;
          
            selectorEdit.SelectorPage = "~/Nvip/VipCzKh.gaml";
                
        }

        public void doBillDataSelectorSelectedV(object sender, SelectorSelectedEventArgs e)
        {
            IHashObject CS = e.Form.SaveData();
            SelectorEdit selEdit = (SelectorEdit)sender;
            // The chosen row's fullname goes to both the bound display field and the visible text,
            // while its typeid becomes the editor's value.
            selEdit.Form.DataController.SetValue(selEdit.DisplayField, CS["fullname"].ToString());
            selEdit.Text = CS["fullname"].ToString();
            selEdit.Value = CS["typeid"].ToString();
        }


        #endregion

        #endregion
        /// <summary>
        /// 点击后转入充值返现查询页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            // Both dates are converted to text with DateUtils.DateToStr before the copy, so the
            // result page receives string dates.
            data["startdate"] = DateUtils.DateToStr(data["startdate"]);
            data["enddate"] = DateUtils.DateToStr(data["enddate"]);
            data["vktypeid"] = this.Form.vktypeFullName.Text;//传过去的参数中加上会员卡型的中文名称

            
            PageAction addAction = ObjectFactory.Create<PageAction>(typeof(VipCzCxAction));
            data.CopyTo(addAction.PageParams);

            addAction.ExecuteMDI();
            // Closing comes after ExecuteMDI, so the result page already has its parameters when
            // this form goes away.
            this.Form.Close();
        }

        #region Constructors
        public VipCzCxInputAction(VipCzCxInputForm form)
            : base(form)
        { 
        }

        public VipCzCxInputAction()
        {
        }
        #endregion
        protected override VipCzCxInputForm CreateForm()
        {
            return GamlReader.LoadForm<VipCzCxInputForm>("Nvip/VipCzCxInput.gaml");
        }
    }
}
