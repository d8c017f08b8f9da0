using System.Collections;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.PromoForBill.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaClient.Vch;

namespace CarpaClient.PromoForBill
{
    /// <summary>
    /// The base of the promotion pagers, one for each PromoType (BuyOverMinusTotalPager,
    /// EnoughGiftPager, ...): a pager holds the scheme the promotion list chose (PromoListParams),
    /// the bill it runs on (OwiningAction and its form) and the scheme's show page (TargetAction,
    /// from the pager's PageAction()); PromoDetailsExecute shows that page and, on its Ok, the
    /// pager's PromoDetailsExecuteResult applies the rule (GetRuleData) to the bill's rows.
    /// </summary>
    public abstract class PromoTypeExecuteBasePager
    {
        /// <summary>
        /// The bill's lines saved before the promotion ran (the list IPromoBill.SaveBeforePromoteData
        /// hands back); PromoForBillRun clears it before the chosen schemes run.
        /// </summary>
        public static IList BeforePromoteData { get; set; }

        /// <summary>
        /// pageParams: the parameters of the scheme's show page and rule query (the bill's
        /// PromoInParams with its grouped lines under "ptypeinfo"); listParams: the scheme chosen in
        /// the promotion list.
        /// </summary>
        protected PromoTypeExecuteBasePager(IHashObject pageParams, PromoListReturnParams listParams)
        {
            PageParams = pageParams ?? new HashObject();
            PromoListParams = listParams;
            isPromoCanUse = true;
        }

        /// <summary>
        /// Whether the scheme may run on the bill; PromoForBillRun stops the chosen schemes when one
        /// may not (serial-number goods with a fractional buy-enough quantity). A scheme may run
        /// until its pager finds otherwise.
        /// </summary>
        public bool isPromoCanUse { get; set; }

        /// <summary>The parameters of the scheme's show page and of its rule query.</summary>
        public IHashObject PageParams { get; set; }

        /// <summary>The scheme chosen in the promotion list (its type and index id).</summary>
        public PromoListReturnParams PromoListParams { get; set; }

        /// <summary>The kind of promotion the pager runs.</summary>
        public abstract PromoType PromoType { get; }

        /// <summary>The scheme's way of calculating (按总计, 按商品分别计算, ...), as its rule names it.</summary>
        public string CalculateStyle { get; set; }

        /// <summary>The scheme's reach condition (达标让利, 超标让利, 整体让利), as its rule names it.</summary>
        public string ReachCondition { get; set; }

        /// <summary>Whether the bill runs on its combination lines ("detailscombination").</summary>
        public bool IsCombination { get; set; }

        /// <summary>The bill action the promotion runs on.</summary>
        public PageAction OwiningAction { get; set; }

        /// <summary>The bill's form (the form of OwiningAction).</summary>
        public Form OwningForm
        {
            get { return OwiningAction == null ? null : OwiningAction.Form; }
        }

        /// <summary>The scheme's show page, created by Initialize from PageAction().</summary>
        public PageAction TargetAction { get; protected set; }

        /// <summary>The form the scheme's show page opens over.</summary>
        public Form TargetParentForm { get; set; }

        /// <summary>The scheme's name, added to the "promos" of each bill row it changes.</summary>
        public string RuleName { get; set; }

        /// <summary>The description of the promotion the rule gave ("promotionmsg").</summary>
        protected string promoDesc;

        /// <summary>Creates the scheme's show page with the pager's parameters.</summary>
        public void Initialize()
        {
            TargetAction = PageAction();
            TargetAction.PageParams = PageParams;
        }

        /// <summary>
        /// Runs the scheme: shows its page over TargetParentForm; its Ok applies the rule to the
        /// bill (PromoDetailsExecuteResult).
        /// </summary>
        public void PromoDetailsExecute()
        {
            if (TargetAction == null)
                Initialize();
            TargetAction.ExecuteModal(TargetParentForm);
            TargetAction.Form.Ok += PromoDetailsExecuteResult;
        }

        /// <summary>The scheme's show page.</summary>
        protected abstract PageAction PageAction();

        /// <summary>The rule to apply: the row chosen on the show page, else the server's.</summary>
        protected abstract IHashObject GetRuleData();

        /// <summary>Applies the rule to the bill's rows (the show page's Ok).</summary>
        protected abstract void PromoDetailsExecuteResult(object sender, CancelEventArgs e);

