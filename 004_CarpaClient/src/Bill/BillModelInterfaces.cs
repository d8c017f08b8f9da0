using System.Collections;
using Carpa.Collections;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Bill
{
    /// <summary>
    /// The bill type of a bill model and whether it keeps a warehouse per row (BillModel and its kinds implement it).
    /// </summary>
    public interface IBillModel
    {
        VchType VchType { get; set; }
        IList BillDetials { get; set; }
        bool MutilStock { get; set; }
    }

    /// <summary>
    /// A bill as the client's pages and checks read it: its header, read from the bill's data
    /// (BindData), and its detail rows (BillDetials, each an IBillClientDetailModel).
    /// </summary>
    public interface IBillClientModel : IBillModel
    {
        bool JobNumberBill { get; set; }
        IList BillDetials { get; set; }
        bool DiscountBill { get; set; }
        string VipCardID { get; set; }
        string StorageCard { get; set; }
        BillType BillType { get; set; }
        string KtypeID { get; set; }
        string AtypeID { get; set; }
        string KtypeID2 { get; set; }
        string BillNumber { get; set; }
        string Summary { get; set; }
        string InputNo { get; set; }
        bool LayeredAudits { get; set; }
        IHashObject FormData { get; }
        bool Admin { get; set; }
        int VchCode { get; set; }
        string BillDate { get; set; }
        string GatheringDate { get; set; }
        decimal PreferenTotal { get; set; }
        decimal GatherTotal { get; set; }
        decimal DefDiscount { get; set; }
        decimal VipDiscount { get; set; }
        string BtypeID { get; set; }
        string GatherBtypeID { get; set; }
        int Draft { get; set; }
        string RedWord { get; set; }
        string RedOld { get; set; }
        string EtypeID { get; set; }
        string DtypeID { get; set; }
        string MtypeID { get; set; }
        bool TaxBill { get; set; }
        string EfullName { get; set; }
        string EuserCode { get; set; }
        string DfullName { get; set; }
        string DuserCode { get; set; }
        string MfullName { get; set; }
        string MuserCode { get; set; }
        string BfullName { get; set; }
        string BuserCode { get; set; }
        string KfullName { get; set; }
        string KuserCode { get; set; }
        int YearPeriod { get; set; }
        bool IsRetail { get; set; }
        int MenId { get; set; }
        int State { get; set; }
        string ArrivalDate { get; set; }
        int InvoiceMode { get; set; }
        int InvoiceType { get; set; }
        string LXTypeID { get; set; }
        int BillBalanceMode { get; set; }
        string MdTypeId { get; set; }
        string SlTypeId { get; set; }
        string SlTypeId2 { get; set; }
        void BindData(IHashObject data);
    }

    /// <summary>
    /// Which version of the system a bill is kept in (Free/Save/Export/SaleBill, as BillModel
    /// names them).
    /// </summary>
    public enum SystemVersion
    {
        Free,
        Save,
        Export,
        SaleBill
    }
}
