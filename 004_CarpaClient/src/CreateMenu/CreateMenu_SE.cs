/*
 * Menu entries that each open a page when chosen; every class overrides ExecuteCreatPage and
 * builds the target page through ObjectFactory.Create from a fixed action type. Most hand the new
 * action and _Form to ActionFormEvent, to be shown either as an MDI page or as a modal page,
 * sometimes with a HashObject of start parameters. Three entries work in two steps. They open an
 * input page modally, and in its Ok handler they read the entered data with SaveData, turn
 * startdate and enddate into strings with DateUtils.DateToStr, copy everything into a second
 * action's PageParams and show that action as an MDI page.
 */
namespace CarpaClient.CreateMenu
{ 
    using System;
    using Carpa.Collections;
    using Galbenia.Common;
    using CarpaClient.Utils; 
    using Galbenia.Windows.Controls; 
    using CarpaClient.Plug;

    /// <summary>
    //////?目标创建、修改
    /// </summary>
    public class LIMIT_GIVE_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The action is created by type and passed with the owning form _Form to
            // ActionFormEvent, which opens it as an MDI page with no start parameters.
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.GiveBillAction)), _Form);
        }
    }

    /// <summary>
    //////赠送
    /// </summary>
    public class LIMIT_GIVEME_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Same MDI pattern as LIMIT_GIVE_VCHTYPE, but the action type comes from the
            // SelneFen.Vch namespace rather than CarpaClient.Vch.
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(SelneFen.Vch.GiveMeBillAction)), _Form);
        }
    }



    /// <summary>
    //////赠送关联对账
    /// </summary>
    public class LIMIT_GIVEME_LINK_VCHBILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {

            // First step: GiveBillGlInputAction collects the link criteria; the query page is only
            // created inside its Ok handler.
            var glaction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.GiveBill.GiveBillGlInputAction));
            glaction.ExecuteModal();
            glaction.Form.Ok += (sender1, e1) =>
            {
                IHashObject glData = glaction.Form.SaveData();
                // The dates from the input form are converted to strings before being handed on,
                // so the query page receives startdate and enddate as text and not as date values.
                glData["startdate"] = DateUtils.DateToStr(glData["startdate"]);
                glData["enddate"] = DateUtils.DateToStr(glData["enddate"]);

                var glcxaction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.GiveBill.GiveBillGlCxAction));
                // CopyTo writes every saved field, including the converted dates, into the query
                // action's PageParams before it is opened.
                glData.CopyTo(glcxaction.PageParams);
                glcxaction.ExecuteMDI();

            };

        }
    }

    /// <summary>
    /// 享款
    /// </summary>
    public class LIMIT_ADVANTAGE_GET_VCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.AdvantageGetBillAction)), _Form);
        }
    }



    /// <summary>
    /// 促销
    /// </summary>
    public class LIMIT_ADVANTAGE_VCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(SelneFen.Vch.AdvantageBillAction)), _Form);
        }
    }

    /// <summary>
    /// 保价
    /// </summary>
    public class LIMIT_PRICEPROTECT_VCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.PriceProtectBillAction)), _Form);
        }
    }

    /// <summary>
    //////返利目标创建、修改/零售
    /// </summary>
    public class LIMIT_GIVE_P_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            //CarpaClient.GiveBill
            var data = new HashObject
            {
                { "ntype", "1" },//1-赠送/2-赠送入
                { "flag", "p" }
            };


            // ConditionInputAction is shared by the five LIMIT_GIVE and LIMIT_GIVEME condition
            // menus, and only the ntype and flag pair changes: here "1" and "p", in
            // LIMIT_GIVE_B_VCHTYPE "1" and "b", in LIMIT_GIVEME_B_VCHTYPE "2" and "b". The page is
            // opened modally with these values as its data.
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.GiveBill.ConditionInputAction)), data, _Form);

        }
    }

    /// <summary>
    //////返利目标创建、修改/批发
    /// </summary>
    public class LIMIT_GIVE_B_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            //CarpaClient.GiveBill
            var data = new HashObject
            {
                { "ntype", "1" },//1-赠送/2-赠送入
                { "flag", "b" }
            };


            // Same shared condition page as LIMIT_GIVE_P_VCHTYPE, differing only in flag "b".
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.GiveBill.ConditionInputAction)), data, _Form);

        }
    }

    /// <summary>
    //////返利目标创建、修改/电子商城
    /// </summary>
    public class LIMIT_GIVE_E_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            //CarpaClient.GiveBill
            var data = new HashObject
            {
                { "ntype", "1" },//1-赠送/2-赠送入
                { "flag", "e" }
            };


            // Same shared condition page, differing only in flag "e".
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.GiveBill.ConditionInputAction)), data, _Form);

        }
    }

    /// <summary>
    //////赠入目标创建、修改/零售
    /// </summary>
    public class LIMIT_GIVEME_P_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            //CarpaClient.GiveBill
            var data = new HashObject
            {
                { "ntype", "2" },//1-赠送/2-赠送入
                { "flag", "p" }
            };


            // Same shared condition page with ntype "2" and flag "p".
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.GiveBill.ConditionInputAction)), data, _Form);

        }
    }

    /// <summary>
    ////////赠入目标创建、修改/批发
    /// </summary>
    public class LIMIT_GIVEME_B_VCHTYPE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            //CarpaClient.GiveBill
            var data = new HashObject
            {
                { "ntype", "2" },//1-赠送/2-赠送入
                { "flag", "b" }
            };


            // Same shared condition page with ntype "2" and flag "b".
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.GiveBill.ConditionInputAction)), data, _Form);

        }
    }

    /// <summary>
    /// 保价冲差
    /// </summary>
    public class LIMIT_PRICEPROTECT_GET : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.PriceProtectGetBillAction)), _Form);
        }
    }

    /// <summary>
    //////?目标创建、修改
    /// </summary>
    public class LIMIT_ADVANTAGE_SET : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // ntype is stored here as the integer 1, while the condition menus above store ntype
            // as the string "1".
            var data = new HashObject
            {
                { "ntype", 1 }//返利目标创建
            };
            // Unlike the condition menus, AdvantageSetAction is opened as an MDI page and receives
            // the data through doExecuteMDI.
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Advantage.AdvantageSetAction)), data, _Form);
        }
    }


    /// <summary>
    //////?方案查询
    /// </summary>
    public class LIMIT_ADVANTAGE_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var flcxaction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Advantage.FlHlCxInputAction));
            // The input page receives ntype 148 with flag and input both "fl";
            // LIMIT_ADVANTAGE_GET_SEARCH uses the same two pages with 150 and "hl".
            flcxaction.PageParams = new HashObject
            {
                { "ntype", 148 },
                { "flag", "fl" },
                { "input", "fl" }
            };
            flcxaction.ExecuteModal();
            flcxaction.Form.Ok += (sender1, e1) =>
            {
                IHashObject hData = flcxaction.Form.SaveData();
                hData["startdate"] = DateUtils.DateToStr(hData["startdate"]);
                hData["enddate"] = DateUtils.DateToStr(hData["enddate"]);
                // The three start values are written again onto the saved data, so the result page
                // gets ntype 148 and the "fl" flags whatever fields SaveData returned.
                hData["ntype"] = 148;
                hData["flag"] = "fl";
                hData["input"] = "fl";
                var hlcxaction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Advantage.FlHlCxAction));
                // The result page FlHlCxAction is created afresh for each Ok and receives the
                // whole saved set through CopyTo before being shown as MDI.
                hData.CopyTo(hlcxaction.PageParams);
                hlcxaction.ExecuteMDI();

            };
        }
    }

    /// <summary>
    //////?方案查询
    /// </summary>
    public class LIMIT_ADVANTAGE_GET_SEARCH : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            var hlcxaction = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Advantage.FlHlCxInputAction));
            // Same two-step query as LIMIT_ADVANTAGE_SEARCH, with ntype 150 and flag and input
            // "hl".
            hlcxaction.PageParams = new HashObject
            {
                { "ntype", 150 },
                { "flag", "hl" },
                { "input", "hl" }
                
            };
            hlcxaction.ExecuteModal();
            hlcxaction.Form.Ok += (sender1, e1) =>
            {
                IHashObject hData = hlcxaction.Form.SaveData();
                hData["startdate"] = DateUtils.DateToStr(hData["startdate"]);
                hData["enddate"] = DateUtils.DateToStr(hData["enddate"]);
                // The start values are reapplied after SaveData, as in LIMIT_ADVANTAGE_SEARCH, so
                // the result page always queries with 150 and "hl".
                hData["ntype"] = 150;
                hData["flag"] = "hl";
                hData["input"] = "hl";

                var hlcxact = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Advantage.FlHlCxAction));
                hData.CopyTo(hlcxact.PageParams);
                hlcxact.ExecuteMDI();

            };
        }
    }
}
