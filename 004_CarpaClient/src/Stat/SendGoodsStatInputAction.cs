/*
 * Criteria page for the sent-goods statistic. Initialize sets inputtype, defaults the dates to the
 * first of the month through the current date, and shows the stype field only when stypes are
 * enabled. On load, the statway page param selects a statistic mode, and onWayChange then switches
 * which type lists the customer and product selectors browse. doConfirm either just closes, when a
 * caller opened it with notre = 1, or opens the list report in an MDI window with the form data
 * and then closes. The bill selector is configured each time just before it opens.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Stat.Proxy;
using Carpa.Collections;

using CarpaClient.Plug;
namespace CarpaClient.Stat
{
    public class SendGoodsStatInputAction : ReportBasePager<SendGoodsStatInputForm, SendGoodsStatInputServiceProxy>
    {
        #region  构造函数
        public SendGoodsStatInputAction(SendGoodsStatInputForm form)
            : base(form)
        {

        }
        public SendGoodsStatInputAction()
        {
        }
        #endregion

        #region 创建窗体
        protected override SendGoodsStatInputForm CreateForm()
        {
            return GamlReader.LoadForm<SendGoodsStatInputForm>("Stat/SendGoodsStatInput.gaml");
        }
        #endregion

        #region 窗体初始事件
        public override void Initialize()
        {
            // inputtype is assigned before base.Initialize runs, so the base setup sees "P0".
            inputtype = "P0";
            base.Initialize();
            this.Form.tstartData.Text =SysData.MothFirstDay;
            this.Form.tendData.Text =SysData.CruDate;
            // The stype field is visible only when SysData.IfSType is set.
            this.Form.Hstype.IsVisible = SysData.IfSType;
        }

        #endregion
#region 单据方案
        #region 确认按钮
        public void doConfirm(object sender, EventArgs e)
        {
            // When the user config asks for it, the entered criteria are saved as the default
            // scheme before leaving.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // notre 1 means a list page opened this form modally and will handle Ok itself, as
            // BtypeBuyBackListAction.doInput does. No new list is opened in that case.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                // The form's saved data becomes the new list page's PageParams unchanged.
                IHashObject args = this.Form.SaveData();
                PageAction action = ObjectFactory.Create<PageAction>(typeof(SendGoodsStatListAction));
                action.PageParams = args;
                action.ExecuteMDI();
                this.Form.DoOk();
            }
        } 
                #endregion

        #region 单据选择
        public void doBillSelect(object sender, EventArgs e)
        {
            string billValue = string.Empty;
            string billName = string.Empty;
            IHashObject param = this.Form.SaveData();

            // The bill types already chosen are passed along so that the selector can show them as
            // selected.
            string selectBillType = param.GetValue <string>("billType");
            SelectorEdit selector = (SelectorEdit)sender;
            // The selectable bill types are a fixed pair of codes with matching display names, in
            // the same order.
            billValue = "402,403";
            billName = "发出商品出库单,发出商品退货单";
            selector.SelectorPageParams["billType"] = billValue;
            selector.SelectorPageParams["billName"] = billName;
            selector.SelectorPageParams["selectBillType"] = selectBillType;
            // Setting the selector's page and params here, inside the handler, configures it
            // before the selection page is shown.
            selector.SelectorPage = "~/Common/BillConfig.gaml";
        }

        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }
        #endregion
#endregion
        #region 统计方式默认选中事件
        public void doformLoaded(object sender, EventArgs e)
        {
            IHashObject pageParam = this.PageParams;
            // "byp" selects index 0 and "byb" selects index 1. Any other value leaves the
            // control's current selection as it is.
            if (pageParam.GetValue<string>("statway") == "byp")
            {
                this.Form.statway.SelectedIndex = 0;
            }
            else if (pageParam.GetValue<string>("statway") == "byb")
            {
                this.Form.statway.SelectedIndex = 1;
            }
            // Called directly with null arguments so that the selector type names match the
            // initial mode.
            onWayChange(null, null);
        } 
        #endregion
        #region 统计方式更改事件
        public void onWayChange(object sender, EventArgs e)
        {
            // Each mode points both selectors at a different type list. For example, "byb" gives
            // the customer selector rsbtype and the product selector mfavptype. Values other than
            // "byb" or "byp" change nothing.
            if (this.Form.statway.Value.ToString() == "byb")
            {
                this.Form.dealbtype.TypeName = "rsbtype";
                this.Form.ptype.TypeName = "mfavptype";
            }
            if (this.Form.statway.Value.ToString() == "byp")
            {
                this.Form.dealbtype.TypeName = "rmbtype";
                this.Form.ptype.TypeName = "sfavptype";
            }
        }
        #endregion

        /// <summary>
        /// Clears the customer field in "byb" mode or the product field in "byp" mode, so that a
        /// value picked from the other list does not carry over.
        /// </summary>
        internal void OnStatWayChange(object sender, EventArgs e)
        {
            if (this.Form.statway.Value.ToString() == "byb")
            {
                this.Form.dealbtype.Value = "";
                this.Form.dealbtype.Text = "";
            }
            if (this.Form.statway.Value.ToString() == "byp")
            {
                this.Form.ptype.Value = "";
                this.Form.ptype.Text = "";
            }
        }
    }
}
