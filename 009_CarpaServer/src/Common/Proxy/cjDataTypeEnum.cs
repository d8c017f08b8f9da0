/*
 * Enumerations for language, product, subject, data, grid, filter and base-info kinds, with no
 * behaviour of their own. Most count up from zero in declaration order. TSubjectType adds aliases
 * and a numbered run, and TgpStockType and TgpBusinessType give explicit bit-style values.
 */
namespace CarpaServer.Common.Proxy /*cjDataTypeEnum */
{
    #region 各种枚举定义
    /// <summary>
    /// No initializers, so lvNone is 0 and lvEnglish is 3; inserting a member shifts every later
    /// value, as in the other implicitly numbered enums here.
    /// </summary>
    public enum TLanguageVersion
    {
        lvNone,
        lvSimplifiedChinese,//简体
        lvTraditionalChinese,//繁体
        lvEnglish,
    }
    public enum TProductVersion
    {
        pvHH,
        pvHH21,
        pvCW,
        pvEN,
        pvSC,
        pvSTD
    }
    public enum TSubjectType
    {
        sbtNone,
        sbtCash,
        sbtBank,
        sbtTotal,
        /// <summary>
        /// These aliases share numbers with sbtCash (1) and sbtBank (2), so converting 1 back to
        /// text may give either name.
        /// </summary>
        Cash = sbtCash,
        Bank = sbtBank,
        // no file numbers these codes; numbered in the order TcBasePageAction.GetSubjectTypeParid lists them
        Sys = 4, Prop, BP, Goods, Serv, PrePay, AccPay, PreRect, AccRec, AccGift, Property, Cap, Profit,
        /// <summary>
        /// The run from Sys = 4 continues right after sbtTotal (3): Prop is 5, Turnover is 17 and
        /// Counteract is 26.
        /// </summary>
        Turnover, Normal, Loss, AllIncome, AllExpend, Subsidies, Refundable, AllCost, Projimcome, Counteract
    }
    /// <summary>
    /// dbstCash and dbstBank are 1 and 2, the same numbers as sbtCash and sbtBank.
    /// </summary>
    public enum TDBSubjectType
    {
        dbstNone,
        dbstCash,
        dbstBank,
        dbstBankroll
    }
    public enum TDataType
    {
        dtTotal,
        dtPrice,
        dtTaxRate,
        dtTaxPrice,
        dtQty,
        dtString,
        dtDate,
        dtInteger,
        dtDouble,
        dtIntegerPlus
    }
    public enum TDogType
    {
        dtNone,
        dtOld,
        dtRocKey,
        dtRy4S
    }
    public enum TDoubleGridShowType
    {
        gvUp,
        gvDown,
        gvBoth
    }
    public enum TGridViewType
    {
        vtStandard,
        vtTotal,
        vtGroupList,
        vtDetail
    }
    /// <summary>
    /// Values run from 0 to 18; stAll through stCost (0 to 14) are in the same order as CMstAll
    /// through CMstCost in TCMSubjectType.
    /// </summary>
    public enum TFZSubjectType
    {
        stAll,
        stCash,
        stBank,
        stBankroll,
        stExpenses,
        stOperatingExpenses,
        stOverheadExpenses,
        stFinancialExpenses,
        stAsset,
        stLiability,
        stIncome,
        stOutlay,
        stPorfitLoss,
        stOwnerEquity,
        stCost,
        stOtherIncome,
        stEquipment,
        stCashBankLend,
        stBankrollExt
    }
    public enum TgpClassName
    {
        cnTLabelLabel,
        cnTLabelMemo,
        cnTLabelComboBox,
        cnTLabelBtnEdit,
        cnTGBitBtn,
        cnTGSpeedBtn,
        cnTToolButton,
        cnTGeneralGrid,
        cnTPopupMenu,
        cnTAction,
        cnTGCheckBox,
        cnTRadioGroup,
        cnTGeneralWGrid,
        cnTLabelEmptyDate,
        cnTTabControl,
        cnTPageControl,
        cnTGRadioButton,
        cnTGGroupBox
    }
    public enum TGridDataType
    {
        gdtTree,
        gdtList
    }
    public enum TFrameWork
    {
        fwNo,
        fwConcatInfo,
        fwResetTop,
        fwfwResetTop2
    }
    public enum TMyDigital
    {
        dmAccount,
        dmString,
        dmQty,
        dmTotal,
        dmRate,
        dmYesno,
        dmInteger,
        dmDate,
        dmDouble,
        dmPrice,
        dmTaxPrice,
        dmCostTotal
    }
    public enum TFilterType
    {
        fftStr,
        fftInt,
        fftFloat,
        fftDate,
        fftBoolean,
        fftPercent
    }
    public enum TOtherSubType
    {
        otNo,
        otCardType,
        otSizeGroup,
        otColorGroup,
        otAssist,
        otSaleTrait,
        otOrderType
    }
    /// <summary>
    /// Each value is a separate bit, so they combine with | without collision; for example, gsoMain
    /// | gsoShoppe is 5.
    /// </summary>
    public enum TgpStockType
    {
        gsoMain=1,
        gsoSelfShop=2,
        gsoShoppe=4,
        gsoTransfer=8
    }
    /// <summary>
    /// gbuSupplier and gbuClient are 1 and 2, and gbuShoppe is 3, their OR; the remaining members
    /// are single bits from 8 to 64.
    /// </summary>
    public enum TgpBusinessType
    {
        gbuSupplier=1,
        gbuClient=2,
        gbuShoppe=3,
        gbuJoinShop=8,
        gbuAgent=16,
        gbuJoinClient=32,
        gbuSelfShop=64
    }
    //基础资料类型
    public enum TCMBaseInfoType
    {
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
    /// <summary>
    /// Agrees with TFZSubjectType only up to CMstCost (14). From 15 the names differ: 15 is
    /// CMstNotInARAPGoods here but stOtherIncome there, and this enum ends at 22.
    /// </summary>
    public enum TCMSubjectType
    {
        CMstAll,
        CMstCash,
        CMstBank,
        CMstBankroll,
        CMstExpenses,
        CMstOperatingExpenses,
        CMstOverheadExpenses,
        CMstFinancialExpenses,
        CMstAsset,
        CMstLiability,
        CMstIncome,
        CMstOutlay,
        CMstPorfitLoss,
        CMstOwnerEquity,
        CMstCost,
        CMstNotInARAPGoods,
        CMstDebit,
        CMstLend,
        CMstNotInGoodsProp,
        CMstGatheringAtype,
        CMstPayMentAtype,
        CMstSaleNotInAP,
        CMstNotInARAPCommission
    }
    #endregion
}
