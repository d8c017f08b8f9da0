/*
 * Maps menu keys to pages. Each class derives from BaseMenu and overrides ExecuteCreatPage to
 * create a fixed PageAction type through ObjectFactory and open it, either modally or as an MDI
 * child. Several entries write PageParams before opening, so one action type can serve more than
 * one menu key, told apart only by those values. Two month-processing entries also subscribe to
 * their form's Closed event to refresh the period on the main form. One entry opens its page
 * through ActionFormEvent and the inherited _Form instead of calling the action's own open method.
 */
using Galbenia.Windows.Controls;
using CarpaClient.AC;
using CarpaClient.Account;
using CarpaClient.AdvancedCommission;
using CarpaClient.Base;
using CarpaClient.Plug;
using CarpaClient.UFO;
using CarpaClient.Vch;
using CarpaServer.Base.Proxy;
using CarpaClient.Common;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 初期化処理
    /// </summary>
    public class LIMIT_TERMINAL_SETTLE : BaseMenu
    {
        /// <summary>
        /// The action is requested from ObjectFactory by its Type and held only as a PageAction,
        /// the same pattern used in every entry below. The compiler does not check that the type
        /// given to typeof is a PageAction, so a wrong type only shows up when the entry runs.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AcMonthProcAction));

            action.ExecuteModal();
            // The Closed handler is attached after ExecuteModal returns. Every Closed event raised
            // after that builds a new RefreshPeriodClass bound to PageManager.MainForm and calls
            // RefreshPeriod on it.
            action.Form.Closed += (s1, e1) =>
            {
                var RefreshPeriod = new RefreshPeriodClass(PageManager.MainForm);
                RefreshPeriod.RefreshPeriod();
            };
        }
    }
    /// <summary>
    /// 補助科目元帳
    /// </summary>
    public class LIMIT_CHECK_DETAIL_LEDGER : BaseMenu
    {
        /// <summary>
        /// Entries like this one set no PageParams, so the opened action gets nothing from the menu
        /// and works only from its own state.
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AuxiliaryAccountDetailedInputAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// プロジェクトごと総勘定元帳
    /// </summary>
    public class LIMIT_PROJECT_COMBINATION : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Each menu class is tied to its action purely by the typeof in its body. Pointing two
            // keys at the same type, as later entries do, is allowed and needs no other change.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Ac_BalanceAssistCombinationConditionAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 科目ごとに部課統制集計
    /// </summary>
    public class LIMIT_PROJECT_ACITEMCOMBINATION : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AcSubjectAccountingItemCombinationReportInputAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 補助科目一覧表
    /// </summary>
    public class LIMIT_CHECK_GENERAL_LEDGER : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AuxiliaryAccountInputAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 多伴元帳
    /// </summary>
    public class LIMIT_MULTICOLUMN_LEDGER : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AcMulColQueryAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 多伴元帳定義
    /// </summary>
    public class LIMIT_MULTICOLUMN_DESIGN : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AcMulColQuerySaveAction));
            // This entry calls ExecuteMDI instead of ExecuteModal, so the page opens as a child
            // window inside the main frame rather than as a modal dialog. Switching between the
            // two calls changes only how the page is hosted, not which action is created.
            action.ExecuteMDI();
        }
    }
    /// <summary>
    /// 兼科目集計表
    /// </summary>
    public class LIMIT_SUBJECT_GATHER : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SubjectItemizedQueryAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// ユーザー財務報表作成
    /// </summary>
    public class LIMIT_CUSTOM_REPORT_DESIGN : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(UFOTempleManagerAction));
            // The report-design and report-view entries both open as MDI pages, with different
            // action types and no parameters.
            action.ExecuteMDI();
        }
    }
    /// <summary>
    /// ユーザー財務報表閲覧
    /// </summary>
    public class LIMIT_CUSTOM_REPORT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(UFOReportDataAction));
            action.ExecuteMDI();
        }
    }
    /// <summary>
    /// 科目残高表
    /// </summary>
    public class LIMIT_ITEM_BALANCE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ItemBalanceInputAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 科目残高部課別一覧表
    /// </summary>
    public class LIMIT_ITEM_BALANCE_DETAILS : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ItemBalanceDetailsInputAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 番号再編成
    /// </summary>
    public class LIMIT_AC_RECOMPOSITIONVOUCHERNUM : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SortVoucherIdentifierAction));
            // The modal entries that follow keep the plain create-and-open shape; changing one of
            // them affects only its own menu key.
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// バッチ生成伝票
    /// </summary>
    public class LIMIT_BILLTOVOUCH_BATCHBYONE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BatchCreateVoucherAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 固定資産調査票照会
    /// </summary>
    public class LIMIT_FIXED_INVENTORYBILLSEARCH_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AssetsCheckAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 固定資産棚番作成
    /// </summary>
    public class FixedassetsDoStockCheckBill : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(FixedassetsDoStockCheckBillAction));
            action.ExecuteMDI();
        }
    }
    /// <summary>
    /// 初期化処理
    /// </summary>
    public class LIMIT_FIXED_TERMINAL_SETTLE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Repeats the first entry's sequence with AssetsMonthProcAction: create, open modally,
            // then refresh the period when the form closes.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AssetsMonthProcAction));

            action.ExecuteModal();
            // As in the first entry, the subscription comes after ExecuteModal, and each Closed
            // event creates its own RefreshPeriodClass for PageManager.MainForm. A change to the
            // refresh step has to be made in both entries, because the code is duplicated rather
            // than shared.
            action.Form.Closed += (s1, e1) =>
            {
                var RefreshPeriod = new RefreshPeriodClass(PageManager.MainForm);
                RefreshPeriod.RefreshPeriod();
            };
        }
    }
    /// <summary>
    /// シグネチャ明細
    /// </summary>
    public class LIMIT_CASHIERSIGNATURESEARCH_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AcTellerSignInputAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// インセンティブ提成オプション情報照会
    /// </summary>
    public class LIMIT_INCENTIVE_COMMISSIONSCHEME_VIEW : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CommissionSchemeQueryAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// インセンティブ提成事前計算
    /// </summary>
    public class LIMIT_INCENTIVE_ACCOUNT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CommissionCalAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// インセンティブプラン毎提成事前計算
    /// </summary>
    public class LIMIT_INCENTIVE_ACCOUNTBYPLAN : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CommissionCalSchemeAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// インセンティブ提成照会
    /// </summary>
    public class LIMIT_INCENTIVE_COMMISSION_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CommissionReportQueryAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// インセンティブ提成帳票照会
    /// </summary>
    public class LIMIT_INCENTIVEBILL_VIEW : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CommissionQueryInputAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// エントリーコードラベル印刷
    /// </summary>
    public class LIMIT_FIXED_ENTRYCODE_PRINT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(MultiFixedBarcodePrintAction));
            // Opened as an MDI page rather than a dialog, like the other entries that call
            // ExecuteMDI.
            action.ExecuteMDI();
        }
    }
    /// <summary>
    /// インセンティブ業績配分照会
    /// </summary>
    public class LIMIT_INCENTIVE_PERFORMANCEALLOTMENTQUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(queryPerformanceDistributioninputAction));
            // The type name starts with a lower-case letter. The typeof must match it exactly as
            // written, since C# type names are case-sensitive.
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// インセンティブ規則オプション
    /// </summary>
    public class LIMIT_INCENTIVE_RULE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SetCommissionRuleInputAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// インセンティブプラン毎オプション情報設定
    /// </summary>
    public class LIMIT_INCENTIVE_ACCORDINGPLAN_VIEW : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SetReferencePlanCommissionInputAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// インセンティブ事業部別設定
    /// </summary>
    public class LIMIT_INCENTIVE_BUSINESSLEVELSET : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SetEtypeCommissionTypeAction));
            // Unlike the neighbouring entries, this one opens through ExecuteMDI.
            action.ExecuteMDI();
        }
    }
    /// <summary>
    /// 残高集計照会条件
    /// </summary>
    public class LIMIT_ACCOUNTBALANCESUM_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // The partial path AC.ACReport resolves against the enclosing CarpaClient namespace.
            // That sub-namespace is not imported at the top, so the type needs this qualification.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AC.ACReport.Ac_Balance_SumQueryConditionAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 購入仮受取書
    /// </summary>
    public class LIMIT_BTYPEBILL_BUYTEMPESINVOICEBILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ReceiptForBuyBillAction));
            // The two receipt entries use separate action types, each opened as an MDI page with
            // no parameters.
            action.ExecuteMDI();
        }
    }
    /// <summary>
    /// 売上仮受取書
    /// </summary>
    public class LIMIT_BTYPEBILL_SALESENDPTYPEINVOICEBILL : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ReceiptForSaleBillAction));
            action.ExecuteMDI();
        }
    }
    /// <summary>
    /// 伝票番号のデータ調整
    /// </summary>
    public class LIMIT_AC_VOUCHERFAULTNOADJUST : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CheckVoucherFlowNoAboutBreakingNoAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 固定資産変更履歴
    /// </summary>
    public class LIMIT_FIXED_REASONSFORCHANGE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ReasonsForChangeAction));
            action.ExecuteMDI();
        }
    }
    /// <summary>
    /// 三統集計
    /// </summary>
    public class LIMIT_AC_THREEFINANCIALSUMMARY_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ThreeFinancialSummaryConditionAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 日報
    /// </summary>
    public class LIMIT_SALEINFO_DAYFX: BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // StatSaleInfoFxInputAction serves two menu keys, told apart only by the "ntype"
            // value: "d" here and "m" in the next entry. The parameter is written before
            // ExecuteModal, which is the call that opens the page.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QP.Stat.StatSaleInfoFxInputAction));
            action.PageParams["ntype"] = "d";
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 月報
    /// </summary>
    public class LIMIT_SALEINFO_MONTHFX : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QP.Stat.StatSaleInfoFxInputAction));
            // Same action type as the previous entry. Only the "ntype" value differs.
            action.PageParams["ntype"] = "m";
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 日報
    /// </summary>
    public class LIMIT_QP_YYDAYREPORT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // StatReportInputAction is shared by three keys whose only difference is "ntype": "d",
            // "m" and "y" in this entry and the next two.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QP.Stat.StatReportInputAction));
            action.PageParams["ntype"] = "d";
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 月報
    /// </summary>
    public class LIMIT_QP_YYMONTHREPORT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QP.Stat.StatReportInputAction));
            action.PageParams["ntype"] = "m";
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 年報
    /// </summary>
    public class LIMIT_QP_YYYEARREPORT : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QP.Stat.StatReportInputAction));
            // "y" is the third value used with StatReportInputAction; no other keys are set for
            // it.
            action.PageParams["ntype"] = "y";
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 社長専用レポート
    /// </summary>
    public class LIMIT_QP_BOSSLIST : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Instead of calling ExecuteModal on the action, this entry hands the new action and
            // the inherited _Form to ActionFormEvent.doExecuteModal. How the page is opened is
            // therefore decided there, not by the action.
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(Stat.StatBossInputAction)), _Form);
        }
    }
    /// <summary>
    /// 兼照会集計部品定義修正_照会権限
    /// </summary>
    public class LIMIT_CROSSACCOUNT_QUERYSET_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // SA.QuerySchemaSetAction resolves through the enclosing CarpaClient namespace, like
            // the other SA types below.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SA.QuerySchemaSetAction));
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 仕入計上集計_照会権限
    /// </summary>
    public class LIMIT_CROSSACCOUNT_PTYPEBUYCOUNT_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SA.SAPtypeBuyStatInputAction));
            // SAPtypeBuyStatInputAction is shared with the next entry. Only "reportname" differs:
            // "SA_PtypeBuyStat" here and "SA_BtypeBuyStat" there.
            action.PageParams["reportname"] = "SA_PtypeBuyStat";
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 仕入集計（得意先別）_照会権限
    /// </summary>
    public class LIMIT_CROSSACCOUNT_BTYPEBUYCOUNT_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SA.SAPtypeBuyStatInputAction));
            action.PageParams["reportname"] = "SA_BtypeBuyStat";
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 売上計上集計_照会権限
    /// </summary>
    public class LIMIT_CROSSACCOUNT_PTYPESALECOUNT_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // This entry sets four PageParams on GoodsSellStatInputAction: "inputType" "P", "flag"
            // "0", "bflag" "1" and "reportname" "SA_GoodsSellStat".
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SA.GoodsSellStatInputAction));
            action.PageParams["inputType"] = "P";
            action.PageParams["flag"] = "0";
            action.PageParams["bflag"] = "1";
            action.PageParams["reportname"] = "SA_GoodsSellStat";
            action.ExecuteModal();
        }
    }
    /// <summary>
    /// 売上集計（得意先別）_照会権限
    /// </summary>
    public class LIMIT_CROSSACCOUNT_BTYPESALECOUNT_QUERY : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SA.GoodsSellStatInputAction));
            // The same GoodsSellStatInputAction type gets only "reportname" here. "inputType",
            // "flag" and "bflag" are never written for this key, so the action sees them unset
            // rather than with the values the previous entry gives.
            action.PageParams["reportname"] = "SA_CustomerSellStat";
            action.ExecuteModal();
        }
    }
}
