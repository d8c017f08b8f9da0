/*
 * Backs the parameter settings page. Initialize computes visibility flags from the product name
 * and version and from two database checks: GetPosOrWeCheck looks for mngcargospace or isfreeitem
 * set to "1", and GetPosEnable checks whether costing equals 3. Save writes the submitted settings
 * through FunctionConfigHelper and then invalidates the setting caches. CheckRegeditKey reports
 * whether a registry key exists under HKEY_LOCAL_MACHINE.
 */
using System;
using System.Data;
using System.ServiceProcess;
using Microsoft.Win32;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Service;
using System.Data.SqlClient;
using System.Management;

namespace CarpaServer.QP.Stat
{
    /// <summary>
    ///  参数设置保存
    /// </summary>
    [NeedLogin]
    public class DegreeConfigSaveService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //是否显示出参数设置模式
            Context["show3s"] = AppUtils.CruVer == "Qp_3s";
            Context["showV3"] = AppUtils.productName.ToLower() != "V3".ToLower();
            // isenable is true only when both checks fail; ckenabel depends on the first check
            // alone.
            Context["isenable"] = !GetPosOrWeCheck() && !GetPosEnable();
            Context["ckenabel"] = !GetPosOrWeCheck();

            Context["showV3A8"] = AppUtils.ListContains("V3,A8", AppUtils.productName);//是V3或者A8时：看到销售统计控制选项
            Context["showA8"] = AppUtils.productName.ToLower() == "A8".ToLower();//仅A8显示
            Context["VerisonVisible"] = AppUtils.productName == "V3" ? false : true;
        }

        /// <summary>
        /// 判断sysdata中costing的值是否为3
        /// </summary>
        /// <returns></returns>
        private bool GetPosEnable()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sqlstr = "select SubValue from sysdata where SubName='costing' ";
                // A missing row counts as 0. When a value exists the query is sent a second time,
                // and a value that does not fit a short makes Convert.ToInt16 throw.
                int iscostingValue = Convert.ToInt16(dbHelper.ExecuteScalerSQL(sqlstr) == null ? 0 : dbHelper.ExecuteScalerSQL(sqlstr));
                return iscostingValue == 3 ? true : false;
            }
        }

        /// <summary>
        /// 判断mngcargospace或isfreeitem是否启用
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public bool GetPosOrWeCheck()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // UNION ALL names the result columns after the first SELECT, ConfigName and Value,
                // so the SubValue from sysdata is read as Value below.
                string sqlstr = @"SELECT ConfigName,Value FROM Userconfig WHERE ConfigName='mngcargospace' 
UNION ALL
SELECT SubName,SubValue FROM sysdata WHERE SubName='isfreeitem'"; //多增加一个条件，判断是否存在isfreeitem的sysdata值
                DataTable dt = dbHelper.ExecuteSQL(sqlstr);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The first row equal to "1" returns true at once; no rows, or no match,
                        // returns false.
                        if (dt.Rows[i]["Value"].ToString() == "1")
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        [WebMethod]
        public void Save(HashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                FunctionConfigHelper helper = new FunctionConfigHelper(dbHelper);
                helper.SaveConfigData(data);
                // These caches are cleared only after SaveConfigData has run without throwing.
                AppUtils.ClearSystemSettingCache();
                UserConfig.InvalidateCache();
                SysData.InvalidateCache();
                SysData1.InvalidateCache();
            }
        }

        /// <summary>
        /// 判断注册表中是否存在服务端的键
        /// </summary>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public bool CheckRegeditKey()
        {
            bool theRsult = false;
            string soft = @"Software\ExampleVendor\cpServer";
            RegistryKey lm = Registry.LocalMachine;
            // OpenSubKey returns null when the key is missing, which gives false; both keys are
            // closed before returning.
            RegistryKey cr = lm.OpenSubKey(soft);
            theRsult = cr != null ? true : false;
            lm.Close();
            if (cr != null) cr.Close();
            return theRsult;
        }
    }
}
