using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's bill printing (PrintRunner): print counts and records,
    /// the fields a printed bill shows (partner codes, QR code, auditors, partner totals, VIP card).
    /// </summary>
    public class PrintRunnerServiceProxy : PageServiceProxy
    {
        public PrintRunnerServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.PrintRunnerService.ajax")
        {
        }

        /// <summary>The selected bills, each with its "result": whether its print count allows one more print.</summary>
        public void GetCheckPrintNumBills(IList bills, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetCheckPrintNumBills", new HashObject(new string[] { "bills" }, new object[] { bills }), onSuccess, null);
        }

        /// <summary>Whether the bill may be printed once more ("result"; -2 when not).</summary>
        public void ComparePrintNum(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("ComparePrintNum", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }

        /// <summary>Whether the bill may be printed once more ("result"; -2 when not).</summary>
        public IHashObject ComparePrintNum(IHashObject data)
        {
            return Invoke<IHashObject>("ComparePrintNum", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        /// <summary>The partner's own codes of the rows' products, one per row.</summary>
        public IList GetBtypePuserCode(IHashObject data)
        {
            return Invoke<IList>("GetBtypePuserCode", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        /// <summary>Writes the QR code of content to the file fileName; 0 when made.</summary>
        public int MakeQRCodeToFile(string content, string fileName)
        {
            return Invoke<int>("MakeQRCodeToFile", new HashObject(new string[] { "content", "fileName" }, new object[] { content, fileName }));
        }

        /// <summary>The number of audit levels of the bill type.</summary>
        public int GetVchAuditLevel(string vchtype)
        {
            return Invoke<int>("GetVchAuditLevel", new HashObject(new string[] { "vchtype" }, new object[] { vchtype }));
        }

        /// <summary>The auditors' names of a bill, by level (mode, vchtype, vchcode).</summary>
        public IHashObject GetVchAuditNames(IHashObject data)
        {
            return Invoke<IHashObject>("GetVchAuditNames", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        /// <summary>The partner's receivable and payable totals before the bill.</summary>
        public IHashObject GetGatherBtypeTotalInfo(string btypeid)
        {
            return Invoke<IHashObject>("GetGatherBtypeTotalInfo", new HashObject(new string[] { "btypeid" }, new object[] { btypeid }));
        }

        /// <summary>The VIP card's fields.</summary>
        public IList GetVipInfoOne(string vipcardid)
        {
            return Invoke<IList>("GetVipInfoOne", new HashObject(new string[] { "vipcardid" }, new object[] { vipcardid }));
        }

        /// <summary>The points a bill earned.</summary>
        public IHashObject GetIntegralDetail(string vchcode, string vchtype)
        {
            return Invoke<IHashObject>("GetIntegralDetail", new HashObject(new string[] { "vchcode", "vchtype" }, new object[] { vchcode, vchtype }));
        }
    }
}
