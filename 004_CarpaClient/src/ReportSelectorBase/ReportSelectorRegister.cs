/*
 * Maps selector key strings to the selector classes XWSelectorManager associates with them. The
 * keys fall into two groups, which AllRegisterSelector runs one after the other. Many keys share
 * one class, such as BaseInfoSelector or CommissionSelector. Each key appears once across both
 * groups, so the order of the two calls does not decide which class any key gets.
 */
#region namespace

using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Sale;

#endregion

namespace CarpaClient.ReportSelectorBase
{
    public class ReportSelectorRegister
    {
        #region 选择器

        /// <summary>
        /// The only public entry point; it registers both groups.
        /// </summary>
        public static void AllRegisterSelector()
        {
            _RegisterSelector();
            _RegisterBeyondYearSelector();
        }

        /// <summary>
        /// Ordinary report selectors. Most keys go to BaseInfoSelector, and the exceptions below
        /// are registered to their own classes.
        /// </summary>
        private static void _RegisterSelector()
        {
            //商品类型选择器
            XWSelectorManager.RegisterSelector("mfavptype", typeof(BaseInfoSelector));
            // Keys are matched as exact strings, so a one-character difference registers a
            // separate key.
            XWSelectorManager.RegisterSelector("sfavptype", typeof(BaseInfoSelector));
            XWSelectorManager.RegisterSelector("ssdvptype", typeof(BaseInfoSelector));
            XWSelectorManager.RegisterSelector("msdvptype1", typeof(BaseInfoSelector));
            XWSelectorManager.RegisterSelector("msdvptype3", typeof(BaseInfoSelector));
            XWSelectorManager.RegisterSelector("mfdvptype1", typeof(BaseInfoSelector));
            //将历史台账拆分成多个报表之后新建的选择器
            XWSelectorManager.RegisterSelector("ssdvptype3", typeof(BaseInfoSelector));
            // These two keys use PtypeCombinSelector rather than BaseInfoSelector, unlike the
            // other ptype keys above.
            XWSelectorManager.RegisterSelector("mfavptypecombin", typeof(PtypeCombinSelector));
            XWSelectorManager.RegisterSelector("ssavptypecombin", typeof(PtypeCombinSelector));
            XWSelectorManager.RegisterSelector("msavstype", typeof(BaseInfoSelector));
            XWSelectorManager.RegisterSelector("ssavstype", typeof(BaseInfoSelector));
            XWSelectorManager.RegisterSelector("ssdvstype", typeof(BaseInfoSelector));
            XWSelectorManager.RegisterSelector("ssdvstype1", typeof(BaseInfoSelector));
            XWSelectorManager.RegisterSelector("msavstype1", typeof(BaseInfoSelector));
            XWSelectorManager.RegisterSelector("msdvstype", typeof(BaseInfoSelector));

            // In this block only mfavbtype and mfavctype go to CTypeSelector; the rest stay on
            // BaseInfoSelector.
            XWSelectorManager.RegisterSelector("ssavetype", typeof(BaseInfoSelector));
            XWSelectorManager.RegisterSelector("mfavetype", typeof(BaseInfoSelector));
            XWSelectorManager.RegisterSelector("mfavbtype", typeof(CTypeSelector));
            XWSelectorManager.RegisterSelector("mfavctype", typeof(CTypeSelector));
            XWSelectorManager.RegisterSelector("sfdvktype", typeof(BaseInfoSelector));
            XWSelectorManager.RegisterSelector("ssdvktype", typeof(BaseInfoSelector));
            XWSelectorManager.RegisterSelector("mfavktype", typeof(BaseInfoSelector));
            XWSelectorManager.RegisterSelector("mfavdtype", typeof(BaseInfoSelector));
            XWSelectorManager.RegisterSelector("msavatype", typeof(BaseInfoSelector));

            // One key goes to CommissionESelector. The eight base1 to base4 keys, one ss and one
            // ms per number, all go to CommissionSelector.
            XWSelectorManager.RegisterSelector("ssdvecommissione", typeof(CommissionESelector));
            XWSelectorManager.RegisterSelector("ssavcommissionbase1", typeof(CommissionSelector));
            XWSelectorManager.RegisterSelector("msavcommissionbase1", typeof(CommissionSelector));
            XWSelectorManager.RegisterSelector("ssavcommissionbase2", typeof(CommissionSelector));
            XWSelectorManager.RegisterSelector("msavcommissionbase2", typeof(CommissionSelector));
            XWSelectorManager.RegisterSelector("ssavcommissionbase3", typeof(CommissionSelector));
            XWSelectorManager.RegisterSelector("msavcommissionbase3", typeof(CommissionSelector));
            XWSelectorManager.RegisterSelector("ssavcommissionbase4", typeof(CommissionSelector));
            XWSelectorManager.RegisterSelector("msavcommissionbase4", typeof(CommissionSelector));

            // The commission type key has its own CommissionBusinessTypeSelector.
            XWSelectorManager.RegisterSelector("ssavcommissiontype", typeof(CommissionBusinessTypeSelector));

            //业务方式选择器
            XWSelectorManager.RegisterSelector("ssdvsaleplan", typeof(SalePlanSelector));
            XWSelectorManager.RegisterSelector("msdvsaleplan", typeof(SalePlanSelector));
            //时间方色选择器
            XWSelectorManager.RegisterSelector("ssdvsaletime", typeof(SalePlanTimeSelector));
            // msavbusiness goes to BusinessTypeSelector, not to the sale plan selectors registered
            // just above.
            XWSelectorManager.RegisterSelector("msavbusiness", typeof(BusinessTypeSelector));

            //商品类别
            XWSelectorManager.RegisterSelector("mfavptypecategory", typeof(PtypeCategorySelector));
            // Category and brand keys come in mf and ss pairs, and each pair shares one selector
            // class.
            XWSelectorManager.RegisterSelector("ssavptypecategory", typeof(PtypeCategorySelector));

            //商品品牌
            XWSelectorManager.RegisterSelector("mfavptypelanvato", typeof(PtypeLanvatoSelector));
            XWSelectorManager.RegisterSelector("ssavptypelanvato", typeof(PtypeLanvatoSelector));

            
            //基本单位精度
            XWSelectorManager.RegisterSelector("sfavpunit", typeof(RUSingle));
            
            //库存类别
            XWSelectorManager.RegisterSelector("ssavitype", typeof(SInventoryTypeSelector));
        }

