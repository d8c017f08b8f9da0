/*
 * Contracts and small shared types for the bill client. IGoodsService and the two interfaces that
 * extend it each add one lookup. Their members either return an IHashObject or IList directly or
 * hand the result to a WebServiceSucceedEventHandler callback. The flag enums combine their
 * members bitwise, while the plain enums are compared by value. The delegates fix the signatures
 * of hooks that other code supplies.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Common;
using System.Collections.Generic;

namespace CarpaClient.Vch
{
    /// <summary>
    /// For the members that take onSuccess, the result arrives only through the callback. Code
    /// placed after such a call cannot rely on that result having been delivered yet.
    /// </summary>
    public interface IGoodsService
    {
        void ShowWaiting(System.Windows.UIElement waitingParentElement, string waitingText);
        void Save(IHashObject bill, WebServiceSucceedEventHandler<IList> onSuccess);
        void BillAuditing(bool ifConfirm, int billIndexType, int billNumberId, WebServiceSucceedEventHandler onSuccess);
        void GetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess);
        IHashObject BillQueryBaseInfo(string dbtype, string queryCode);
        IHashObject QueryBaseInfo(HashObject param);
        IHashObject GetBtypePrintInfo(string btypeId, string stypeId);
        IHashObject GridQueryInfo(HashObject param);
        IHashObject GetDefaultCargo(string typeid);
        IHashObject GetStockName(string typeid);
        IHashObject QueryPtypeEntryCode(HashObject param);
        void QueryPtypeEntryCodeAndPtypeExt(HashObject info, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess);
        void QueryPtypeBaseInfoByAllData(HashObject info, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess);
        IList GetCustomerCode(string btypeid, IList details);
        IHashObject GetStockPrintInfo(IHashObject stockIn);
        void ChangeBillDateGetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess);
        void ChangeEtypeKtypeGetNewBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess);
        void QueryPtypeVipDiscountPrice(IList bill, string vipCountType,decimal CardTypeDiscount,Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess);
        void QueryRITypeVipDiscountPrice(IList bill, IHashObject VipInfo,
            Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess);
        void LoadOldBill(string billnumberId, int billtype, string ktypeid, string idStr, WebServiceSucceedEventHandler<IHashObject> onSuccess);
    }

    /// <summary>
    /// The values are set explicitly, so stored 0 and 1 keep their meaning even if the members are
    /// reordered.
    /// </summary>
    public enum SAVEBILLFLAG
    {
        DRAFT = 0,      //草稿
        PASS = 1        //保存
    }
}
namespace CarpaClient.Vch
{
    /// <summary>
    /// Every member except NotAnyBillCall is one distinct bit, and the bit worth 1 is unused.
    /// States combine with |; for example, BalancedForBill | IsVerification = 6. To test one state,
    /// mask it, as in (state &amp; CalledBySaleBack) != 0.
    /// </summary>
    [Flags]
    public enum EPublicBillState
    {
        /// <summary>
        /// Because this member is zero, HasFlag(NotAnyBillCall) is true for every value. Test for
        /// "no state" with == instead.
        /// </summary>
        NotAnyBillCall = 0,
        BalancedForBill = 2,
        IsVerification = 4,
        BalancedForGoods = 8,
        CalledByBuyInvoice = 0x10,
        CalledByBuyBack = 0x20,
        CalledByBuyExchange = 0x40,
        CalledByBuyFeeShare = 0x80,
        ReferenceBuyBill = 0x100,
        CalledBySaleInvoice = 0x200,
        CalledBySaleBack = 0x400,
        CalledBySaleExchange = 0x800,
        CalledBySaleFeeShare = 0x1000,
        PromoSate = 0x2000,
        ReferenceOrder = 0x4000,
        ReferenceSaleBill = 0x8000,
        /// <summary>
        /// The decimal values carry on the doubling. 65536 is 0x10000 and 2097152 is 0x200000, and
        /// 8388608 (0x800000) is the highest bit used.
        /// </summary>
        CalledByBuyReceipt = 65536,//0x10000 
        CalledByAppraisalBackBill = 0x20000,
        CalledByAdpriceBill = 0x40000,
        CalledBySendBackBill = 0x80000,
        CalledBySaleReceipt = 0x100000,
        CalledByUPShelvesBill = 2097152,
        CalledByPickBill = 4194304,
        CalledByTransportBill = 8388608,

    }
}
namespace CarpaClient.Vch
{
    /// <summary>
    /// No values are given, so None is 0 and each later member is one more than the one before.
    /// Inserting a member shifts every value after it.
    /// </summary>
    public enum EVipCardType
    {
        None,      
        RD,
        RF,
        RF330,
        UDRR310,
    }
}
namespace CarpaClient.Vch
{
    public delegate void DAfterRunner(Galbenia.Windows.Controls.SelectorSelectedEventArgs e, Galbenia.Windows.Controls.DataGrid grid, IList data, bool ifMult);
    public delegate void DAfterSelector(IHashObject data_);
    public delegate void DAfterSaveRunner(Bill data, IHashObject data_, SaveResult result_);
}
namespace CarpaClient.Vch
{
    
	/// <summary>
	/// An implementer must supply this lookup as well as every IGoodsService member.
	/// </summary>
	public interface IBaseTypeSelectorService : IGoodsService 
	{
        IHashObject GetAssistCheckItemIdenty(IHashObject param);
	}
}
namespace CarpaClient.Vch
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    public delegate HashObject RowDataConverter(IHashObject selectedData);
}
namespace CarpaClient.Vch
{
    using Carpa.Collections;
    using System;
    using System.Runtime.CompilerServices;
 
    public delegate void RowDataAccountQtyAndVirtualStockQty(IHashObject rowData, IHashObject selectedData);
}
namespace CarpaClient.Vch.PriceRules
{
    /// <summary>
    /// Create needs both the bill UI and the grid calculator to build the PriceHandler it returns.
    /// </summary>
    public interface IPriceHandlerFacotry
    {
        PriceHandler Create(CarpaClient.Vch.GoodsBillUI ui, GridCalcRunnerNew computeHandler);
    }
}
namespace CarpaClient.Vch
{
    /// <summary>
    /// Like IBaseTypeSelectorService, this extends IGoodsService with one IHashObject lookup.
    /// </summary>
    public interface IVoucherService : IGoodsService
    {
        IHashObject GetAccountIdentity(IHashObject data);
    }
}
namespace CarpaClient.Vch
{
    using Carpa.Collections;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Collections.Generic;

    public interface IBill
    {
        void FromHash(IHashObject obj);
    }
}
namespace CarpaClient.Vch
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The twelve members use single bits from 1 to 0x800, so any mix can be stored in one value.
    /// For example, Price | DiscountPrice | TaxPrice = 0xE00.
    /// </summary>
    [Flags]
    public enum NumericComputeState
    {
        None = 0,
        CurMSalePrice = 1,
        CurmDiscountPrice = 2,
        CurmTaxPrice = 4,
        NSalePrice = 8,
        NDiscountPrice = 0x10,
        NTaxPrice = 0x20,
        MSalePrice = 0x40,
        MDiscountPrice = 0x80,
        MTaxPrice = 0x100,
        Price = 0x200,
        DiscountPrice = 0x400,
        TaxPrice = 0x800
    }
}
namespace CarpaClient.Vch.PriceRules
{
    using System;

    /// <summary>
    /// The numbering starts at 1, so default(PriceTrackType) is 0, which matches no named member.
    /// </summary>
    public enum PriceTrackType
    {
        Price = 1,
        Discount = 2,
        PriceAndDiscount = 3,
        DiscountPrice = 4,
        TaxPriceAndDiscount = 5
    }
}
namespace CarpaClient.Vch
{
    using System;

    /// <summary>
    /// This interface does not extend IGoodsService, although its BillAuditing and GetNewBillCode
    /// have the same signatures there. Every member reports through a callback.
    /// </summary>
    public interface INoGridBillUitls
    {
        void BillAuditing(bool ifConfirm, int billIndexType, int billNumberId, WebServiceSucceedEventHandler onSuccess);
        void GetNewBillCode(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess);
        void Refresh(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess);
        void SaveData(IHashObject obj, WebServiceSucceedEventHandler<IList> onSuccess);

 
    }
}
namespace CarpaClient.Vch
{
    using System;
    using System.Collections;

    public interface ISeniorPrice
    {
        /// <summary>
        /// Because items is declared with params, callers may pass any number of items, including
        /// none.
        /// </summary>
        bool RunPlan<T>(IHashObject _rowData, IHashObject _selectedData, params T[] items);
    }
}
namespace CarpaClient.Vch
{
    using System;

    /// <summary>
    /// The delegate takes no arguments and returns nothing, so a handler must get any rate it needs
    /// from its own state.
    /// </summary>
    public delegate void TriggerRateChange();
}
