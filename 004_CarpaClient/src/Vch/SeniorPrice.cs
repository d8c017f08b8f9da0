/*
 * Applies a price taken from the server-side price rules to one grid row of a goods bill. RunPlan
 * drives the sequence: ReadyData loads the bill's saved data and price style, CanRun gates on bill
 * type, row and settings, GetSenior fetches the rule price, and MisMatchPriceStyle decides whether
 * that price fits the current grid type. On a fit, BeforeRun sets discount and tax, then Run
 * writes one price field and triggers the grid recalculation. Otherwise the row's prices and
 * totals are cleared and an alert is shown. The pricestyle, data, prices and newDiscount fields
 * carry state between these steps within one call.
 */
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

namespace CarpaClient.Vch
{
    public class SeniorPrice : ISeniorPrice
    {
        /// <summary>
        /// Bill types for which CanRun allows rule pricing, tested against the bill's billtype with
        /// CheckExists.
        /// </summary>
        public const string SUPPORT_BILL = "45,46,305,215,11,12,160,140,142,141,402,403,300,313";
        /// <summary>
        /// Row key used as a flag so the mismatch alert appears once, until a matching price sets
        /// it back to 0.
        /// </summary>
        public const string ALERT_BREAK = "seniorbreak";
        /// <summary>
        /// Bill types for which tax is forced to 0 and a price with israte 1 counts as a mismatch.
        /// </summary>
        private const string SPECIAL_BILL = "305,215";
        /// <summary>
        /// Key in the price style that must equal "1" for rule pricing to run.
        /// </summary>
        private const string SENIOR_FLAG = "istoppolicy";
        protected GridCalcRunnerNew _GridCalc = null;
        protected GoodsBillUI pack = null;

        protected IHashObject pricestyle = new HashObject();
        protected IHashObject data = new HashObject();
        protected IHashObject prices = new HashObject();
        /// <summary>
        /// Extra discount factor set by CalcDiscount during BeforeRun; Run multiplies the discount
        /// and tax prices by it, so BeforeRun must run first.
        /// </summary>
        protected decimal? newDiscount = 1M;

        protected CarpaServer.Vch.Proxy.GoodsBillServiceProxy _goodsService = null;


        public SeniorPrice(GridCalcRunnerNew gridCalc)
        {
            this._GridCalc = gridCalc;

            this.CastPackService();
        }

        public SeniorPrice(GoodsBillUI pack)
        {
            // Builds its own grid runner around the bill UI and keeps the UI in pack, which the
            // GoodsNum subclass reads.
            this._GridCalc = new GridCalcRunnerNew(pack);
            this.pack = pack;

            this.CastPackService();
        }

        /// <summary>
        /// The "as" cast leaves _goodsService null when PackService is not a GoodsBillServiceProxy.
        /// </summary>
        private void CastPackService()
        {
            var pv = this._GridCalc.PackService;
            if (null != pv)
                this._goodsService = pv as CarpaServer.Vch.Proxy.GoodsBillServiceProxy;
            else
                this._goodsService = null;
        }

        protected virtual void ReadyData<T>(ref IHashObject pricestyle, ref IHashObject data, params T[] items)
        {
            this._GridCalc.refreshCurrency();
            // Falls back to an empty HashObject when the server context has no price style.
            pricestyle = (this._GridCalc.PackServerContext["pricestyle"] ?? new HashObject()) as IHashObject;
            data = this._GridCalc.PackSaveData;
        }

