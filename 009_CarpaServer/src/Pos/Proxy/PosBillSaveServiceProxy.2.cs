using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Pos.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.Pos.PosBillSaveService
    /// </summary>
    public class PosBillSaveServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// 默认构造。
        /// </summary>
        public PosBillSaveServiceProxy() : base("CarpaServer/CarpaServer.Pos.PosBillSaveService.ajax")
        {
        }
        /// <summary>
        /// Web Method 定义：public String ValidateUploadBill(String posid, String guids, String database)
        /// </summary>
        public void ValidateUploadBill(String posid, String guids, String database, WebServiceSucceedEventHandler<String> onSuccess)
        {
			// The key names must match the server parameter names in the summary above, and the
			// two arrays must stay in the same order. A renamed or reordered key sends the value
			// under the wrong name.
			this.Invoke("ValidateUploadBill", new HashObject(new String[] { "posid", "guids", "database" }, new Object[] { posid, guids, database }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public bool SaveBill(String billstring, String database)
        /// </summary>
        public void SaveBill(String billstring, String database, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
			// The bill travels as one string in billstring. The Boolean result reaches onSuccess
			// only when the call completes, so callers must not treat the bill as saved before
			// then.
			this.Invoke("SaveBill", new HashObject(new String[] { "billstring", "database" }, new Object[] { billstring, database }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public bool SavDepositBill(String billstring, String database)
        /// </summary>
        public void SavDepositBill(String billstring, String database, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
			// The method name is spelled SavDepositBill because it must equal the server method's
			// name exactly. Correcting the spelling here alone would call a method that the
			// summary does not list.
			this.Invoke("SavDepositBill", new HashObject(new String[] { "billstring", "database" }, new Object[] { billstring, database }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public bool AddPosVipMoneyLog(String VipCardCode, Decimal vipmoney, String database, String PosName, String DanjuId, String BillData, String TotalMoney)
        /// </summary>
        public void AddPosVipMoneyLog(String VipCardCode, Decimal vipmoney, String database, String PosName, String DanjuId, String BillData, String TotalMoney, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
			// vipmoney is the only Decimal here, while TotalMoney goes as a String. Keep each
			// value's type as the server signature declares it rather than converting them to
			// match each other.
			this.Invoke("AddPosVipMoneyLog", new HashObject(new String[] { "VipCardCode", "vipmoney", "database", "PosName", "DanjuId", "BillData", "TotalMoney" }, new Object[] { VipCardCode, vipmoney, database, PosName, DanjuId, BillData, TotalMoney }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public bool UpdateVipCardInfo(String vipcardaccountjson, int posid, String database)
        /// </summary>
        public void UpdateVipCardInfo(String vipcardaccountjson, int posid, String database, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
			// posid is an int here, while ValidateUploadBill sends posid as a String. Each call
			// follows its own server signature.
			this.Invoke("UpdateVipCardInfo", new HashObject(new String[] { "vipcardaccountjson", "posid", "database" }, new Object[] { vipcardaccountjson, posid, database }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public bool UpdateCouponCodeInfo(String CouponCodes, bool isBackBill, String database)
        /// </summary>
        public void UpdateCouponCodeInfo(String CouponCodes, Boolean isBackBill, String database, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
			// isBackBill is sent as a Boolean under that exact key, alongside the coupon codes
			// string.
			this.Invoke("UpdateCouponCodeInfo", new HashObject(new String[] { "CouponCodes", "isBackBill", "database" }, new Object[] { CouponCodes, isBackBill, database }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public bool SendVipConsumSMS(String vipcardid, String database, String BeforeCent, String CurrentCent, String VipBeforeMoney, String VipCurrentMoney, String TotalInMoney, String SaveInCzMoney, String sFullName, String kFullName, String posFullName)
        /// </summary>
        public void SendVipConsumSMS(String vipcardid, String database, String BeforeCent, String CurrentCent, String VipBeforeMoney, String VipCurrentMoney, String TotalInMoney, String SaveInCzMoney, String sFullName, String kFullName, String posFullName, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
			// Eleven keys and eleven values are paired by position. When adding or removing a
			// parameter, edit both arrays at the same index, or every later value shifts onto the
			// wrong key.
			this.Invoke("SendVipConsumSMS", new HashObject(new String[] { "vipcardid", "database", "BeforeCent", "CurrentCent", "VipBeforeMoney", "VipCurrentMoney", "TotalInMoney", "SaveInCzMoney", "sFullName", "kFullName", "posFullName" }, new Object[] { vipcardid, database, BeforeCent, CurrentCent, VipBeforeMoney, VipCurrentMoney, TotalInMoney, SaveInCzMoney, sFullName, kFullName, posFullName }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public bool UpdateVipTotal(String vipcardcode, String vipmoneytotal, String database)
        /// </summary>
        public void UpdateVipTotal(String vipcardcode, String vipmoneytotal, String database, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
			// vipmoneytotal is passed as a String, not a number, matching the server signature.
			this.Invoke("UpdateVipTotal", new HashObject(new String[] { "vipcardcode", "vipmoneytotal", "database" }, new Object[] { vipcardcode, vipmoneytotal, database }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public int GetPtypeVipCardCent(int VipCardID, String database, String details)
        /// </summary>
        public void GetPtypeVipCardCent(int VipCardID, String database, String details, WebServiceSucceedEventHandler<Int32> onSuccess)
        {
			// The result arrives in onSuccess as an Int32.
			this.Invoke("GetPtypeVipCardCent", new HashObject(new String[] { "VipCardID", "database", "details" }, new Object[] { VipCardID, database, details }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public String GetReduceVipCardCent(int VipCardID, String BillDate, String OperatorId, String JFPayTotal, String database)
        /// </summary>
        public void GetReduceVipCardCent(int VipCardID, String BillDate, String OperatorId, String JFPayTotal, String database, WebServiceSucceedEventHandler<String> onSuccess)
        {
			// VipCardID is an int, while BillDate, OperatorId and JFPayTotal are passed as
			// strings, as the server signature declares.
			this.Invoke("GetReduceVipCardCent", new HashObject(new String[] { "VipCardID", "BillDate", "OperatorId", "JFPayTotal", "database" }, new Object[] { VipCardID, BillDate, OperatorId, JFPayTotal, database }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public void BeingCombineBill(String database)
        /// </summary>
        public void BeingCombineBill(String database, WebServiceSucceedEventHandler onSuccess)
        {
			// The server method returns void, so the non-generic handler is used and onSuccess
			// receives no value.
			this.Invoke("BeingCombineBill", new HashObject(new String[] { "database" }, new Object[] { database }), onSuccess, null);
        }

    }
}
