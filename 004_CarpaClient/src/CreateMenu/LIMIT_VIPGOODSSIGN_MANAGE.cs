/*
 * Maps each menu permission entry to the page it opens. Every BaseMenu subclass overrides
 * ExecuteCreatPage to build one PageAction type through ObjectFactory. It shows that page either
 * modal or as an MDI child, directly or through ActionFormEvent together with this._Form. Some
 * entries put values into PageParams before showing the page. Others open a modal filter page
 * first, attach to its Form.Ok event, and pass the form's SaveData result into a second action.
 * That second action is then opened as an MDI page.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.IO;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    //vip商品标记设置
    public class LIMIT_VIPGOODSSIGN_MANAGE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(Nvip.VipSpXxSetInputAction)).ExecuteModal();
        }
    }

    //会员卡积分策略设置
    public class LIMIT_VIPJFSET_MANAGE : BaseMenu
    {
       
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(Nvip.VipCardJfSetAction)).ExecuteMDI();
        }

    }
    //会员卡类型设置
    public class LIMIT_VIPCARD_TYPE_MANAGE : BaseMenu
    {
        
        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(Nvip.VipCardLxSetAction)).ExecuteMDI();
        }
    }

    /// <summary>
    /// Opens QpVipCardLxSetAction as an MDI page through ActionFormEvent, passing the menu's own
    /// _Form along.
    /// </summary>
    public class LIMIT_QP_VIPTYPESET : BaseMenu
    {
      
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(QP.Nvip.QpVipCardLxSetAction)), this._Form);
        }
    }

    /// <summary>
    /// Opens VipCardNumInputAction modally through ActionFormEvent with this._Form.
    /// </summary>
    public class LIMIT_EMPLOYEE_DISCARID_SUM : BaseMenu
    {
      
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(QP.Nvip.VipCardNumInputAction)), this._Form);
        }
    }

    //发售会员卡(手工录入)
    public class LIMIT_NVIP_SALEINFO_SUM : BaseMenu
    {
      
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(QP.Nvip.VipSaleInputAction)), this._Form);
        }
    }


    //会员卡设置
    public class LIMIT_QP_VIPCARDSET : BaseMenu
    {
       
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(Nvip.VipCardSignFilterAction)), this._Form);

        }
    }

    public class LIMIT_INI_STORED : BaseMenu
    {
        
        public override void ExecuteCreatPage()
        {


            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(Nvip.VipIniCzInputAction)), this._Form);

        }
    }
    //会员卡消费
    public class LIMIT_VIPCARD_CONSUME_MANAGE : BaseMenu
    {
       
        public override void ExecuteCreatPage()
        {
            // Two-step flow: a modal search-condition page whose Ok handler opens the consumption
            // page with the collected conditions.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Nvip.VipConsumeSearchAction));
            action.ExecuteModal();
            // The Ok handler is attached only after the ExecuteModal call. It reads the whole
            // condition form and normalises the fields before handing them on.
            action.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                IHashObject dataOne = action.Form.SaveData();
                // ToString is called on lx and zt without a null check, so both fields must be
                // present. A value whose text is "99999" becomes an empty string; any other value
                // is kept as is.
                dataOne["lx"] = dataOne["lx"].ToString() == "99999" ? "" : dataOne["lx"];
                dataOne["zt"] = dataOne["zt"].ToString() == "99999" ? "" : dataOne["zt"];
                // An absent amount or points value is replaced by the string "-99999999". A
                // supplied value passes through unchanged.
                dataOne["je"] = dataOne["je"] == null ? "-99999999" : dataOne["je"];
                dataOne["jf"] = dataOne["jf"] == null ? "-99999999" : dataOne["jf"];
                // etypeid is taken from the text of etypeFullName. An empty name gives "00001",
                // and "Store A" gives "Store A".
                dataOne["etypeid"] = dataOne["etypeFullName"].ToString() == "" ? "00001" : dataOne["etypeFullName"].ToString();

                //判断积分是否允许隐藏
                bool hidejf = dataOne.GetValue<bool>("hidejf", false);
                // When hidejf is true and jf reads as negative, jf is forced to 0. For example,
                // hidejf true with jf -5 sends jf 0. With hidejf false, the negative value stays.
                decimal jf = dataOne.GetValue<decimal>("jf", -9999m);
                if (hidejf && jf < 0)
                    dataOne["jf"] = 0;

                // Every normalised condition is copied into the consumption page's PageParams
                // before it opens as an MDI child.
                PageAction pa = ObjFty.New<Nvip.VipConsumeAction>();
                dataOne.CopyTo(pa.PageParams);
                pa.ExecuteMDI();


            };

        }
    }

    //储值查询
    public class LIMIT_VIP_QUERYCZ : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(Nvip.VipCzCxInputAction)).ExecuteModal();
        }
    }




    //会员积分调整单
    public class LIMIT_VIP_JFCL_BILL : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            PageAction jfclAction = ObjectFactory.Create<PageAction>(typeof(Nvip.VipJftzBillAction));
            // nid "0" and ntype "2" are set before the page is shown. The renewal bill below uses
            // the same nid but ntype "1".
            jfclAction.PageParams["nid"] = "0";
            jfclAction.PageParams["ntype"] = "2";
            jfclAction.ExecuteModal();

            // Runs when the adjustment bill's Ok fires and reads the saved bill data.
            jfclAction.Form.Ok += delegate(object sender2, System.ComponentModel.CancelEventArgs e2)
            {
                IHashObject dataOne = jfclAction.Form.SaveData();

                //发送积分调整单
                if (System.Convert.ToBoolean(dataOne["issend"]))
                {
                    object sheetcode = dataOne["billcode"];  //调整单号

                    PageAction actionsend = ObjectFactory.Create<PageAction>(typeof(Vch.GiveBillAction));
                    // The explain text is the fixed prefix followed by the bill code. Billcode
                    // "J001" gives "积分调整单J001". The whole bill data, explain included, then
                    // becomes the give bill's PageParams.
                    dataOne["explain"] = "积分调整单" + sheetcode; 
                    dataOne.CopyTo(actionsend.PageParams);
                    actionsend.ExecuteMDI();
                }

            };

        }
    }


    //会员积分换卡
    public class LIMIT_QP_CENTCHANGE_BILL : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            PageAction jfclAction = ObjectFactory.Create<PageAction>(typeof(QP.Vch.QP_CentChange_BillAction));
            jfclAction.ExecuteMDI();
        }
    }

    //会员续费单
    public class LIMIT_VIP_XFTZ_BILL : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            // Same pattern as the points adjustment bill, but with ntype "1" and no Ok handler, so
            // nothing follows the modal page.
            PageAction xftzAction = ObjectFactory.Create<PageAction>(typeof(Nvip.VipXftzBillAction));
            xftzAction.PageParams["nid"] = "0";
            xftzAction.PageParams["ntype"] = "1";
            xftzAction.ExecuteModal();
        }
    }

    //会员卡充值
    public class LIMIT_QP_VIPCZ_BILL_ADD : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
          
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(QP.Nvip.VipAddMoneyBillAction)), this._Form);
        }
    }

    //会员现次充值
    public class LIMIT_QP_VIPXCCZ_BILL : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(QP.Nvip.WashCarTimesBillAction)), this._Form);
        }
    }



    //会员生日提醒参数设置
    public class LIMIT_QP_NIVP_BIRTHDAYALERT : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
             // The three alert entries share VipMCardALertInputAction. They differ only in the
             // Altertype key (BAlterType, RAlterType, EAlterType) and the Alter caption text.
             PageAction action = ObjectFactory.Create<PageAction>(typeof(QP.Nvip.VipMCardALertInputAction));
            action.PageParams["Altertype"] = "BAlterType";
            action.PageParams["Alter"] = "会员生日提醒";
            action.ExecuteModal();
        }
    }

    //会员到期提醒参数设置
    public class LIMIT_QP_NIVP_REACHDAYALERT : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            // Expiry alert variant: key RAlterType.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QP.Nvip.VipMCardALertInputAction));
            action.PageParams["Altertype"] = "RAlterType";
            action.PageParams["Alter"] = "会员到期提醒";
            action.ExecuteModal();
        }
    }

    //会员会员事件到期提醒
    public class LIMIT_QP_NIVP_EVENTALERT : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            // Event alert variant: key EAlterType.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QP.Nvip.VipMCardALertInputAction));
            action.PageParams["Altertype"] = "EAlterType";
            action.PageParams["Alter"] = "会员事件到期提醒";
              
            action.ExecuteModal();
        }
    }
    //会员流失查询
    public class LIMIT_QP_NIVP_DISAPPEAR : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(QP.Nvip.VipDisappearInputAction)), this._Form);
           
        }
    }


    //会员参数设置
    public class LIMIT_QP_NIVP_PARAMETERSET : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            
            ObjectFactory.Create<PageAction>(typeof(QP.Nvip.VipParameterSetAction)).ExecuteModal();


        }
    }


    //会员款台汇总
    public class LIMIT_QP_NIVP_SUM : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            // A date-range picker is shown first. The summary page opens only from its Ok handler.
            PageAction DateSelectAction = ObjectFactory.Create<PageAction>(typeof(Common.GetDateRangeAction));
            DateSelectAction.ExecuteModal();
           
            DateSelectAction.Form.Ok += delegate(object objectOk, System.ComponentModel.CancelEventArgs eOk)
            {
                IHashObject dataOne = DateSelectAction.Form.SaveData();

                // The saved date range goes to doExecuteMdiClose as the data for
                // VipColligationSumAction, together with this._Form.
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(QP.Nvip.VipColligationSumAction)), dataOne, this._Form);
            };

        }
    }


    //会员维权
    public class LIMIT_QP_NVIP_VIPDETAILQUERY : BaseMenu
    {

        public override void ExecuteCreatPage()
        {

         
             // Opens VipCzCxConditionAction without extra parameters. The recharge query below
             // opens the same action with isaddvalues set.
             ObjectFactory.Create<PageAction>(typeof(QP.Nvip.VipCzCxConditionAction)).ExecuteModal();

        }
    }


    //会员充值查询
    public class LIMIT_QP_VIPCZ_SEARCH : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QP.Nvip.VipCzCxConditionAction));
            // isaddvalues is stored as the integer 1, not as a string like the other page
            // parameters in this file.
            action.PageParams["isaddvalues"] = 1;
          
             action.ExecuteModal();

        }
    }

    //积分兑换查询单
    public class LIMIT_QP_JFDHCX : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(QP.Repair.CentChangeInputAction)).ExecuteModal();
        }

    }

    //会员变价单
    public class LIMIT_QP_NIVP_CHANGE_TYPE : BaseMenu
    {

        public override void ExecuteCreatPage()
        {
            ObjectFactory.Create<PageAction>(typeof(QP.Nvip.QpVipCardTypeChangeQueryInputAction)).ExecuteModal();
        }

    }

    //会员生日
    public class LIMIT_NVIP_BIRTHDAY : BaseMenu
    {

        public override void ExecuteCreatPage()
        {


            ObjectFactory.Create<PageAction>(typeof(Nvip.VipBirthdayAction)).ExecuteMDI(); 
        }
    }

}
