/*
 * Extension methods on BillBaseAction that prepare a goods bill form held in the action's Pack.
 * They set number type names and precision on header editors and grid columns, build a
 * name-to-value map of EPublicBillState, close the product-search popup, and lock controls when a
 * posted bill is reopened for editing. CheckModifyState tests the action's PostedBillState flags.
 * ControlModifyPostedBill calls it once per state in independent if blocks, so a bill that carries
 * several flags gets the union of their locks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Vch;
using CarpaServer.Common.Proxy;


namespace CarpaClient.Vch.Extensions
{
    public static class BillActionExtension
    {
        /// <summary>
        /// Bitwise flag test that returns true only when every bit of state is also set in
        /// PostedBillState. For example, with PostedBillState = ReferenceOrder | BalancedForGoods,
        /// passing ReferenceOrder gives (both &amp; ReferenceOrder) == ReferenceOrder, which is
        /// true. A value with no bits set always returns true, because x &amp; 0 == 0.
        /// </summary>
        public static bool CheckModifyState<TForm,TService>(
            this BillBaseAction<TForm,TService> action,EPublicBillState state)
            where TForm:Form
            where TService:PageServiceProxy
        {
            return (action.PostedBillState & state) == state;
        }


        /// <summary>
        /// Finds the product-search popup by its gaml path and closes it. When no such popup is
        /// open, FindPopupForm returns null and nothing happens.
        /// </summary>
        public static void CloseFindPtypePopup<TForm, TService>(this BillBaseAction<TForm, TService> action)
            where TForm : Form
            where TService : PageServiceProxy
        {
            var popForm = PageManager.FindPopupForm("Vch/BillGridFindPtype.gaml");
            if (popForm != null)
                popForm.Close();
        }


        /// <summary>
        /// Runs header setup and then grid setup on the same Pack. The two steps touch disjoint
        /// controls, so their order does not matter.
        /// </summary>
        public static void InitlizeDigitPrecision<TForm, TService>(this BillBaseAction<TForm, TService> moneyAction)
             where TForm : Form
            where TService : PageServiceProxy
        {
            InitlizeHeaderDigitPrecision(moneyAction.Pack);
            InitlizeGridDigitPrecision(moneyAction.Pack);
        }


        /// <summary>
        /// Builds the map by reflecting over the enum's fields rather than calling Enum.GetNames,
        /// so it must skip the compiler-generated field itself.
        /// </summary>
        public static Dictionary<string, EPublicBillState> GetBillStateMap<TForm, TService>(this BillBaseAction<TForm, TService> moneyAction)
            where TForm : Form
            where TService : PageServiceProxy
        {
            var type = typeof(EPublicBillState);
            var  fields = type.GetFields();
            var dictionary = new Dictionary<string, EPublicBillState>();

            foreach (FieldInfo field in fields)
            {
                // On an enum type, GetFields also returns the public instance field value__ that
                // holds the underlying number. Skipping it leaves only the named members.
                if (field.Name.StartsWith("value__"))
                    continue;
                // Keys are lower-cased: "BalancedForGoods" becomes "balancedforgoods". Assignment
                // through the indexer means two names that differ only in case would not throw;
                // the later field would overwrite the earlier one. Parsing is case-sensitive,
                // which is safe here because field.Name is the exact member name.
                dictionary[field.Name.ToLower()] = (EPublicBillState)Enum.Parse(type, field.Name, false);
            }
            return dictionary;
        }



        /// <summary>
        /// Gives header number editors their format type names. Each control may be absent on a
        /// given bill layout, so every one is null-checked before use.
        /// </summary>
        private static void InitlizeHeaderDigitPrecision(GoodsBillUI ui)
        {
            var headerControls = new List<NumberEdit>()
                                     {
                                         ui.CompleteTotal,
                                         ui.NCompleteTotal,
                                         ui.InvoiceMoney,
                                         ui.NInvoiceMoney,
                                     };
            // Nulls are filtered out first, so the "total" type name is applied only to the money
            // editors this layout actually has.
            headerControls.Where(item => item != null)
                    .ToList()
                    .ForEach(item => item.TypeName = "total");

            // The `as` cast gives null when ExchangeRate is not a NumberEdit, and the block is
            // then skipped rather than throwing.
            var rate = ui.ExchangeRate as NumberEdit;
            if (rate != null)
            {
                rate.TypeName = "exchangerate";
                rate.NumberType = NumberType.Decimal;
            }
            var discount = ui.Discount;
            if (discount != null)
            {
                discount.TypeName = "discount";
                discount.NumberType = NumberType.Decimal;
            }
            var tax = ui.Tax;
            if (tax != null)
            {
                tax.TypeName = "tax";
                tax.NumberType = NumberType.Decimal;
                // The tax editor gets a fixed precision of 14. The grid discount column instead
                // derives its precision from DigitConfig.
                tax.DecimalPrecision = 14;
            }
        }


        /// <summary>
        /// The same column setup is applied to up to three grids: the main one and the in/out pair.
        /// A column that a grid does not have is skipped, because FindColumn returns null or the
        /// `as` cast fails.
        /// </summary>
        private static void InitlizeGridDigitPrecision(GoodsBillUI ui)
        {
            var columnAction =   new System.Action<DataGrid>(grid =>{
                    // A bill layout may have only some of the three grids, so a null grid is
                    // ignored.
                    if (grid == null) 
                        return;
                    var discountColumn = grid.FindColumn("discount") as XWNumberColumn;
                    if (discountColumn != null)
                        discountColumn.DecimalPrecision = DigitConfig.GetRountDigit(DigitType.Discount) + 1;
                    var taxColumn = grid.FindColumn("tax") as XWNumberColumn;
                    if (taxColumn != null)
                        taxColumn.NumberType = NumberType.Decimal;
                    var unitRateColumn = grid.FindColumn("unitrate") as XWNumberColumn;
                    if (unitRateColumn != null)
                    { 
                        unitRateColumn.NumberType = NumberType.Decimal;
                        unitRateColumn.TypeName = "translaterate";
                    }
                });

            columnAction(ui.Grid);
            columnAction(ui.GridIn);
            columnAction(ui.GridOut);
        }



        /// <summary>
        /// Locks controls of an already posted bill according to its PostedBillState flags and its
        /// BillType. The method only disables or hides controls. The one exception is the
        /// LoadOldBorrow/LoadOldLend buttons, which it makes visible. Calling it again therefore
        /// adds no new state.
        /// </summary>
        public static void ControlModifyPostedBill<TForm, TService>(this BillBaseAction<TForm, TService> moneyAction)
            where TForm : Form
            where TService : PageServiceProxy
        {
            var pack = moneyAction.Pack;
            // Subsite is disabled unconditionally before any flag is checked. Many of the later
            // blocks repeat this, with no further effect.
            pack.Subsite.IsEnabled = false;
            if (CheckModifyState(moneyAction, EPublicBillState.CalledByTransportBill))
            {
                // IsNeedTransport is optional on some layouts, hence the null check.
                if (pack.IsNeedTransport != null) pack.IsNeedTransport.IsEnabled = false;
            }
            // Either balancing flag or verification fixes the partner, subsite, denomination and
            // currency.
            if (CheckModifyState(moneyAction, EPublicBillState.BalancedForBill) ||
                CheckModifyState(moneyAction, EPublicBillState.IsVerification))
            {
                pack.Subsite.IsEnabled = false;
                pack.Btype.IsEnabled = false;
                pack.Denominated.IsEnabled = false;
                pack.Currency.IsEnabled = false;
            }
            if (CheckModifyState(moneyAction, EPublicBillState.ReferenceOrder))
            {
                // For ReferenceOrder, the three FindControl results are used without null checks.
                // Forms carrying this flag must therefore contain UserCodeOrFullName, QueryFilter
                // and QueryPtype, or a NullReferenceException is thrown.
                pack.Preference.IsEnabled = false;
                (pack.Form.FindControl<DropDownEdit>("UserCodeOrFullName")).IsVisible = false;
                (pack.Form.FindControl<TextEdit>("QueryFilter")).IsVisible = false;
                (pack.Form.FindControl<Button>("QueryPtype")).IsVisible = false;
                pack.Subsite.IsEnabled = false;
                pack.Denominated.IsEnabled = false;
                pack.Btype.IsEnabled = false;
                pack.Currency.IsEnabled = false;
            }

            // BalancedForGoods applies the widest lock. Besides the parties and currency, it
            // freezes tax, discount, account selection, received money, preferential amounts,
            // pricing and promotion controls. The buttons it looks up by name are null-checked,
            // but the Pack members it uses directly are not.
            if (CheckModifyState(moneyAction, EPublicBillState.BalancedForGoods))
            {
                pack.Subsite.IsEnabled = false;
                pack.Btype.IsEnabled = false;
                pack.Denominated.IsEnabled = false;
                pack.Currency.IsEnabled = false;
                pack.Tax.IsEnabled = false;
                if (pack.Discount != null) pack.Discount.IsEnabled = false;
                pack.MultAtypeSelect.IsEnabled = false;
                if (pack.Atype != null) pack.Atype.IsEnabled = false;
                pack.TotalInmoney.IsEnabled = false;
                pack.Preference.IsEnabled = false;
                pack.AfterPreference.IsEnabled = false;

                var btnAllDiscount = pack.Form.FindControl<Button>("btnAllDiscount");
                if (btnAllDiscount != null) btnAllDiscount.IsEnabled = false;
                var btnInputMoney = pack.Form.FindControl<Button>("btnInputMoney");
                if (btnInputMoney != null) btnInputMoney.IsVisible = false;

                pack.costSaleCheck.IsEnabled = false;
                pack.ShowAllDiscount.IsEnabled = false;
                pack.PriceAdjust.IsEnabled = false;
                pack.VipInput.IsEnabled = false;
                var promoBtn = pack.Form.FindControl<Button>("PromoBtn");
                if (promoBtn != null) promoBtn.IsEnabled = false;

                // The invoice-type dropdown is locked only on sell and buy receipts.
                if (pack.BillType == BillType.SellReceipt || pack.BillType == BillType.BuyReceipt)
                {
                    var faPiaoType = pack.Form.FindControl<DropDownEdit>("FaPiaoType");
                    if (faPiaoType != null)
                        faPiaoType.IsEnabled = false;
                }
            }
            // The following called-by states each lock subsite and partner. They differ only in
            // whether Denominated and Currency are also locked.
            if (CheckModifyState(moneyAction, EPublicBillState.CalledByBuyInvoice))
            {
                pack.Subsite.IsEnabled = false;
                pack.Btype.IsEnabled = false;
                pack.Denominated.IsEnabled = false;
                pack.Currency.IsEnabled = false;
            }
            if (CheckModifyState(moneyAction, EPublicBillState.CalledByBuyBack))
            {
                pack.Subsite.IsEnabled = false;
                pack.Btype.IsEnabled = false;
            }
            if (CheckModifyState(moneyAction, EPublicBillState.CalledByBuyExchange))
            {
                pack.Subsite.IsEnabled = false;
                pack.Btype.IsEnabled = false;
                pack.Denominated.IsEnabled = false;
            }
            if (CheckModifyState(moneyAction, EPublicBillState.ReferenceBuyBill))
            {
                pack.Subsite.IsEnabled = false;
                pack.Btype.IsEnabled = false;
            }
            if (CheckModifyState(moneyAction, EPublicBillState.CalledBySaleInvoice))
            {
                pack.Subsite.IsEnabled = false;
                pack.Btype.IsEnabled = false;
                pack.Denominated.IsEnabled = false;
                pack.Currency.IsEnabled = false;
            }
            if (CheckModifyState(moneyAction, EPublicBillState.CalledBySaleBack))
            {
                pack.Subsite.IsEnabled = false;
                pack.Btype.IsEnabled = false;
            }
            if (CheckModifyState(moneyAction, EPublicBillState.CalledBySaleExchange))
            {
                pack.Subsite.IsEnabled = false;
                pack.Btype.IsEnabled = false;
                pack.Denominated.IsEnabled = false;
            }
            if (CheckModifyState(moneyAction, EPublicBillState.CalledByAppraisalBackBill))
            {
                pack.Subsite.IsEnabled = false;
                pack.Btype.IsEnabled = false;
                pack.Currency.IsEnabled = false;
            }
            if (CheckModifyState(moneyAction, EPublicBillState.CalledBySendBackBill))
            {
                pack.Subsite.IsEnabled = false;
                pack.Btype.IsEnabled = false;
                pack.Currency.IsEnabled = false;
            }
            if (CheckModifyState(moneyAction, EPublicBillState.CalledBySaleReceipt))
            {
                pack.Subsite.IsEnabled = false;
                pack.Btype.IsEnabled = false;
                pack.Denominated.IsEnabled = false;
                pack.Currency.IsEnabled = false;
            }
            if (CheckModifyState(moneyAction, EPublicBillState.CalledByBuyReceipt))
            {
                pack.Subsite.IsEnabled = false;
                pack.Btype.IsEnabled = false;
                pack.Denominated.IsEnabled = false;
                pack.Currency.IsEnabled = false;
            }

            // These checkboxes are locked by bill type alone, whatever the posted flags are.
            if (pack.BillType == BillType.AppraisalBillBack)
            {
                pack.chkBorrowToBuy.IsEnabled = false;
            }
            if (pack.BillType == BillType.SendBackBill)
            {
                pack.chkLendToSale.IsEnabled = false;
            }
            //借进单
            if (pack.chkBorrowToBuy.IsChecked && pack.BillType == BillType.AppraisalBillBack)
            {
                // When the bill was created from a borrow, the normal LoadOrder button is hidden
                // and LoadOldBorrow is shown in its place. LoadOldBorrow is not null-checked, so
                // it must exist on appraisal-back forms.
                pack.Subsite.IsEnabled = false;
                pack.Btype.IsEnabled = false;
                pack.LoadOrder.IsVisible = false;
                pack.Form.FindControl<Button>("LoadOldBorrow").IsVisible = true;
            }
            //借出单
            if (pack.chkLendToSale.IsChecked && pack.BillType == BillType.SendBackBill)
            {
                // The lend-to-sale case mirrors the borrow case, using LoadOldLend on send-back
                // bills.
                pack.Subsite.IsEnabled = false;
                pack.Btype.IsEnabled = false;
                pack.LoadOrder.IsVisible = false;
                pack.Form.FindControl<Button>("LoadOldLend").IsVisible = true;
            }
            //柜台零售单
            if (pack.BillType == BillType.PosSaleBill)
            {
                // On counter retail bills, the price-adjust type and the all-stock checkbox are
                // locked whenever the bill is posted.
                var info = pack.Form.FindControl<DropDownEdit>("AdPriceType");
                if (info != null) info.IsEnabled = false;
                pack.ChkAllStock.IsEnabled = false;
            }

            // A bill produced by shelving or picking has its goods lines fixed by that process.
            // Partner, stock, order loading, product query, import menus and the query filter are
            // all disabled.
            if (CheckModifyState(moneyAction, EPublicBillState.CalledByUPShelvesBill) || CheckModifyState(moneyAction, EPublicBillState.CalledByPickBill))
            {
                pack.Btype.IsEnabled = false;
                pack.stockEdit.IsEnabled = false;
                pack.LoadOrder.IsEnabled = false;
                pack.QueryPtype.IsEnabled = false;
                pack.QueryPtype.IsEnabled = false;

                // Menu items are looked up by name and cast with `as`. Each one is therefore
                // skipped when it is missing or is not a MenuItem. The variable is reused for each
                // lookup.
                var importBill = pack.Form.FindControl("ImportBill") as MenuItem;
                if (importBill != null) importBill.IsEnabled = false;
                importBill = pack.Form.FindControl("StockQtyInTime") as MenuItem;
                if (importBill != null) importBill.IsEnabled = false;
                importBill = pack.Form.FindControl("ProduceModel") as MenuItem;
                if (importBill != null) importBill.IsEnabled = false;
                importBill = pack.Form.FindControl("btnImport") as MenuItem;
                if (importBill != null) importBill.IsEnabled = false;
                var queryFilter = pack.Form.FindControl<TextEdit>("QueryFilter");
                if (queryFilter != null) queryFilter.IsEnabled = false;

                // Exactly one grid has its line-editing columns locked. With the shelving flag and
                // a GridIn present, GridIn is chosen. Otherwise, with the picking flag and a
                // GridOut present, GridOut is chosen. Any other case falls back to Grid. For
                // example, if both flags are set and GridIn exists, only GridIn is locked. If the
                // flag is shelving but GridIn is null, the code goes on to the picking check and
                // then to Grid.
                if (CheckModifyState(moneyAction, EPublicBillState.CalledByUPShelvesBill) && pack.GridIn != null)
                {
                    // FindColumn results are not null-checked. Each listed column, including
                    // deleteColumn, must exist in the chosen grid. Hiding deleteColumn stops rows
                    // from being removed.
                    pack.GridIn.FindColumn("ktypeid").IsEnabled = false;
                    pack.GridIn.FindColumn("cargoid").IsEnabled = false;
                    pack.GridIn.FindColumn("usercode").IsEnabled = false;
                    pack.GridIn.FindColumn("fullname").IsEnabled = false;
                    pack.GridIn.FindColumn("entrycode").IsEnabled = false;
                    pack.GridIn.FindColumn("goodsnumber").IsEnabled = false;
                    pack.GridIn.FindColumn("itemid").IsEnabled = false;
                    pack.GridIn.FindColumn("serialsel").IsEnabled = false;
                    pack.GridIn.FindColumn("mqty").IsEnabled = false;
                    pack.GridIn.FindColumn("qty").IsEnabled = false;
                    pack.GridIn.FindColumn("deleteColumn").IsVisible = false;
                }
                else if (CheckModifyState(moneyAction, EPublicBillState.CalledByPickBill) && pack.GridOut != null)
                {
                    // This is the picking counterpart of the GridIn block, with the same column
                    // list applied to the outgoing grid.
                    pack.GridOut.FindColumn("ktypeid").IsEnabled = false;
                    pack.GridOut.FindColumn("cargoid").IsEnabled = false;
                    pack.GridOut.FindColumn("usercode").IsEnabled = false;
                    pack.GridOut.FindColumn("fullname").IsEnabled = false;
                    pack.GridOut.FindColumn("entrycode").IsEnabled = false;
                    pack.GridOut.FindColumn("goodsnumber").IsEnabled = false;
                    pack.GridOut.FindColumn("itemid").IsEnabled = false;
                    pack.GridOut.FindColumn("serialsel").IsEnabled = false;
                    pack.GridOut.FindColumn("mqty").IsEnabled = false;
                    pack.GridOut.FindColumn("qty").IsEnabled = false;
                    pack.GridOut.FindColumn("deleteColumn").IsVisible = false;
                }
                else
                {
                    // The fallback targets the main Grid, which must then exist and contain every
                    // listed column.
                    pack.Grid.FindColumn("ktypeid").IsEnabled = false;
                    pack.Grid.FindColumn("cargoid").IsEnabled = false;
                    pack.Grid.FindColumn("usercode").IsEnabled = false;
                    pack.Grid.FindColumn("fullname").IsEnabled = false;
                    pack.Grid.FindColumn("entrycode").IsEnabled = false;
                    pack.Grid.FindColumn("goodsnumber").IsEnabled = false;
                    pack.Grid.FindColumn("itemid").IsEnabled = false;
                    pack.Grid.FindColumn("serialsel").IsEnabled = false;
                    pack.Grid.FindColumn("mqty").IsEnabled = false;
                    pack.Grid.FindColumn("qty").IsEnabled = false;
                    pack.Grid.FindColumn("deleteColumn").IsVisible = false;
                }
            }
        }
    }
}
