using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Login.Proxy
{
    /// <summary>
    /// The page service of the client's registration check (Login/SoftLimitVerification): the
    /// server derives the code the user must type and keeps the checked details. The proxy only
    /// sends the requests; the check is the server's.
    /// </summary>
    public class SoftLimitVerificationServiceProxy : PageServiceProxy
    {
        public SoftLimitVerificationServiceProxy()
            : base("CarpaServer/CarpaServer.Login.SoftLimitVerificationService.ajax")
        {
        }

        /// <summary>
        /// The identity of the machine the server runs on.
        /// </summary>
        public string GetMachineID()
        {
            return Invoke<string>("GetMachineID", new HashObject());
        }

        /// <summary>
        /// The code the server derives from the unit name and region.
        /// </summary>
        public string GenerateVerifyCode(string departmentName, string region)
        {
            return Invoke<string>("GenerateVerifyCode", new HashObject(new string[] { "departmentName", "region" }, new object[] { departmentName, region }));
        }

        /// <summary>
        /// Keeps the checked unit name (departmentId), region and code for the account set dbName.
        /// </summary>
        public void SaveVerificationInfo(string departmentId, string region, string verifyCode, string dbName)
        {
            Invoke("SaveVerificationInfo", new HashObject(new string[] { "departmentId", "region", "verifyCode", "dbName" }, new object[] { departmentId, region, verifyCode, dbName }));
        }
    }
}
