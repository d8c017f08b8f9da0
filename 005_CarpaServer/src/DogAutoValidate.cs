/*
 * Decides when an automatic validation is due, builds the Validate request from dog information
 * and account data, and records the next due threshold. UpLoadCustData checks the single row in
 * master.dbo.AutoValid against today's date and the account's bill count. It then fills the
 * action's input groups and sets Validate. Execute, OnExecute and EntryNextValidData read
 * NextVType from the returned parameters and pass either a date or a bill count to Save, which
 * rewrites that row inside a transaction. Every database call opens its own DbHelper on the
 * connection string given to the constructor.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.Logging;
using QuanoLia;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;

namespace CarpaServer
{
    public class DogAutoValidate : IActionCallback
    {
        /// <summary>
        /// Created in the constructor and used only by UpLoadCustData. The callbacks work on the
        /// action or parameters passed to them instead.
        /// </summary>
        private IAction action = null;
        private String sqlConnection = String.Empty;
        private IHashObject dogInfo = null;

        /// <summary>
        /// The action is created with the ATTR_NO_OPEN_DOG mask and is given this instance, so the
        /// Execute and OnExecute below belong to the same object that holds the connection string
        /// Save uses.
        /// </summary>
        public DogAutoValidate(IHashObject dog, String sqlConn)
        {
            //创建系统未初始化状态的Action
            this.action = GSecurityLib.CreateAction((ushort)AttributiesMask.ATTR_NO_OPEN_DOG);
            this.action.PC(this);
            this.sqlConnection = sqlConn;
            this.dogInfo = dog;
        }

        #region 注显锁验证
        //注显锁验证通过后自动向中心库传送的数据
        public void UpLoadCustData()
        {
            // Only the top edition takes part. Other editions return before any database read.
            if (!AppUtils.IsTopEdition(sqlConnection))
                return;

            using (DbHelper helper = new DbHelper(sqlConnection, true))
            {
                // Save deletes every row before it inserts one, so the table is expected to hold
                // at most one row, and only the first row is read.
                String sqlSelect = "SELECT validdate,billcount FROM master.dbo.AutoValid";
                IHashObject drAuto = helper.SelectFirstRow(sqlSelect);
                IHashObject drAccountInfo = null;
                if (drAuto != null)
                {
                    int billCount = drAuto.GetValue<int>("billcount", 0);
                    string validDate = drAuto.GetValue<string>("validdate", "");
                    bool validate = false;
                    if (!string.IsNullOrEmpty(validDate))
                    {
                        // The check is due when the stored date is today or earlier. Today is
                        // rebuilt from a yyyy-MM-dd string, so the comparison is made at midnight.
                        // An empty date skips this test.
                        if (Convert.ToDateTime(validDate) <= Convert.ToDateTime(DateTime.Today.ToString("yyyy-MM-dd")))
                        {
                            validate = true;
                        }
                    }
                    if (!validate)
                    {
                        // A stored count of 0 means there is no bill threshold. Otherwise the
                        // check is due once the account's current billCount reaches the stored
                        // count: with 700 stored, 650 bills is not due and 700 is.
                        if (billCount != 0)
                        {
                            drAccountInfo = helper.ExecuteOutputParameterProcedure("Fz_GetAccountInfo", "", 0, 0, 0, "", "", "", "");
                            if (!(billCount > drAccountInfo.GetValue<int>("billCount", 0)))
                                validate = true;
                        }
                    }
                    // When neither threshold is met, nothing is submitted.
                    if (!validate)
                        return;
                }
                else//首次注显锁
                {
                    // With no row yet, a positive FirstValidateDay from the environment postpones
                    // the first validation by that many days. The method saves that date with a
                    // count of 0 and returns. Zero or less falls through and validates at once.
                    int firstValidateDay = action.GL((int)ParamType.ParamEnvironment, "FirstValidateDay");
                    if (firstValidateDay > 0)
                    {
                        String validateDate = System.DateTime.Now.AddDays(firstValidateDay).ToString("yyyy-MM-dd");
                        Save(validateDate,0);
                        return;
                    }
                }
            }

            //验证
            string strDogNO = string.Empty;
            int userCount = 0;
            string strCardNO = string.Empty;
            string strCertNo = string.Empty;
            int accountCount = 0, operatorNum = 0;
            int billCount2 = 0;
            string compantName = string.Empty, tel = string.Empty, contactor = string.Empty, address = string.Empty, postcode = string.Empty, productName = string.Empty, productVersion = string.Empty, region = string.Empty;
            strDogNO = dogInfo.GetValue<string>("DogNumber", "");
            // Without a dog number there is nothing to validate, so the method returns.
            if (string.IsNullOrEmpty(strDogNO))
                return;
            userCount = dogInfo.GetValue<int>("UserCount", 0);
            strCardNO = dogInfo.GetValue<string>("CardNumber", "");
            strCertNo = dogInfo.GetValue<string>("CertNo", "");
            region = dogInfo.GetValue<string>("Region", "");
            IHashObject drAccountInfo2 = new HashObject();
            using (DbHelper helper = new DbHelper(sqlConnection, true))
            {
                // The account information is read again on a new connection, because the earlier
                // read only happens when a row exists and a bill threshold is set.
                drAccountInfo2 = helper.ExecuteOutputParameterProcedure("Fz_GetAccountInfo", "", 0, 0, 0, "", "", "", "");
            }
            accountCount = drAccountInfo2.GetValue<int>("AccountNum",0);
            operatorNum = drAccountInfo2.GetValue<int>("operatorNum", 0);
            billCount2 = drAccountInfo2.GetValue<int>("billCount", 0);
            compantName = drAccountInfo2.GetValue<string>("companyName","");
            tel = drAccountInfo2.GetValue<string>("tel","");
            contactor = "";
            address = drAccountInfo2.GetValue<string>("address","");
            postcode = drAccountInfo2.GetValue<string>("postCode","");
            // softVersion is split on spaces and then on hyphens: "X 3.5-12" gives productName "X"
            // and productVersion "3.5". A single word leaves both empty.
            string[] productArray = drAccountInfo2.GetValue<string>("softVersion","").Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);//合并 版本
            if (productArray.Length > 1)
            {
                productName = productArray[0];
                string[] productArray2 = productArray[1].Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                if (productArray2.Length > 0)
                {
                    productVersion = productArray2[0];
                }
            }
            // Execute, OnExecute and EntryNextValidData only save when ValidateType reads back as
            // Auto.
            this.action.PS((int)ParamType.ParamEnvironment, "ValidateType", "Auto");
            IParam printInfo = this.action.CP((int)ParamType.ParamInput, "PrintInfo");
            IParam userInfo = this.action.CP((int)ParamType.ParamInput, "UserInfo");
            IParam softwareInfo = this.action.CP((int)ParamType.ParamInput, "SoftWare");
            IParam computerInfo = this.action.CP((int)ParamType.ParamInput, "Computer");
            printInfo.PS("CompanyName", compantName)
                        .PS("Tel", tel)
                        .PS("Contactor", contactor)
                        .PS("Address", address)
                        .PS("Postcode", postcode);
            userInfo.PS("DogNumber", strDogNO)
                    .PS("CardNumber", strCardNO)
                    .PS("CertNo", strCertNo)
                    .PL("UserCount", userCount)
                    .PL("AccountCount", accountCount)
                    .PS("CompanyName", compantName)
                    .PS("Region", region);
            softwareInfo.PL("BillCount", billCount2)
                        .PL("LoginUserCount", operatorNum)
                        .PS("ProductTypeCode", "")
                        .PS("ProductCode", "")
                        .PS("ProductName", productName)
                        .PS("ProductVersion", productVersion);
            computerInfo.PL("IsServer", (int)(1));
            this.action.PL((int)ParamType.ParamInput, "Validate", 1);
            // After the Validate entry, a nonzero ErrorCode in the environment group is logged
            // together with ErrorMsg. Nothing is thrown or returned to the caller.
            if (this.action.GL((int)ParamType.ParamEnvironment, "ErrorCode") != 0)
            {
                Log.Error("验证失败，错误原因：" + this.action.GS((int)ParamType.ParamEnvironment, "ErrorMsg"));
            }

        }

        //进入下次验证条件
        private void EntryNextValidData()
        {
            // Creates a separate action rather than using the field, and reads its values from the
            // _AutoValidateParam environment group.
            IAction action = GSecurityLib.CreateAction((ushort)AttributiesMask.ATTR_NO_OPEN_DOG);
            IParam environment = action.GP((int)ParamType.ParamEnvironment, "_AutoValidateParam");
            string validateDate = string.Empty;
            int validateBillCount = 0;
            if (environment.GS("ValidateType") != "Auto")
                return;
            // NextVType 1 carries a date and 2 carries a bill count. Any other value still calls
            // Save, with an empty date and a count of 0.
            if (1 == environment.GL("NextVType"))
            {
                validateDate = environment.GS("NextVDate");
            }
            else if (2 == environment.GL("NextVType"))
            {
                validateBillCount = environment.GL("NextVBillCount");
            }
            Save(validateDate, validateBillCount);
        }

        #region IActionCallback 成员

        /// <summary>
        /// 异常回调方法
        /// </summary>
        public bool Execute([In, MarshalAs(UnmanagedType.Interface)] IAction action, [In] int type, [In, MarshalAs(UnmanagedType.BStr)] String name, [In, MarshalAs(UnmanagedType.Interface)] IParam param)
        {

            string validateDate = string.Empty;
            int validateBillCount = 0;

            // Returns false, leaving the stored row untouched, when the callback is not for
            // Validate or the validation is not of type Auto. Otherwise it saves the next
            // threshold and returns true.
            if (name != "Validate")//参数校验失败
                return false;

            if (param.GS("ValidateType") != "Auto") return false;
            if (1 == param.GL("NextVType"))
            {
                validateDate = param.GS("NextVDate");
            }
            else if (2 == param.GL("NextVType"))
            {
                validateBillCount = param.GL("NextVBillCount");
            }
            Save(validateDate, validateBillCount);

            return true;
        }

        #endregion

        /// <summary>
        /// 参数校验
        /// </summary>
        public int OnExecute([In] int action, [In] int type, [In, MarshalAs(UnmanagedType.BStr)] String name, [In] int paramCookie, [Out, MarshalAs(UnmanagedType.VariantBool)] out bool ret)
        {
            // Follows the same logic as Execute, but the parameter object arrives as a cookie
            // resolved through the global interface table. ret stays true and 0 is returned on
            // every path, including a zero cookie or a failed lookup.
            string validateDate = string.Empty;
            int validateBillCount = 0;
            Guid iidParam = typeof(IParam).GUID;
            ret = true;
            if (name != "Validate")//参数校验失败
                return 0;

            if (paramCookie == 0)
            {
                return 0;
            }
            // This is the class ID of the global interface table object cast below. It is released
            // in the finally block once the parameter has been read.
            Guid clsid = new Guid("00000323-0000-0000-C000-000000000046");
            IGlobalInterfaceTable git = Activator.CreateInstance(Type.GetTypeFromCLSID(clsid)) as IGlobalInterfaceTable;
            try
            {
                IParam param = git.GetInterfaceFromGlobal(paramCookie, ref iidParam) as IParam;
                if (param == null)
                {
                    return 0;
                }
                if (param.GS("ValidateType") != "Auto") return 0;
                if (1 == param.GL("NextVType"))
                {
                    validateDate = param.GS("NextVDate");
                }
                else if (2 == param.GL("NextVType"))
                {
                    validateBillCount = param.GL("NextVBillCount");
                }
                Save(validateDate, validateBillCount);
                ret = true;
                return 0;
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(git);
            }
        }

        //保存
        private void Save(string nextDate, int nextBillCount)
        {
            // Adds nextBillCount to any previously stored BillCount instead of replacing it: a
            // stored 500 with nextBillCount 200 becomes 700, and with no row it becomes 200. The
            // date always replaces the old one.
            using (DbHelper helper = new DbHelper(sqlConnection, true))
            {
                helper.BeginTransaction();
                try
                {
                    // Single quotes are doubled because the date is formatted into the SQL text,
                    // and a null date becomes an empty string.
                    string safeDate = (nextDate ?? string.Empty).Replace("'", "''");
                    string sql = string.Format(@"DECLARE @PreCount INT
                                                    SET @PreCount = 0
                                                    IF EXISTS(SELECT 1 FROM master.dbo.AutoValid)
                                                    BEGIN
                                                    SELECT @PreCount = ISNULL(BillCount,0) FROM master.dbo.AutoValid
                                                    DELETE FROM master.dbo.AutoValid
                                                    INSERT INTO master.dbo.AutoValid(ValidDate,BillCount)
                                                    VALUES ('{0}',@PreCount+{1})
                                                    END
                                                    ELSE
                                                    BEGIN
                                                    DELETE FROM master.dbo.AutoValid
                                                    INSERT INTO master.dbo.AutoValid(ValidDate,BillCount)
                                                    VALUES ('{0}',{1})
                                                    END", safeDate, nextBillCount);
                    helper.ExecuteNonQuerySQL(sql);
                    helper.CommitTransaction();
                }
                catch
                {
                    // Any failure is rolled back and swallowed, so callers cannot tell whether the
                    // row was written.
                    helper.RollbackTransaction();
                }
            }
        }
        #endregion
    }
}
