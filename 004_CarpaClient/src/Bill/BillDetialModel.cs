/*
 * Wraps one bill detail row, supplied as an IHashObject, in typed properties that serve both
 * IBillClientDetailModel and IBillDetailModel. The constructor reads each value once by its
 * lowercase key, and most reads supply a default through FormatData.GetHashObject or GetValue.
 * Most money, price, quantity, discount and unit-rate values pass through the matching FormatData
 * formatter, so they get the same rounding that the validations in this namespace compare against.
 * The raw row is kept in DetailData, so keys without a property can still be read. The properties
 * are plain auto-properties and do not write back to that row.
 */
#region

using System.Collections;
using CarpaClient;
using CarpaClient.Bill;
using Carpa.Collections;
using CarpaServer.Bill.Proxy;

#endregion

namespace CarpaClient.Bill
{
    public class BillDetialModel : IBillClientDetailModel, IBillDetailModel
    {
        #region IBillDetailModel 成员

        public string KtypeID { get; set; }
        public IHashObject DetailData { get; set; }
        public string JobNumber { get; set; }
        public bool Gifts { get; set; }
        public string PtypeID { get; set; }
        public decimal Discount { get; set; }
        public decimal DiscountTotal { get; set; }
        public string KuserCode { get; set; }
        public string KWtypeID { get; set; }
        public string KWuserCode { get; set; }
        public string ProduceDate { get; set; }
        public string UsefulEndDate { get; set; }
        public decimal Price { get; set; }
        public string PuserCode { get; set; }
        public int RowIndex { get; set; }
        public decimal TaxTotal { get; set; }
        public decimal Total { get; set; }
        public decimal ToQty { get; set; }
        public decimal Qty { get; set; }
        public decimal URate { get; set; }
        public decimal SideQty { get; set; }
        public decimal PgHolInQty { get; set; }
        public int GoodsNo { get; set; }
        public string KtypeID2 { get; set; }
        public string State { get; set; }
        public decimal HanTaxTotal { get; set; }
        public decimal ScPrice { get; set; }
        public decimal UCode { get; set; }
        public decimal CurQty { get; set; }
        public decimal CurTotal { get; set; }
        public decimal NoTotal { get; set; }
        public decimal NoQty { get; set; }
        public decimal finNoTotal { get; set; }
        public decimal finNoQty { get; set; }
        public string VchCode { get; set; }
        public string DlyOrder { get; set; }
        public int TypeState { get; set; }
        public int TmpDlyOrder { get; set; }
        public int UpNumber { get; set; }
        public decimal AuditCostPrice { get; set; }
        public decimal StuffTotal { get; set; }
        public decimal MenTotal { get; set; }
        public decimal ProdureTotal { get; set; }
        public string BlockNo { get; set; }
        public decimal AcceptQty { get; set; }
        public decimal AcceptSideQty { get; set; }
        public IList SnDetails { get; set; }
        public string SlTypeId { get; set; }
        public string SlTypeId2 { get; set; }


        #endregion