        /// <summary>
        /// Second group of ten keys, all ending in "by". The scheme and currency keys have their
        /// own classes.
        /// </summary>
        private static void _RegisterBeyondYearSelector()
        {
            XWSelectorManager.RegisterSelector("ssavschemeby", typeof(BeyondYearSchemeSelector));
            XWSelectorManager.RegisterSelector("ssavcurrencyby", typeof(BeyondYearCurrencySelector));
            // The eight keys from here on differ only in their strings and all map to
            // BeyondYearBaseSelector.
            XWSelectorManager.RegisterSelector("mfavptypeby", typeof(BeyondYearBaseSelector));
            XWSelectorManager.RegisterSelector("sfavptypeby", typeof(BeyondYearBaseSelector));
            XWSelectorManager.RegisterSelector("mfavstypeby", typeof(BeyondYearBaseSelector));
            XWSelectorManager.RegisterSelector("mfavktypeby", typeof(BeyondYearBaseSelector));
            XWSelectorManager.RegisterSelector("mfavbtypeby", typeof(BeyondYearBaseSelector));
            XWSelectorManager.RegisterSelector("sfavbtypeby", typeof(BeyondYearBaseSelector));
            XWSelectorManager.RegisterSelector("mfagbtypeby", typeof(BeyondYearBaseSelector));
            XWSelectorManager.RegisterSelector("mfakbtypeby", typeof(BeyondYearBaseSelector));
        }

        #endregion
    }
}
