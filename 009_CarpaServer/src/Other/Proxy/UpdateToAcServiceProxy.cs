using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's UpdateToAc page.
    /// </summary>
    public class UpdateToAcServiceProxy : PageServiceProxy
    {
        public UpdateToAcServiceProxy()
            : base("CarpaServer/CarpaServer.Other.UpdateToAcService.ajax")
        {
        }

        public void AcIniMenu()
        {
            base.Invoke("AcIniMenu", new Carpa.Collections.HashObject());
        }

        public void BackupDataBase(string strFileName, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("BackupDataBase", new Carpa.Collections.HashObject(new string[] { "strFileName" }, new object[] { strFileName }), onSuccess);
        }

        public Carpa.Collections.IHashObject CutDecimal()
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CutDecimal", new Carpa.Collections.HashObject());
        }

        public int ExistsLendAndBrrow()
        {
            return base.Invoke<int>("ExistsLendAndBrrow", new Carpa.Collections.HashObject());
        }

        public bool IsFileExsit(string strFileName)
        {
            return base.Invoke<bool>("IsFileExsit", new Carpa.Collections.HashObject(new string[] { "strFileName" }, new object[] { strFileName }));
        }

        public bool IsWebHostSepre()
        {
            return base.Invoke<bool>("IsWebHostSepre", new Carpa.Collections.HashObject());
        }
    }
}