        /// <summary>
        /// Reads data directly with no null check, so data must not be null. After construction,
        /// the properties do not follow later changes to the row.
        /// </summary>
        public BillDetialModel(IHashObject data)
        {
            KtypeID = data.GetValue<string>("ktypeid");
            DetailData = data;
            JobNumber = data.GetValue<string>("jobnumber");
            // Gifts and State both come from the "pstutas" key. Gifts is true only when that text
            // equals the fixed status string exactly, while State keeps the raw text, or an empty
            // string when the key is missing.
            Gifts = data.GetValue<string>("pstutas") == "赠品";
            PtypeID = data.GetValue<string>("ptypeid");
            // Discount defaults to 1.00 rather than 0.00 like the other amounts, so a row without
            // a "discount" key gets a discount of one, not zero.
            Discount =
                FormatData.FormatDiscount(FormatData.GetHashObject<decimal>(data, "discount", 1.00M));
            DiscountTotal =
                FormatData.FormatTotal(FormatData.GetHashObject<decimal>(data, "discounttotal", 0.00M));
            KuserCode = data.GetValue<string>("kusercode");
            KWtypeID = data.GetValue<string>("kwtypeid");
            KWuserCode = data.GetValue<string>("kwusercode");
            ProduceDate = data.GetValue<string>("prodate");
            UsefulEndDate = data.GetValue<string>("usefulenddate");
            Price =
                FormatData.FormatPrice(FormatData.GetHashObject<decimal>(data, "price", 0.00M));
            PuserCode = data.GetValue<string>("pusercode");
            // "__rowIndex" is taken as zero-based and shifted to one-based. For example, stored 0
            // gives RowIndex 1, and a missing key also gives 1.
            RowIndex = FormatData.GetHashObject<int>(data, "__rowIndex", 0) + 1;
            TaxTotal =
                FormatData.FormatTotal(FormatData.GetHashObject<decimal>(data, "taxtotal", 0.00M));
            // Total first reads the value as a string, so a missing or empty "total" becomes 0.00
            // before any decimal conversion is tried. For example, "" gives 0.00 and "12.5" is
            // read as a decimal and then formatted.
            Total =
                FormatData.FormatTotal(
                    string.IsNullOrEmpty(data.GetValue<string>("total", string.Empty))
                        ? 0.00M
                        : data.GetValue<decimal>("total", 0.00M));
            ToQty =
                FormatData.FormatQty(FormatData.GetHashObject<decimal>(data, "toqty", 0.00M));
            Qty =
                FormatData.FormatQty(FormatData.GetHashObject<decimal>(data, "qty", 0.00M));
            URate =
                FormatData.FormatUnitRate(FormatData.GetHashObject<decimal>(data, "urate", 0.00M));
            SideQty =
                FormatData.FormatQty(FormatData.GetHashObject<decimal>(data, "sideqty", 0.00M));
            PgHolInQty =
                FormatData.FormatQty(FormatData.GetHashObject<decimal>(data, "pgholinqty", 0.00M));
            GoodsNo = FormatData.GetHashObject<int>(data, "goodsno", 0);
            // KtypeID2 and State pass an explicit empty-string default, while KtypeID and the
            // other plain GetValue<string> reads above pass none.
            KtypeID2 = data.GetValue<string>("ktypeid2", string.Empty);
            State = data.GetValue<string>("pstutas", string.Empty);
            HanTaxTotal =
                FormatData.FormatTotal(FormatData.GetHashObject<decimal>(data, "hantaxtotal", 0.00M));
            ScPrice =
                FormatData.FormatPrice(FormatData.GetHashObject<decimal>(data, "scprice", 0.00M));
            // UCode comes from the "unit" key and, unlike the quantities around it, is not
            // formatted.
            UCode = FormatData.GetHashObject<decimal>(data, "unit", 0.00M);
            CurQty =
                FormatData.FormatQty(FormatData.GetHashObject<decimal>(data, "curqty", 0.00M));
            // CurTotal through finNoQty are read without a formatter, so they keep whatever
            // precision the row holds. AuditCostPrice, AcceptQty and AcceptSideQty below are read
            // the same way.
            CurTotal = FormatData.GetHashObject<decimal>(data, "curtotal", 0.00M);
            NoTotal = FormatData.GetHashObject<decimal>(data, "nototal", 0.00M);
            NoQty = FormatData.GetHashObject<decimal>(data, "noqty", 0.00M);
            finNoTotal = FormatData.GetHashObject<decimal>(data, "finnototal", 0.00M);
            finNoQty = FormatData.GetHashObject<decimal>(data, "finnoqty", 0.00M);
            // VchCode, DlyOrder and BlockNo are kept as strings with an empty-string default, not
            // parsed into numbers.
            VchCode = FormatData.GetHashObject<string>(data, "vchcode", string.Empty);
            DlyOrder = FormatData.GetHashObject<string>(data, "dlyorder", string.Empty);
            TypeState = FormatData.GetHashObject<int>(data, "typestate", 0);
            TmpDlyOrder = FormatData.GetHashObject<int>(data, "tmpdlyorder", 0);
            UpNumber = FormatData.GetHashObject<int>(data, "upnumber", 0);
            AuditCostPrice = FormatData.GetHashObject<decimal>(data, "auditcostprice", 0.00M);
            // StuffTotal, MenTotal and ProdureTotal each get the same total rounding as Total and
            // TaxTotal.
            StuffTotal =
                FormatData.FormatTotal(FormatData.GetHashObject<decimal>(data, "stufftotal", 0.00M));
            MenTotal =
                FormatData.FormatTotal(FormatData.GetHashObject<decimal>(data, "mentotal", 0.00M));
            ProdureTotal =
                FormatData.FormatTotal(FormatData.GetHashObject<decimal>(data, "produretotal", 0.00M));
            BlockNo = FormatData.GetHashObject<string>(data, "blockno", string.Empty);
            AcceptQty = FormatData.GetHashObject<decimal>(data, "acceptqty", 0.00M);
            AcceptSideQty = FormatData.GetHashObject<decimal>(data, "acceptsideqty", 0.00M);
            // SnDetails and the two SlTypeId values are read with GetValue and no default
            // argument, like KtypeID.
            SnDetails = data.GetValue<IList>("sndetails");
            SlTypeId = data.GetValue<string>("sltypeid");
            SlTypeId2 = data.GetValue<string>("sltypeid2");
        }
    }
}
