/*
 * Reads and changes a Verification value stored per version in RWXsysadmin, using the tray
 * connection and TrayAppUtils.CruVersion. On every page load it first makes sure the column exists
 * and sets the current version's row to 1 if its value is null. Only then does it read the value
 * into Context as VerCheckState; reading first would fail while the column is missing.
 * SetVerification writes a new value and reports success as a boolean instead of throwing.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Tray
{
    [NeedLogin]
    public class SetVerCodeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            CreateVerification();
            Context["VerCheckState"] = GetVerification();
        }

        private void CreateVerification()
        {
            try
            {
                using (DbHelper dh = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {
                    // The nullable Verification column is added only when the system catalog shows
                    // it is missing, so this statement can safely run on every page load.
                    string sql = @"IF NOT EXISTS(SELECT a.Name FROM syscolumns a
	                                        INNER JOIN sysobjects	b
	                                        ON a.ID=b.ID
	                                        WHERE b.Name='RWXsysadmin' AND a.Name='Verification'
                                         )
                                        BEGIN
	                                        ALTER TABLE RWXsysadmin ADD Verification	INT NULL
                                        END";

                    dh.ExecuteNonQuerySQL(sql);

                    // Only a null value is replaced with 1, so a value already set through
                    // SetVerification is kept.
                    string sql2 = "if exists(SELECT * FROM RWXsysadmin WHERE Version=@version and Verification is null)Update RWXsysadmin SET Verification=1 where version=@version";

                    dh.AddParameter("@version", TrayAppUtils.CruVersion);
                    dh.ExecuteNonQuerySQL(sql2);
                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }

        private int GetVerification()
        {
            try
            {
                using (DbHelper dh = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {
                    string sql = "select Verification from RWXsysadmin where version=@version";
                    dh.AddParameter("@version", TrayAppUtils.CruVersion);
                    // The value is narrowed through Convert.ToInt16 before it is returned as an
                    // int, so it must fit in 16 bits.
                    return Convert.ToInt16(dh.ExecuteScalerSQL(sql));
                }
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
         

        }

        [WebMethod]
        public bool SetVerification(int Verification)
        {
            bool flag = true;
            try
            {
                using (DbHelper dh = TrayAppUtils.CreateDbHelper(TrayAppUtils.CurrentConnectionString))
                {

                    // Verification is an int, so formatting it into the SQL text can only insert
                    // digits and a sign.
                    string sql = string.Format("Update RWXsysadmin SET Verification={0} where version=@version",Verification);

                    dh.AddParameter("@version", TrayAppUtils.CruVersion);
                    dh.ExecuteNonQuerySQL(sql);

                    flag = true;
                }
            }
            catch
            {
                // Any failure, including a connection error, comes back as false instead of an
                // exception.
                flag = false;
            }
            return flag;
        }

    }

    
}