        private bool CanRun(IHashObject data, IHashObject priceStyle,IHashObject _selectedData)
        {
            // A row belonging to a combination (non-empty combinationptypeid) never takes a rule
            // price.
            if (_selectedData.ContainsKey("combinationptypeid") && !_selectedData.GetValue<string>("combinationptypeid",string.Empty).IsNullOrEmpty())
                return false;

            // All of these must hold: a pack exists, the bill type is supported, free items are on
            // or the row has no unitprice yet, istoppolicy is "1", the row is not a gift, and
            // promoruleid is empty or "0".
            return this._GridCalc.HasPack
                && data.GetValue<string>("billtype").CheckExists(SUPPORT_BILL)
                && (SysData.IsFreeItem
                    || (string.IsNullOrEmpty(_selectedData.GetValue<string>("unitprice")) && !SysData.IsFreeItem))
                && priceStyle.GetValue<string>(SENIOR_FLAG) == "1"
                && _selectedData.GetValue<string>("isgift") != "1"
                && (string.IsNullOrEmpty(data.GetValue<string>("promoruleid"))
                    || data.GetValue<string>("promoruleid") == "0");
        }

        private bool GetSenior(IHashObject _rowData, IHashObject data, ref IHashObject prices)
        {
            // Builds the price-rule query from row fields (goods, unit, item), bill header fields
            // (parties, warehouse, bill type) and the current user.
            var paramItem = new HashObject();
            paramItem["ptypeid"] = _rowData.GetValue<string>("typeid");
            paramItem["iscombined"] = _rowData.GetValue<int>("iscombined");
            paramItem["freeid"] = _rowData.GetValue<string>("itemid");
            paramItem["unitrate"] = _rowData.GetValue<string>("munitrate");
            paramItem["unitid"] = _rowData.GetValue<string>("munitid");

            paramItem["stypeid"] = data.GetValue<string>("stypeid");
            paramItem["cid"] = data.GetValue<string>("cid");
            // For bill type 160 the warehouse comes from the row instead of the header.
            paramItem["ktypeid"] = data.GetValue<string>("billtype") == "160" ? _rowData.GetValue<string>("ktypeid") : data.GetValue<string>("ktypeid");
            paramItem["etypeid"] = UserInfo.UserID;
            paramItem["vipcardtypeid"] = data.GetValue<string>("vipcardtypeid");
            paramItem["dealbtypeid"] = data.GetValue<string>("dealbtypeid");
            paramItem["btypeid"] = data.GetValue<string>("btypeid");
            paramItem["billtype"] = data.GetValue<string>("billtype");
            prices = this._goodsService.GetRowPriceFormPriceRule(paramItem);
            // A null result means no rule price; RunPlan then calls MisGetSenior and returns
            // false.
            if (null == prices)
                return false;
            return true;
        }

        private bool MisMatchPriceStyle(IHashObject prices, string billType)
        {
            // Returns true for a mismatch. The price fits when the grid type is 4; or 3 with
            // isdiscount and israte both 0; or 2 with israte 0; or 1 with isdiscount 0. Any other
            // grid type mismatches. Even a fitting price mismatches on a SPECIAL_BILL type when
            // israte is 1. Example: Gridtype 2 with israte 1 gives true.
            return !(UserConfig.Gridtype == 3 && prices.GetValue<int>("isdiscount") == 0 && prices.GetValue<int>("israte") == 0
                                || (UserConfig.Gridtype == 2 && prices.GetValue<int>("israte") == 0
                                    || (UserConfig.Gridtype == 1 && prices.GetValue<int>("isdiscount") == 0 || UserConfig.Gridtype == 4)))
                                || (billType.CheckExists(SeniorPrice.SPECIAL_BILL)
                                && prices.GetValue<int>("israte") == 1);
        }

        private bool MisMatchRun(IHashObject _rowData, IHashObject _selectedData)
        {
            // Clears the row's computed prices, totals and price source, then alerts; it reports
            // true so RunPlan treats the row as handled.
            this.MisMatchProcessData(_rowData, _selectedData);
            this.MisMatchException(_rowData);

            return true;
        }

        private void MisMatchProcessData(IHashObject _rowData, IHashObject _selectedData)
        {
            this._GridCalc.ClearAllHashPrice(_rowData);
            this._GridCalc.ClearAllHashTotal(_rowData);
            _rowData["pricesource"] = "";
        }

