/*
 * Lets client code call the BackCreateAccountService ajax endpoint as ordinary methods. Most
 * operations come as a pair: a void overload that passes onSuccess to the base Invoke, and one
 * that returns Invoke's result. BackCreate has only the callback form. GetAccountIniInfo and
 * BackCreate send the same three arguments, so a caller can reuse one set of values for both. Each
 * request is a HashObject built from a names array and a values array in matching order.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
    public class BackCreateAccountServiceProxy : Carpa.Net.PageServiceProxy
    {
        public BackCreateAccountServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.BackCreateAccountService.ajax")
        {
        }
        
        public void GetAccountIniInfo(string stypeid, int ckAccount, int ckBuisness, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // ckAccount and ckBuisness are ints: GetAccountIniInfo("S1", 1, 0, handler) sends
            // stypeid "S1", ckAccount 1 and ckBuisness 0.
            string[] names = new string[] { 
                    "stypeid",
                    "ckAccount",
                    "ckBuisness",
                 };
            object[] values = new object[] { 
                    stypeid,
                    ckAccount,
                    ckBuisness,
                 };
            // The string result is delivered to onSuccess, not returned.
            base.Invoke<string>("GetAccountIniInfo", new HashObject(names, values), onSuccess);
        }

        public string GetAccountIniInfo(string stypeid, int ckAccount, int ckBuisness)
        {
            string[] names = new string[] { 
                    "stypeid",
                    "ckAccount",
                    "ckBuisness",
                 };
            object[] values = new object[] { 
                    stypeid,
                    ckAccount,
                    ckBuisness,
                 };
            // Same three-key request as above, with the string returned to the caller.
            return ((string)(base.Invoke<string>("GetAccountIniInfo", new HashObject(names, values))));
        }

        public void BackCreate(string stypeid, int ckAccount, int ckBuisness, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            string[] names = new string[] { 
                    "stypeid",
                    "ckAccount",
                    "ckBuisness",
                 };
            object[] values = new object[] { 
                    stypeid,
                    ckAccount,
                    ckBuisness,
                 };
            // Only the callback overload exists for BackCreate, so its IList result is available
            // only through onSuccess.
            base.Invoke<System.Collections.IList>("BackCreate", new HashObject(names, values), onSuccess);
        }

        public void IsWebHostSepre(WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            // Sends an empty HashObject; the bool answer comes from the service, not from any
            // argument.
            base.Invoke<bool>("IsWebHostSepre", new HashObject(), onSuccess);
        }

        public bool IsWebHostSepre()
        {
            return ((bool)(base.Invoke<bool>("IsWebHostSepre", new HashObject())));
        }

        /// <summary>
        /// 数据库ID连锁开关
        /// </summary>
        public void RelationSys(string stypeids, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The key is stypeids, plural, unlike stypeid in the other calls; both overloads must
            // keep that spelling.
            string[] names = new string[] { 
                    "stypeids",
                 };
            object[] values = new object[] { 
                    stypeids,
                 };
            base.Invoke<bool>("RelationSys", new HashObject(names, values), onSuccess);
        }

        /// <summary>
        /// 数据库ID连锁开关
        /// </summary>
        public bool RelationSys(string stypeids)
        {
            string[] names = new string[] { 
                    "stypeids",
                 };
            object[] values = new object[] { 
                    stypeids,
                 };
            return ((bool)(base.Invoke<bool>("RelationSys", new HashObject(names, values))));
        }

        /// <summary>
        /// 判断是否存在未审核的佣金结算单
        /// </summary>
        public void ExistsAuditCommissionBill(string stypeid, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            string[] names = new string[] { 
                    "stypeid",
                 };
            object[] values = new object[] { 
                    stypeid,
                 };
            // Sends only stypeid, and the bool reaches the caller through onSuccess.
            base.Invoke<bool>("ExistsAuditCommissionBill", new HashObject(names, values), onSuccess);
        }

        /// <summary>
        /// 判断是否存在未审核的佣金结算单
        /// </summary>
        public bool ExistsAuditCommissionBill(string stypeid)
        {
            string[] names = new string[] { 
                    "stypeid",
                 };
            object[] values = new object[] { 
                    stypeid,
                 };
            return ((bool)(base.Invoke<bool>("ExistsAuditCommissionBill", new HashObject(names, values))));
        }

        /// <summary>
        /// 备份系统
        /// </summary>
        public void backupData(WebServiceSucceedEventHandler<System.String> onSuccess)
        {
            // Takes no arguments and yields a string from the backupData operation.
            base.Invoke<string>("backupData", new HashObject(), onSuccess);
        }

        /// <summary>
        /// 备份系统
        /// </summary>
        public string backupData()
        {
            return ((string)(base.Invoke<string>("backupData", new HashObject())));
        }
    }
}
