/*
 * Runs the automatic validation step through the IAction interface and keeps its schedule in two
 * sysdata rows, validatetype and validateinfo. The constructor obtains the action, registers this
 * object as its callback and calls GetValidate. GetValidate records the connection string and
 * turns a first-run type "0" into a date due FirstValidateDay days ahead. AutoVerifi loads account
 * and company data, writes them into the action's parameter groups and sets Validate. Execute,
 * called through the callback, stores the next validation type and value with SaveValidate, which
 * connects with the string captured by GetValidate.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Galbenia.Logging;
using Galbenia.Web.Script;
using CarpaServer.Common;
using CarpaServer.Dog;
using CarpaServer.Tray;
using QuanoLia;

namespace CarpaServer.dog
{
    [Guid("CF37AF53-4F36-4ed8-802A-8B7E585C1559")]
    public class AutoVerification : IActionCallback
    {
        private IAction action; //功能实现接口
        private int userCount = 0;  //已使用账号数
        private int billCount = 0;  //已使用单据数
        private string companyName = "";    //客户名称
        private string person = "";     //联系人
        private string tel = "";        //联系电话
        private string telandaddress = "";  //联系地址
        private string postCode = "";   //邮编
        private string validateType = "";   //验证方式
        private string validateInfo = "";   //验证信息
        /// <summary>
        /// Empty until GetValidate fills it from the helper it opens, and SaveValidate connects
        /// with it.
        /// </summary>
        private string connectionString = "";   //连接数据库的字符串

        public AutoVerification()
        {
            // The callback is registered before GetValidate runs, and GetValidate reads
            // FirstValidateDay from this same action.
            action = SecClientLib.CreateAction(0);  //传入功能编号，获取功能接口实例
            action.PC(this);    //传入接口回调对象实例
            GetValidate();  //读取验证设置
        }

        /// <summary>
        /// 实现回调接口，当配置工具需要添加自动验证功能时，由其调用，添加完自动验证后，不再调用
        /// </summary>
        /// <param name="action">功能实现接口</param>
        /// <param name="type">功能类型</param>
        /// <param name="name">功能名</param>
        /// <param name="param">参数对象</param>
        /// <returns></returns>
        public bool Execute([In] [MarshalAs(UnmanagedType.Interface)] IAction action, [In] int type, [In] [MarshalAs(UnmanagedType.BStr)] String name, [In] [MarshalAs(UnmanagedType.Interface)] IParam param)
        {
            String vType = "0";  //验证类型，0，1，2：首次验证、验证期限到验证、已经开单数大于账套允许开单数时验证
            String info = "";   //验证信息

            // Any other function name, or a ValidateType other than Auto, returns false without
            // touching sysdata.
            if (name != "Validate")
            {
                //功能为验证时执行
                return false;
            }

            if (param.GS("ValidateType") != "Auto")
            {
                //验证方式
                return false;
            }

            // NextVType 1 stores the NextVDate string and 2 stores NextVBillCount as text. Any
            // other value saves type "0" with empty info, which the next GetValidate turns back
            // into a date-based check.
            if (1 == param.GL("NextVType"))
            {   //验证类型为时间
                vType = "1";
                info = param.GS("NextVDate");   //下次验证时间
            }
            else if (2 == param.GL("NextVType"))
            {   //验证类型为单据数
                vType = "2";
                info = param.GL("NextVBillCount").ToString();   //下次可使用单据数
            }

            this.SaveValidate(vType, info);  //保存验证设置

            return true;
        }

        /// <summary>
        /// 保存验证设置
        /// </summary>
        /// <param name="type">验证类型</param>
        /// <param name="info">验证信息</param>
        private void SaveValidate(String type, String info)
        {
            using (DbHelper db = AppUtils.CreateDbHelper(connectionString))
            {
                // Both UPDATEs run as one batch and only change existing rows, so the sysdata rows
                // named validatetype and validateinfo must already exist.
                String sql =
                        " UPDATE sysdata SET SubValue=@validatetype WHERE SubName='validatetype'" + Environment.NewLine +
                        "                    UPDATE sysdata SET SubValue=@validateinfo WHERE SubName='validateinfo' ";

                db.AddParameter("@validatetype", type);
                db.AddParameter("@validateinfo", info);

                db.ExecuteNonQuerySQL(sql);
            }
        }

        /// <summary>
        /// 读取验证设置
        /// </summary>
        private void GetValidate()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                int firstValidateDay = action.GL(1, "FirstValidateDay");    //首次验证天数
                // Stored before any SaveValidate call below, which depends on it.
                connectionString = db.Connection.ConnectionString;

                String sql = " SELECT SubName,SubValue FROM sysdata WHERE SubName='validateinfo' OR SubName='validatetype' ";

                DataTable dt = db.ExecuteSQL(sql);
                // Rows are matched by name, so their order does not matter, and a missing row
                // leaves its field at the empty default.
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["SubName"].ToString() == "validatetype")
                        validateType = dr["SubValue"].ToString();

                    if (dr["SubName"].ToString() == "validateinfo")
                        validateInfo = dr["SubValue"].ToString();
                }

                // An empty validateType, meaning no row was found, is not "0" and is left
                // unchanged.
                if (validateType == "0")
                {   //第一次验证
                    validateType = "1";
                    // With FirstValidateDay 30 the stored value is the date 30 days after today,
                    // formatted by ToShortDateString in the current culture. IsNeedValidate later
                    // parses it back with Convert.ToDateTime.
                    validateInfo = DateTime.Now.Date.AddDays(firstValidateDay).ToShortDateString();

                    this.SaveValidate(validateType, validateInfo);
                }
            }
        }

        /// <summary>
        /// 是否需要验证
        /// </summary>
        /// <returns>需要验证，返回true；否则返回false</returns>
        private bool IsNeedValidate()
        {
            if (validateType == "1")
            {   //验证类型为时间
                // Due once the stored date is today or earlier. A value that is not a date makes
                // Convert.ToDateTime throw.
                if (Convert.ToDateTime(validateInfo) <= DateTime.Now.Date)
                    return true;
            }

            if (validateType == "2")
            {   //验证类型为开单数
                String sql = " SELECT count(1) as sbillcount from billindex ";
                IHashObject o = AppUtilsFunction.SelectFirstRow(sql);

                // Counts every billindex row: with validateInfo "500", 501 rows mean validation is
                // due and 500 rows do not.
                if (Convert.ToInt32(validateInfo) < o.GetValue<Int32>("sbillcount"))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 读取账户信息
        /// </summary>
        public void GetAccontInfo()
        {
            IHashObjectList objList = TrayAppUtils.DataBases();
            String databaseName = "";
            foreach (IHashObject obj in objList)
            {
                // Every name gets a trailing comma, so databases a and b give "a,b,".
                databaseName += obj.GetValue<String>("name") + ",";
            }

            IHashObject param = new HashObject();
            param["flag"] = 1;
            param["version"] = SystemDefine.FULL_VERSION;
            param["zttablename"] = String.Format("{0}ZTInfo", AppUtils.productName);
            param["databaseName"] = databaseName;

            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_GetAccontInfo", param);
            // With no row both counts keep their previous values, which are zero on a new
            // instance.
            if (dt == null || dt.Rows.Count < 1)
            {
                return;
            }
            // The direct casts need both columns to come back as int; any other type throws
            // InvalidCastException.
            userCount = (int)dt.Rows[0][0];
            billCount = (int)dt.Rows[0][1];
        }

        /// <summary>
        /// 读取企业信息
        /// </summary>
        public void GetCompanyInfo()
        {
            String sql = "SELECT fullname,person,telandaddress,tel1,PostCode FROM dbo.btype WHERE typeid='00000'";
            // Columns are read by position, so the SELECT order (fullname, person, telandaddress,
            // tel1, PostCode) must stay in step with the assignments below.
            DataRow row = AppUtilsFunction.ExecuteFirstRowSQL(sql);
            if (row == null)
            {
                return;
            }
            companyName = row[0].ToString();
            person = row[1].ToString();
            telandaddress = row[2].ToString();
            tel = row[3].ToString();
            postCode = row[4].ToString();
        }


        /// <summary>
        /// 自动验证实现
        /// </summary>
        public void AutoVerifi(ProductInfo productInfo, DogInfo dogInfo)
        {
            //获取已使用的账号数和单据数
            this.GetAccontInfo();
            //获取企业信息
            this.GetCompanyInfo();

            // Auto is the same ValidateType value that Execute requires in its param before it
            // saves anything.
            action.PS(1, "ValidateType", "Auto");
            IParam printInfo = action.CP(1, "PrintInfo");
            IParam userInfo = action.CP(1, "UserInfo");
            IParam softWare = action.CP(1, "SoftWare");
            IParam computer = action.CP(1, "Computer");

            // These values come from the fields filled by GetAccontInfo and GetCompanyInfo and
            // from the dogInfo and productInfo arguments. Those two loads therefore have to run
            // before the PS and PL calls.
            printInfo.PS("CompanyName", companyName).PS("Tel", tel).PS("Contactor", person).PS("Address", telandaddress).PS("Postcode", postCode);
            userInfo.PS("DogNumber", dogInfo.strDogID).PS("CardNumber", dogInfo.strUserCardNo).PS("CertNo", dogInfo.CentificateNo).PL("UserCount", dogInfo.intDogUserCount).PL("AccountCount", dogInfo.intAccountNumber).PS("CompanyName", dogInfo.strRegClientName).PS("Region", dogInfo.strDogRegionCode);
            softWare.PL("BillCount", billCount).PL("LoginUserCount", userCount).PS("ProductTypeCode", productInfo.ProductSeries).PS("ProductCode", "910").PS("ProductName", AppUtils.productName).PS("ProductVersion", SystemDefine.FULL_VERSION);
            computer.PL("IsServer", 1);

            //调用验证功能
            action.PL(1, "Validate", 1);

            // ErrorCode 0 means success, and any other code is logged with ErrorMsg. Both outcomes
            // are written through Log.Error.
            if (action.GL(1, "ErrorCode") == 0)
            {
                Log.Error("验证成功");
            }
            else
            {
                Log.Error("验证失败，错误原因：" + action.GS(1, "ErrorMsg"));
            }
        }
    }
}