        protected virtual void MisMatchException(params IHashObject[] items)
        {
            // items[0] is the row; an ALERT_BREAK of 1 means the alert was already shown for it,
            // so repeats are suppressed.
            if (items[0].ContainsKey(SeniorPrice.ALERT_BREAK))
            {
                if (items[0].GetValue<int>(SeniorPrice.ALERT_BREAK) == 1)
                    return;
            }
            items[0][SeniorPrice.ALERT_BREAK] = 1;
            UIUtils.CheckAlert(true, "所取价格信息与当前单据格式不匹配");
        }

        protected virtual void MatchRun(IHashObject _rowData, IHashObject _selectedData)
        {
            // Rearms the mismatch alert for this row.
            _rowData[SeniorPrice.ALERT_BREAK] = 0;
        }

        private void BeforeRun(IHashObject _rowData, IHashObject _selectedData, IHashObject data, IHashObject prices, params IHashObject[] items)
        {
            decimal? discount = prices.GetValue<decimal?>("discount");

            // CalcDiscount also writes the newDiscount field, which Run reuses.
            this.newDiscount = this.CalcDiscount(_selectedData, data, prices);

            // Row discount is the rule discount times the extra factor, e.g. 0.9 × 0.8 = 0.72.
            _rowData["discount"] = discount * newDiscount;

            if (data.GetValue<string>("billtype").CheckExists(SeniorPrice.SPECIAL_BILL))
                _rowData["tax"] = 0;
            else
                _rowData["tax"] = prices.GetValue<decimal?>("tax");

            // Grid type overrides come after the rule values: type 1 resets the discount to 1, and
            // type 2 sets tax to 0.
            if (UserConfig.Gridtype == 1)
            {
                _rowData["discount"] = 1;
            }
            else if (UserConfig.Gridtype == 2)
            {
                _rowData["tax"] = 0;
            }
            // Recalculates from qty if present, else from mqty, so the new discount and tax reach
            // the amounts.
            if (_rowData.GetValue<decimal?>("qty") != null)
                this._GridCalc.QtyChange(_rowData);
            else if (_rowData.GetValue<decimal?>("mqty") != null)
                this._GridCalc.MQtyChange(_rowData);

            this._GridCalc.ClearAllHashPrice(_rowData);
            this._GridCalc.ClearAllHashTotal(_rowData);
        }

        private void Run(ref IHashObject prices, ref IHashObject _rowData)
        {
            // pricestyle picks which price the rule supplies. 0 sets the sale price unchanged; 1
            // sets the discount price and 2 the tax price, both scaled by newDiscount. Each write
            // is followed by the matching grid change handler. Other values set no price but still
            // copy the rule ids below.
            if (prices.GetValue<int>("pricestyle") == 0)
            {
                _rowData["curmsaleprice"] = prices.GetValue<decimal?>("price");
                this._GridCalc.CurmSalePriceChange(_rowData);
            }
            else if (prices.GetValue<int>("pricestyle") == 1)
            {
                _rowData["curmdiscountprice"] = prices.GetValue<decimal?>("discountprice") * newDiscount;
                this._GridCalc.CurmDiscountPriceChange(_rowData);
            }
            else if (prices.GetValue<int>("pricestyle") == 2)
            {
                _rowData["curmtaxprice"] = prices.GetValue<decimal?>("taxprice") * newDiscount;
                this._GridCalc.CurmTaxPriceChange(_rowData);
            }
            _rowData["pricestyle"] = prices.GetValue<int>("pricestyle");
            _rowData["pricedetailid"] = prices.GetValue<string>("pricedetailid");
            _rowData["priceruleid"] = prices.GetValue<string>("priceruleid");
            // The price source text names the price list, then appends the free item name when
            // free items are on and the unit name when present.
            _rowData["pricesource"] = "高级价格:价格表" + prices.GetValue<string>("pricebillfullname");
            if (SysData.IsFreeItem && !string.IsNullOrEmpty(_rowData.GetValue<string>("itemname")))
                _rowData["pricesource"] += "/自由项：" + _rowData.GetValue<string>("itemname");
            if (!string.IsNullOrEmpty(_rowData.GetValue<string>("munit")))
                _rowData["pricesource"] += "/计量单位：" + _rowData.GetValue<string>("munit");
        }