        /// <summary>
        /// Whether a bill line takes part in promotions: gift lines do not, nor discount-coupon or
        /// exchange-coupon lines that are not promotion lines (PromoForBillRun counts the lines so).
        /// </summary>
        protected bool CheckDetailCanPromotion(IHashObject row)
        {
            if (row.GetValue<string>("isgift") == "1")
                return false;
            string priceSource = row.GetValue<string>("pricesource", "");
            if ((priceSource == "折扣券" || priceSource == "兑换券") && row.GetValue<int>("ispromotion", 0) == 0)
                return false;
            return true;
        }

        /// <summary>Whether a quantity is above zero.</summary>
        protected bool IsPositiveNumber(decimal value)
        {
            return value > 0;
        }

        /// <summary>
        /// Whether the bill's lines that take part in promotions hold goods with serial numbers
        /// (a "serial" filled in).
        /// </summary>
        protected bool HasSerialGoods
        {
            get
            {
                if (OwningForm == null)
                    return false;
                IList details = OwningForm.SaveData().GetValue<IList>(IsCombination ? "detailscombination" : "details");
                if (details == null)
                    return false;
                foreach (IHashObject row in details)
                {
                    if (CheckDetailCanPromotion(row) && !string.IsNullOrEmpty(row.GetValue<string>("serial", string.Empty)))
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The request the server picks the scheme's rules with, built from the bill's lines. The
        /// base adds nothing to it; the pagers whose rules depend on the lines (the near-expiry
        /// ones) override it.
        /// </summary>
        public virtual IHashObject QueryPromoPtypeQty(IList listData, ref decimal totalMoney, PageAction action, string Pconfig, int doublediscount)
        {
            return new HashObject();
        }

        /// <summary>The bill's interface over the bill's form (its header controls by name), else null.</summary>
        protected GoodsBillUI OwningPack
        {
            get { return OwningForm == null ? null : new GoodsBillUI(OwningForm); }
        }

        /// <summary>
        /// The component goods of a combination product row, for the bill's header (as the
        /// combination bills' GetCombinationPtypeInfo asks them): the row's pindexid and quantity
        /// go along, so the components come back scaled to the bundle quantity.
        /// </summary>
        protected IList GetCombinationPtypeInfo(IHashObject RD)
        {
            GoodsBillUI pack = OwningPack;
            IHashObject data = new HashObject();
            data["ptypeid"] = RD.GetValue<string>("typeid");
            data["stypeid"] = pack.Subsite == null || pack.Subsite.Value == null ? "00001" : pack.Subsite.Value.ToString();
            data["btypeid"] = pack.Btype.Value.ToString();
            data["denominated"] = pack.Btype.Value.ToString();
            data["vipcardcode"] = "";
            data["ktypeid"] = pack.stockEdit.Value.ToString();
            data["cargoid"] = "";
            data["usecargo"] = UserConfig.mngcargospace ? 1 : 0;
            data["etypeid"] = pack.Employee.Value.ToString();
            data["billtype"] = (int)pack.BillType;
            data["billdate"] = pack.BillDate.Value.ToString();
            data["pindexid"] = RD.GetValue<string>("pindexid", string.Empty);
            data["curcombinationqty"] = RD.GetValue<decimal>("qty", 1);
            return ((GoodsBillServiceProxy)pack.Form.Service).QueryCombinationPtypeInfo(data);
        }

        /// <summary>
        /// The goods rows a gift list gives: each gift, and after a combination product
        /// (iscombinationproduct 1) its components. The product gets a pindexid in the form the
        /// combination bills give an appended row (typeid_row_timestamp, the row counted after the
        /// grid's rows) unless it has one, and its components carry that pindexid and the product's typeid
        /// (combinationptypeid), which tie them to it.
        /// </summary>
        protected IList GetPtypeInfoByCombination(IList ptypeList, DataGrid grid)
        {
            IList result = new HashObjectList();
            if (ptypeList == null)
                return result;
            int rowCount = grid == null ? 0 : grid.SaveData().Count;
            foreach (IHashObject data in ptypeList)
            {
                result.Add(data);
                rowCount++;
                if (data.GetValue<int>("iscombinationproduct", 0) != 1)
                    continue;
                if (string.IsNullOrEmpty(data.GetValue<string>("pindexid", string.Empty)))
                    data["pindexid"] = data.GetValue<string>("typeid") + "_" + rowCount + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff");
                foreach (IHashObject component in GetCombinationPtypeInfo(data))
                {
                    component["pindexid"] = data.GetValue<string>("pindexid");
                    component["combinationptypeid"] = data.GetValue<string>("typeid");
                    result.Add(component);
                }
            }
            return result;
        }
    }
}
