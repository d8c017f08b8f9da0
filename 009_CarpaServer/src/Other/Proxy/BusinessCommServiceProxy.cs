using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's BusinessComm page.
    /// </summary>
    public class BusinessCommServiceProxy : PageServiceProxy
    {
        public BusinessCommServiceProxy()
            : base("CarpaServer/CarpaServer.Other.BusinessCommService.ajax")
        {
        }

        public string GetSlsKtypeid(string sltypeID)
        {
            return base.Invoke<string>("GetSlsKtypeid", new Carpa.Collections.HashObject(new string[] { "sltypeID" }, new object[] { sltypeID }));
        }

        public int IsKtypeUseSL(string ktypeID)
        {
            return base.Invoke<int>("IsKtypeUseSL", new Carpa.Collections.HashObject(new string[] { "ktypeID" }, new object[] { ktypeID }));
        }

        public bool IsBillDelete(int vchtype, int number)
        {
            return base.Invoke<bool>("IsBillDelete", new Carpa.Collections.HashObject(new string[] { "vchtype", "number" }, new object[] { vchtype, number }));
        }

        public object GetSysData(string arg0)
        {
            return base.Invoke<object>("GetSysData", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }

        public void SaveSysData(string arg0, string ktype)
        {
            base.Invoke("SaveSysData", new Carpa.Collections.HashObject(new string[] { "arg0", "ktype" }, new object[] { arg0, ktype }));
        }

        /// <summary>
        /// Writes one entry of the operation log (the OperateLog page's module, action and
        /// remark; the server adds the operator, the time and the address). onSuccess may be null.
        /// </summary>
        public void WriteLog(string funName, string actName, string comment, int vchcode, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("WriteLog", new Carpa.Collections.HashObject(new string[] { "funName", "actName", "comment", "vchcode" }, new object[] { funName, actName, comment, vchcode }), onSuccess);
        }

        /// <summary>
        /// Sends the operator's message (msg, with its addition msgaddtion and kind msgtype) to the
        /// employee etypeid, as the audit list's message history (GetHistoryLisr) reads it back.
        /// </summary>
        public void SendMessage(string etypeid, string msg, string msgaddtion, int msgtype, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SendMessage", new Carpa.Collections.HashObject(new string[] { "etypeid", "msg", "msgaddtion", "msgtype" }, new object[] { etypeid, msg, msgaddtion, msgtype }), onSuccess);
        }

        /// <summary>
        /// The same entry, written before the call returns.
        /// </summary>
        public void WriteLog(string funName, string actName, string comment, int vchcode)
        {
            base.Invoke("WriteLog", new Carpa.Collections.HashObject(new string[] { "funName", "actName", "comment", "vchcode" }, new object[] { funName, actName, comment, vchcode }));
        }

        /// <summary>
        /// Writes an error the client met ("operation;message").
        /// </summary>
        public void WriteErrorLog(string message, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("WriteErrorLog", new Carpa.Collections.HashObject(new string[] { "message" }, new object[] { message }), onSuccess);
        }

        /// <summary>
        /// Logs a change of a custom field's data type (the CustomBaseInfoLog page's groupid,
        /// controlname, beforeedit, afteredit; the server adds the operator and the date).
        /// </summary>
        public void CustomChangeWriteLog(int groupid, string controlName, string beforeEdit, string afterEdit, int vchcode, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("CustomChangeWriteLog", new Carpa.Collections.HashObject(new string[] { "groupid", "controlname", "beforeedit", "afteredit", "vchcode" }, new object[] { groupid, controlName, beforeEdit, afterEdit, vchcode }), onSuccess);
        }

        public System.Collections.IList GetDSFAllCustomFields()
        {
            return base.Invoke<System.Collections.IList>("GetDSFAllCustomFields", new Carpa.Collections.HashObject());
        }

        public System.Collections.IList GetVSFCustomFields()
        {
            return base.Invoke<System.Collections.IList>("GetVSFCustomFields", new Carpa.Collections.HashObject());
        }

        /// <summary>
        /// Imports the standard barcode library into the products' base information; onSuccess gets whether it succeeded.
        /// </summary>
        public void ImportBarCode(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("ImportBarCode", new Carpa.Collections.HashObject(), onSuccess);
        }

        /// <summary>
        /// Hands the server the catalogue of every right item the rights page lists (UserLimitAction.IniServiceLimit).
        /// </summary>
        public void IniServiceLimit(System.Collections.IList listLimit)
        {
            base.Invoke("IniServiceLimit", new Carpa.Collections.HashObject(new string[] { "listLimit" }, new object[] { listLimit }));
        }

        /// <summary>
        /// Raises the message of a bill's failure code (errorCode) for the goods, unit, account and
        /// store the data names (ptypeid, btypeid, atypeid, ktypeid, vchtype, vchcode, cmode): the
        /// call fails with that message.
        /// </summary>
        public void ShowBillErrorMessage(int errorCode, Carpa.Collections.IHashObject data)
        {
            base.Invoke("ShowBillErrorMessage", new Carpa.Collections.HashObject(new string[] { "errorCode", "data" }, new object[] { errorCode, data }));
        }

        /// <summary>
        /// Reads the row of the bill check's temporary table (the goods, unit and store that failed) by its id.
        /// </summary>
        public Carpa.Collections.IHashObject GetFromTmptabID(int id)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetFromTmptabID", new Carpa.Collections.HashObject(new string[] { "id" }, new object[] { id }));
        }

        /// <summary>
        /// The default summary of a bill (its type, parties, first goods or account, total and
        /// employee), as the bill services write it when the summary is left empty.
        /// </summary>
        public string GetComment(Carpa.Collections.IHashObject bill)
        {
            return base.Invoke<string>("GetComment", new Carpa.Collections.HashObject(new string[] { "bill" }, new object[] { bill }));
        }

        public string GetSummary(string summary, int vchtype)
        {
            return base.Invoke<string>("GetSummary", new Carpa.Collections.HashObject(new string[] { "summary", "vchtype" }, new object[] { summary, vchtype }));
        }

        /// <summary>
        /// The name of the table that holds one block (details, account, preferential, ...) of a
        /// bill of vchtype opened in billOpenState (the names of the client's states and blocks).
        /// </summary>
        public string GetDlyName(string billOpenState, int vchtype, string billBlock)
        {
            return base.Invoke<string>("GetDlyName", new Carpa.Collections.HashObject(new string[] { "billOpenState", "vchtype", "billBlock" }, new object[] { billOpenState, vchtype, billBlock }));
        }

        /// <summary>
        /// Whether the bill vchcode of vchtype already has an accounting voucher made from it.
        /// </summary>
        public bool IsVchcodeFVchcode(int vchcode, int vchtype)
        {
            return base.Invoke<bool>("IsVchcodeFVchcode", new Carpa.Collections.HashObject(new string[] { "vchcode", "vchtype" }, new object[] { vchcode, vchtype }));
        }

        /// <summary>
        /// The server's check of one production-cost line before the bill is saved (the order
        /// line vchcode/dlycode, its date and number, createflag, rowid): returnvalue below 0
        /// when it fails, with the reason in msg.
        /// </summary>
        public Carpa.Collections.IHashObject CheckProdCostBeforeSave(Carpa.Collections.IHashObject args)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CheckProdCostBeforeSave", new Carpa.Collections.HashObject(new string[] { "args" }, new object[] { args }));
        }
    

        /// <summary>
        /// Sends the approval-flow message of the bill vchcode of vchtype (to those whom its flow
        /// names), not waiting for the server.
        /// </summary>
        public void SendFlowMessage(int vchtype, string vchcode, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SendFlowMessage", new Carpa.Collections.HashObject(new string[] { "vchtype", "vchcode" }, new object[] { vchtype, vchcode }), onSuccess);
        }

        /// <summary>
        /// The start and end dates (startdate, enddate) of the accounting year: the current one for
        /// "0".
        /// </summary>
        public Carpa.Collections.IHashObject YearDateInfo(string year)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("YearDateInfo", new Carpa.Collections.HashObject(new string[] { "year" }, new object[] { year }));
        }

        /// <summary>
        /// The date (the date list's production date or expiry) that a scanned barcode of the
        /// product brings into a bill row (AppUtilsClient.AutoInsQty; inout 1 inbound, 2 outbound);
        /// null when the barcode brings none.
        /// </summary>
        public object AutoInsQty(string ltype, string gtype, string ptypeid, string barcode, int inout)
        {
            return base.Invoke<object>("AutoInsQty", new Carpa.Collections.HashObject(new string[] { "ltype", "gtype", "ptypeid", "barcode", "inout" }, new object[] { ltype, gtype, ptypeid, barcode, inout }));
        }
    }
}