        /// <summary>
        /// Hooks for subclasses: AfterRun follows a successful Run and MisGetSenior follows a
        /// failed rule lookup; both do nothing here.
        /// </summary>
        protected virtual void AfterRun()
        { }
        protected virtual void MisGetSenior()
        { }

        /// <summary>
        /// Returns true when a rule price was applied or a mismatch was handled. Returns false when
        /// CanRun fails or no rule price is found.
        /// </summary>
        public virtual bool RunPlan<T>(IHashObject _rowData, IHashObject _selectedData, params T[] items)
        {
            this.ReadyData(ref this.pricestyle, ref this.data, items);
            if (CanRun(this.data, this.pricestyle, _selectedData))
            {
                if (GetSenior(_rowData, this.data, ref this.prices))
                {
                    if (MisMatchPriceStyle(this.prices, this.data.GetValue<string>("billtype")))
                    {
                        return MisMatchRun(_rowData, _selectedData);
                    }
                    else
                    {
                        MatchRun(_rowData, _selectedData);
                        BeforeRun(_rowData, _selectedData, this.data, this.prices);
                        Run(ref this.prices, ref _rowData);
                        AfterRun();

                        return true;
                    }
                }
                else
                {
                    MisGetSenior();
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 计算单据中折扣的值
        /// </summary>
        /// <returns></returns>
        private decimal? CalcDiscount(IHashObject _selectedData, IHashObject data, IHashObject prices)
        {
            // Resets to 1 so each call starts from no extra discount.
            newDiscount = 1M;
            decimal? AisDiscount = prices.GetValue<decimal?>("discount");
            decimal? BvipDiscount = _selectedData.GetValue<decimal?>("vipdiscount");
            // A missing or zero VIP discount is treated as 1, i.e. no change; the partner discount
            // below is handled the same way.
            if (BvipDiscount == 0 || BvipDiscount == null)
                BvipDiscount = 1;
            // Partner id comes from btypeid, else dealbtypeid, else an empty string.
            string btypeID = "";
            if (data.ContainsKey("btypeid"))
                btypeID = data.GetValue<string>("btypeid");
            else if (data.ContainsKey("dealbtypeid"))
                btypeID = data.GetValue<string>("dealbtypeid");
            decimal? CbtypeDiscount = _goodsService.GetBtypeSaleDiscount(btypeID);
            if (CbtypeDiscount == null || CbtypeDiscount == 0)
                CbtypeDiscount = 1;
            var AvipIsEnable = prices.GetValue<int?>("vipenable");
            var AbtypeIsEnable = prices.GetValue<int?>("btypeenable");
            var AvbIsEnable = prices.GetValue<int?>("vbenable");
            // With vbenable 0, at most one discount applies: the VIP rate first, then the partner
            // rate, and only when the rule discount is exactly 1. With any other vbenable,
            // including null, enabled discounts multiply, e.g. VIP 0.9 and partner 0.95 give
            // 0.855.
            if (AvbIsEnable == 0)
            {
                if (AvipIsEnable == 1 && AisDiscount == 1 && BvipDiscount != 1)//如果会员折扣启用且会员卡中的折扣率不为1，则采纳会员卡中的折扣率
                    newDiscount = BvipDiscount;
                else if (AbtypeIsEnable == 1 && AisDiscount == 1 && CbtypeDiscount != 1)//如果往来单位启用的话采纳往来单位自己的折扣，如果往来单位折扣为0则采纳策略单位中的折扣率
                    newDiscount = CbtypeDiscount;
            }
            else
            {
                if (AvipIsEnable == 1)
                    newDiscount = BvipDiscount;
                if (AbtypeIsEnable == 1)
                    newDiscount = newDiscount * CbtypeDiscount;
            }
            return newDiscount;
        }
    }
}
