using Galbenia.Web.Ajax;


namespace CarpaServer.Common
{
    /// <summary>
    /// 数据类型
    /// </summary>
    [WebType]
    public enum TMyDigital
    {
        /// <summary>
        /// Each [WebType] enum here is exposed to the browser-side scripts. Its members number from
        /// 0 in the order written, so reordering or inserting changes the numbers the scripts see.
        /// dmAccount is 0 and dmString is 1.
        /// </summary>
        dmAccount,  //科目代码
        dmString,   //字符串
        dmQty,      //数量
        dmTotal,    //金额
        dmRate,     //税率    
        dmYesno,   //逻辑值
        dmInteger,  //整数
        dmDate,     //日期
        dmDouble,   //浮点数
        dmPrice,    //单价
        dmTaxPrice, //含税价
        /// <summary>
        /// dmCostTotal is 11. Add new kinds after it to keep the existing numbers stable.
        /// </summary>
        dmCostTotal //成本金额  
    }
    /// <summary>
    /// 登录加密狗类型
    /// </summary>
    [WebType]
    public enum TDogType
    {
        /// <summary>
        /// dtNone is 0, so it is also the value of an unset TDogType.
        /// </summary>
        dtNone,
        dtOld,
        dtRocKey,
        dtRy4S
    }
    /// <summary>
    /// 分页样式处理
    /// </summary>
    [WebType]
    public enum TFrameWork
    {
        /// <summary>
        /// The last name is used as written; any rename changes what the scripts see.
        /// </summary>
        fwNo,
        fwConcatInfo,
        fwResetTop,
        fwfwResetTop2
    }
    /// <summary>
    /// 科目类型
    /// </summary>
    [WebType]
    public enum TFZSubjectType
    {
        /// <summary>
        /// stAll is 0, which is also the default value. The list runs to stBankrollExt at 18.
        /// </summary>
        stAll,
        //c库存现金
        stCash,
        //是指帐户，用于银行帐，如银行，存款等。
        stBank,
        //流动资金
        stBankroll,
        //费用
        stExpenses,
        //主营费用
        stOperatingExpenses,
        // 非营业费用
        stOverheadExpenses,
        //财务费用
        stFinancialExpenses,
        //资产
        stAsset,
        //负债
        stLiability,
        // 收入
        stIncome,
        // 支出
        stOutlay,
        //损益
        stPorfitLoss,
        //权益
        stOwnerEquity,
        //成本
        stCost,
        //其他收入
        stOtherIncome,
        //应收资产
        stEquipment,
        //现金,银行,赊欠类
        stCashBankLend,
        //流动资金扩展
        stBankrollExt
    }
    /// <summary>
    /// 科目类型
    /// </summary>
    [WebType]
    public enum TCMSubjectType
    {
        /// <summary>
        /// The CMst members are numbered from 0 on their own, independent of TFZSubjectType.
        /// Members with the same name part need not share a number once the lists differ, so
        /// convert between the two types by name, not by value.
        /// </summary>
        CMstAll,
        //现金
        CMstCash,
        //银行
        CMstBank,
        //流动资金
        CMstBankroll,
        //费用
        CMstExpenses,
        //主营费用
        CMstOperatingExpenses,
        // 非营业费用
        CMstOverheadExpenses,
        //财务费用
        CMstFinancialExpenses,
        //资产
        CMstAsset,
        //负债
        CMstLiability,
        // 收入
        CMstIncome,
        // 支出
        CMstOutlay,
        //损益
        CMstPorfitLoss,
        //权益
        CMstOwnerEquity,
        //成本
        CMstCost,
        //公司往来（非应收应付）
        CMstNotInARAPGoods,
        //应收客户设备
        CMstDebit,
        //往来(其他往来,借出借入)
        CMstLend,
        //公司往来（非（资产，负债，收入，费用，成本，货品属性）（包含自己定义科目））
        CMstNotInGoodsProp,
        // 收款类性
        CMstGatheringAtype,
        // 付款类性
        CMstPayMentAtype,
        //销售科目非往来科目
        CMstSaleNotInAP,
        //佣金公司往来（非应收应付）
        CMstNotInARAPCommission
    }
    /// <summary>
    /// 表格数据源模式
    /// </summary>
    [WebType]
    public enum TGridDataType
    {
        gdtTree,
        gdtList
    }
    /// <summary>
    /// 语言版本
    /// </summary>
    [WebType]
    public enum TLanguageVersion
    {
        /// <summary>
        /// lvNone is 0, so an unset language reads as none rather than any real language.
        /// </summary>
        lvNone,
        lvSimplifiedChinese,
        lvTraditionalChinese,
        lvEnglish
    }
    [WebType]
    public enum TOtherSubType
    {
        /// <summary>
        /// Values run 0 to 6 in the order written, with otNo as 0.
        /// </summary>
        otNo, otCardType, otSizeGroup, otColorGroup, otAssist, otSaleTrait, otOrderType
    }
    [WebType]
    public enum TDoubleGridShowType
    {
        /// <summary>
        /// gvUp 0, gvDown 1, gvBoth 2.
        /// </summary>
        gvUp, gvDown, gvBoth
    }
    /// <summary>
    /// 产品版本
    /// </summary>
    [WebType]
    public enum TProductVersion
    {
        /// <summary>
        /// 后海(繁体)
        /// </summary>
        pvHH,
        /// <summary>
        /// 后海2.1
        /// </summary>
        pvHH21,
        /// <summary>
        /// 财万(简体)
        /// </summary>
        pvCW,
        /// <summary>
        /// 英文版
        /// </summary>
        pvEN,
        /// <summary>
        /// 远程版(简体)
        /// </summary>
        pvSC,
        /// <summary>
        /// 标准版
        /// </summary>
        pvSTD
    }
    /// <summary>
    /// Filter kinds are numbered 0 to 5 from fftStr to fftPercent. The scripts receive these
    /// numbers, so keep the order fixed.
    /// </summary>
    [WebType]
    public enum TFilterType
    {
        fftStr, 
        fftInt,
        fftFloat,
        fftDate,
        fftBoolean,
        fftPercent
    }
    [WebType]
    public enum TGridViewType
    {
        /// <summary>
        /// vtStandard is 0 and is the default view kind.
        /// </summary>
        vtStandard, vtTotal, vtGroupList, vtDetail
    }
    [WebType]
    public enum TCMBaseInfoType
    {
        /// <summary>
        /// The 27 kinds are numbered 0 to 26, with tbtCustom2 as 26. Append new kinds after it.
        /// </summary>
        tbtAType,
        tbtPType,
        tbtBType,
        tbtCBType,
        tbtSBType,
        tbtOBType,
        tbtOARBType,
        tbtOAPBType,
        tbtFBType,
        tbtArea,
        tbtKType,
        tbtEType,
        tbtZType,
        tbtDType,
        tbtJType,
        tbtMType,
        tbtVchtype,
        tbtOType,
        tbtGPType,
        tbtDWType,
        tbtCBObject,
        tbtATypeCW,
        tbtBrand,
        tbtOperator,
        tbtClerk,
        tbtCustom1,
        tbtCustom2
    }

    [WebType]
    public enum TDataType
    {
        /// <summary>
        /// The members are close to TMyDigital's, but the order differs: dtTotal is 0 here, while
        /// dmTotal is 3 there. Never cast a value from one enum to the other.
        /// </summary>
        dtTotal, 
        dtPrice, 
        dtTaxRate, 
        dtTaxPrice, 
        dtQty, 
        dtString, 
        dtDate, 
        dtInteger,
        dtDouble, 
        /// <summary>
        /// dtIntegerPlus is 9, the last value.
        /// </summary>
        dtIntegerPlus
    }
}
