using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's CashRunFP page.
    /// </summary>
    public class CashRunFPServiceProxy : PageServiceProxy
    {
        public CashRunFPServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.CashRunFPService.ajax")
        {
        }

        public bool CheckIsLock(int vchcodestr, string atypeidstr, int dlyorder)
        {
            return base.Invoke<bool>("CheckIsLock", new Carpa.Collections.HashObject(new string[] { "vchcodestr", "atypeidstr", "dlyorder" }, new object[] { vchcodestr, atypeidstr, dlyorder }));
        }

        public void DelCashRun()
        {
            base.Invoke("DelCashRun", new Carpa.Collections.HashObject());
        }

        public void DelCashRunDetail(int vchcodestr, string atypeidstr, int dlyorder)
        {
            base.Invoke("DelCashRunDetail", new Carpa.Collections.HashObject(new string[] { "vchcodestr", "atypeidstr", "dlyorder" }, new object[] { vchcodestr, atypeidstr, dlyorder }));
        }

        public void DelCashRunPre(int vchcodestr, string atypeidstr, int dlyorder)
        {
            base.Invoke("DelCashRunPre", new Carpa.Collections.HashObject(new string[] { "vchcodestr", "atypeidstr", "dlyorder" }, new object[] { vchcodestr, atypeidstr, dlyorder }));
        }

        public void InsertCashRunDetail(int vchcodestr, string atypeidstr, string ctypeid, int p4, string pzdate, decimal runin, int rowIndex, int dlyorder)
        {
            base.Invoke("InsertCashRunDetail", new Carpa.Collections.HashObject(new string[] { "vchcodestr", "atypeidstr", "ctypeid", "p4", "pzdate", "runin", "rowIndex", "dlyorder" }, new object[] { vchcodestr, atypeidstr, ctypeid, p4, pzdate, runin, rowIndex, dlyorder }));
        }

        public void InsertCashRunPre(int vchcodestr, string atypeidstr, string cashdesc, int p4, int cashOver, int dlyorder)
        {
            base.Invoke("InsertCashRunPre", new Carpa.Collections.HashObject(new string[] { "vchcodestr", "atypeidstr", "cashdesc", "p4", "cashOver", "dlyorder" }, new object[] { vchcodestr, atypeidstr, cashdesc, p4, cashOver, dlyorder }));
        }

        public bool Ischeckcalss(string p1, string ctypeidID)
        {
            return base.Invoke<bool>("Ischeckcalss", new Carpa.Collections.HashObject(new string[] { "p1", "ctypeidID" }, new object[] { p1, ctypeidID }));
        }

        public bool Ischeckdel(string p1, string ctypeidID)
        {
            return base.Invoke<bool>("Ischeckdel", new Carpa.Collections.HashObject(new string[] { "p1", "ctypeidID" }, new object[] { p1, ctypeidID }));
        }

        public bool IsErrorFDlyNdx(int vchcodestr)
        {
            return base.Invoke<bool>("IsErrorFDlyNdx", new Carpa.Collections.HashObject(new string[] { "vchcodestr" }, new object[] { vchcodestr }));
        }

        public bool IsExistFDlyNdx(int vchcodestr)
        {
            return base.Invoke<bool>("IsExistFDlyNdx", new Carpa.Collections.HashObject(new string[] { "vchcodestr" }, new object[] { vchcodestr }));
        }
    }
}
