/*
 * Runs the search form for sales promotions: it gathers the query fields, checks that each date
 * range is given in full, normalises some values, and then opens the promotion list page in an MDI
 * window. doConfirm calls Check before DoParams, so bad ranges stop the search before any
 * parameter is rewritten. The state checkboxes control whether the panel of three sub-state
 * options is enabled, and they keep those options in step. The dropdown change handler hands the
 * promotion style controls to PromoStyleLists.Refresh.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using System.Windows;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.Vch
{
    public class SelectSalesPromotionAction : ReportBasePager<SelectSalesPromotionForm, SelectSalesPromotionServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            // The panel starts disabled and both states start checked; the doCheckChange call at
            // the end then enables the panel and checks all three sub-states, because State2 is
            // already checked by then.
            this.Form.zstatepanel.IsEnabled = false;
            Form.State1.IsChecked = true;
            Form.State2.IsChecked = true;
            this.doCheckChange(Form.State2, null);
        }

        public void doConfirm(object sender, EventArgs e)
        {
            //1. 提取参数debug:2009年2月27日20:1:06
            IHashObject queryParams = Form.SaveData(false, true);

            //2.验证数据debug:2009年2月27日20:1:09
            this.Check(queryParams);

            //3.处理参数debug:2009年2月27日20:1:13
            this.DoParams(queryParams);

            //4.编辑控件方案保存debug:2009年2月27日20:1:16
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);

            //5.调用调用汇总查询debug:2009年2月27日20:1:25
            queryParams.CopyTo(PageParams);
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ShowSalesPromotionAction));
            queryParams.CopyTo(action.PageParams);
            action.ExecuteMDI();
            Form.Close();
        }

        /// <summary>
        /// Codes 0–2 for the kind of condition a promotion uses, as given by the member comments.
        /// </summary>
        enum PromoStylePtype
        {
            BuyTotal = 0, //买满金额

            BuyPtype = 1, //买够商品

            BuyIndate = 2, //近效期商品促销
        }

        /// <summary>
        /// Codes 0–4 for the kind of benefit a promotion gives, as given by the member comments.
        /// </summary>
        enum PromoStyleDiscount
        {
            ReduceMoney = 0,//减免金额

            PointCoupons = 1,//赠送积分劵
            Gift = 2,//送赠品

            Discount = 3,//折扣
            BargainPrice = 4,//特价
                   
        }

        /// <summary>
        /// 处理参数
        /// </summary>
        /// <returns></returns>
        private IHashObject DoParams(IHashObject queryParams)
        {
            string vipcard = "";//会员卡

            // Each non-empty key is written back with the string read through GetValue; empty keys
            // are left as they are.
            if (queryParams.GetValue<string>("stypeid", "") != "" && queryParams.GetValue<string>("stypeid", "") != null)
            {
                queryParams["stypeid"] = queryParams.GetValue<string>("stypeid", "");

                //分支机构不可见时就不赋值(为方便新装系统没有录入分支机构登陆系统看查询条件是否正常，需要增加此判断)
                if (!Form.Subsite.IsVisible)
                    queryParams["stypeid"] = "";
            }

            if (queryParams.GetValue<string>("ktypeid", "") != "" && queryParams.GetValue<string>("ktypeid", "") != null)
            {
                queryParams["ktypeid"] = queryParams.GetValue<string>("ktypeid", "");
            }

            if (queryParams.GetValue<string>("salesman", "") != "" && queryParams.GetValue<string>("salesman", "") != null)
            {
                queryParams["salesman"] = queryParams.GetValue<string>("salesman", "");
            }

            if (queryParams.GetValue<string>("vipcard", "") != "" && queryParams.GetValue<string>("vipcard", "") != null)
            {
                string zschemesidtext = "";
                // Turns a comma-separated card list into a list of quoted values, with each single
                // quote doubled and empty entries dropped. For example, a,b becomes 'a','b' and
                // o'x becomes 'o''x'.
                string[] vipcards = queryParams.GetValue<string>("vipcard", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < vipcards.Length; i++)
                {
                    zschemesidtext = vipcards[i].Replace("'", "''");
                    vipcard = vipcard + "'" + zschemesidtext + "',";
                }
                // Removes the trailing comma added after the last card.
                vipcard = vipcard.Remove(vipcard.Length - 1);
                queryParams["vipcard"] = vipcard;
            }

            if (queryParams.GetValue<string>("ptypeid", "") != "" && queryParams.GetValue<string>("ptypeid", "") != null)
            {
                queryParams["ptypeid"] = queryParams.GetValue<string>("ptypeid", "");
            }

            if (queryParams.GetValue<string>("checke", "") != "" && queryParams.GetValue<string>("checke", "") != null)
            {
                queryParams["checke"] = queryParams.GetValue<string>("checke", "");
            }

            if (queryParams.GetValue<string>("checker", "") != "" && queryParams.GetValue<string>("checker", "") != null)
            {
                queryParams["checker"] = queryParams.GetValue<string>("checker", "");
            }

            if (queryParams.GetValue<string>("deletedr", "") != "" && queryParams.GetValue<string>("deletedr", "") != null)
            {
                queryParams["deletedr"] = queryParams.GetValue<string>("deletedr", "");
            }

            return queryParams;
        }

        /// <summary>
        /// 数据验证
        /// </summary>
        private void Check(IHashObject queryParams)
        {
            // Each start and end date pair must be both filled or both empty. For example, a start
            // date with no end date raises the "incomplete" message for that range, and the same
            // rule covers the validity, expiry, created, audited and voided ranges.
            UIUtils.CheckError(((queryParams.GetValue<string>("bstartdate", "") == "" || queryParams.GetValue<string>("bstartdate", "") == null)
                            && (queryParams.GetValue<string>("benddate", "") != "" && queryParams.GetValue<string>("benddate", "") != null)) ||
                            ((queryParams.GetValue<string>("benddate", "") == "" || queryParams.GetValue<string>("benddate", "") == null)
                            && (queryParams.GetValue<string>("bstartdate", "") != "" && queryParams.GetValue<string>("bstartdate", "") != null)), "生效日期信息不完整！");
            UIUtils.CheckError(((queryParams.GetValue<string>("estartdate", "") == "" || queryParams.GetValue<string>("estartdate", "") == null)
                            && (queryParams.GetValue<string>("eenddate", "") != "" && queryParams.GetValue<string>("eenddate", "") != null)) ||
                            ((queryParams.GetValue<string>("eenddate", "") == "" || queryParams.GetValue<string>("eenddate", "") == null)
                            && (queryParams.GetValue<string>("estartdate", "") != "" && queryParams.GetValue<string>("estartdate", "") != null)), "失效日期信息不完整！");
            UIUtils.CheckError(((queryParams.GetValue<string>("checkestartdate", "") == "" || queryParams.GetValue<string>("checkestartdate", "") == null)
                            && (queryParams.GetValue<string>("checkeenddate", "") != "" && queryParams.GetValue<string>("checkeenddate", "") != null)) ||
                            ((queryParams.GetValue<string>("checkeenddate", "") == "" || queryParams.GetValue<string>("checkeenddate", "") == null)
                            && (queryParams.GetValue<string>("checkestartdate", "") != "" && queryParams.GetValue<string>("checkestartdate", "") != null)), "编制日期信息不完整！");
            UIUtils.CheckError(((queryParams.GetValue<string>("checkerstartdate", "") == "" || queryParams.GetValue<string>("checkerstartdate", "") == null)
                            && (queryParams.GetValue<string>("checkerenddate", "") != "" && queryParams.GetValue<string>("checkerenddate", "") != null)) ||
                            ((queryParams.GetValue<string>("checkerenddate", "") == "" || queryParams.GetValue<string>("checkerenddate", "") == null)
                            && (queryParams.GetValue<string>("checkerstartdate", "") != "" && queryParams.GetValue<string>("checkerstartdate", "") != null)), "审核日期信息不完整！");
            UIUtils.CheckError(((queryParams.GetValue<string>("deletedrstartdate", "") == "" || queryParams.GetValue<string>("deletedrstartdate", "") == null)
                        && (queryParams.GetValue<string>("deletedrenddate", "") != "" && queryParams.GetValue<string>("deletedrenddate", "") != null)) ||
                        ((queryParams.GetValue<string>("deletedrenddate", "") == "" || queryParams.GetValue<string>("deletedrenddate", "") == null)
                        && (queryParams.GetValue<string>("deletedrstartdate", "") != "" && queryParams.GetValue<string>("deletedrstartdate", "") != null)), "作废日期信息不完整！");
        }


        /// <summary>
        /// 应用方式的带出方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doPromotConfigChange(Object sender, EventArgs e)
        {
            // The changed dropdown is passed together with the condition style and discount style
            // controls.
            PromoStyleLists.Refresh(sender as DropDownEdit, Form.PromoStylePtype, Form.PromoStyleDiscount);
        }

        /// <summary>
        /// 控制查询状态
        /// </summary>
        public void doCheckChange(object sender, EventArgs e)
        {
            CheckBox lu = (CheckBox)sender;
            //控制查询状态
            Form.zstatepanel.IsEnabled = lu.IsChecked;

            // All three sub-states are checked first and then unchecked again if the sender is
            // unchecked, so they always end up matching the sender.
            Form.ZState1.IsChecked = true;
            Form.ZState2.IsChecked = true;
            Form.ZState3.IsChecked = true;

            if (!lu.IsChecked)
            {
                Form.ZState1.IsChecked = false;
                Form.ZState2.IsChecked = false;
                Form.ZState3.IsChecked = false;
            }

        }

        /// <summary>
        /// On binding, only the panel's enabled state is synced with the checkbox, and the
        /// sub-state boxes keep their bound values.
        /// </summary>
        public void onBind(object sender, EventArgs e)
        {
            CheckBox lu = (CheckBox)sender;

            //控制查询状态
            Form.zstatepanel.IsEnabled = lu.IsChecked;
        }

        #region IForm 成员

        public SelectSalesPromotionAction(SelectSalesPromotionForm form)
            : base(form)
        {
        }

        public SelectSalesPromotionAction()
            : base()
        {
        }

        #endregion

        #region Overrides - form creation

        protected override SelectSalesPromotionForm CreateForm()
        {
            // Builds the search form from its GAML layout file.
            return GamlReader.LoadForm<SelectSalesPromotionForm>("Vch/SelectSalesPromotion.gaml");
        }
        #endregion

    }
}
