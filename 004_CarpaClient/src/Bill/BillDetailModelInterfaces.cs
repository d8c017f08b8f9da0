using System.Collections;
using Carpa.Collections;

namespace CarpaClient.Bill
{
    /// <summary>
    /// One detail row of a bill (BillDetialModel reads it from the row's data).
    /// </summary>
    public interface IBillDetailModel
    {
        string KtypeID { get; set; }
        IHashObject DetailData { get; set; }
        string JobNumber { get; set; }
        bool Gifts { get; set; }
        string PtypeID { get; set; }
        decimal Discount { get; set; }
        decimal DiscountTotal { get; set; }
        string KuserCode { get; set; }
        string KWtypeID { get; set; }
        string KWuserCode { get; set; }
        string ProduceDate { get; set; }
        string UsefulEndDate { get; set; }
        decimal Price { get; set; }
        string PuserCode { get; set; }
        int RowIndex { get; set; }
        decimal TaxTotal { get; set; }
        decimal Total { get; set; }
        decimal ToQty { get; set; }
        decimal Qty { get; set; }
        decimal URate { get; set; }
        decimal SideQty { get; set; }
        decimal PgHolInQty { get; set; }
        int GoodsNo { get; set; }
        string KtypeID2 { get; set; }
        string State { get; set; }
        decimal HanTaxTotal { get; set; }
        decimal ScPrice { get; set; }
        decimal UCode { get; set; }
        decimal CurQty { get; set; }
        decimal CurTotal { get; set; }
        decimal NoTotal { get; set; }
        decimal NoQty { get; set; }
        decimal finNoTotal { get; set; }
        decimal finNoQty { get; set; }
        string VchCode { get; set; }
        string DlyOrder { get; set; }
        int TypeState { get; set; }
        int TmpDlyOrder { get; set; }
        int UpNumber { get; set; }
        decimal AuditCostPrice { get; set; }
        decimal StuffTotal { get; set; }
        decimal MenTotal { get; set; }
        decimal ProdureTotal { get; set; }
        string BlockNo { get; set; }
        decimal AcceptQty { get; set; }
        decimal AcceptSideQty { get; set; }
        IList SnDetails { get; set; }
        string SlTypeId { get; set; }
        string SlTypeId2 { get; set; }
    }

    /// <summary>
    /// A detail row as a bill model holds it in its BillDetials.
    /// </summary>
    public interface IBillClientDetailModel : IBillDetailModel
    {
    }
}
