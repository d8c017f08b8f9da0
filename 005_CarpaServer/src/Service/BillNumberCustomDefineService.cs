/*
 * Backs the bill-number format settings page. The page service puts a paged data source of the
 * current format for each bill type into Context. It exposes Clear, ClearAll and ApplyTo as web
 * methods, and each opens its own DbHelper and delegates to BillNumberCustomDefineHelper. The
 * helper wraps one DbHelper and, on every call, adds that call's parameters and then runs a stored
 * procedure or query. A format is kept as twelve code segments, code1 to code12: Save writes them,
 * GetBillNumSettings reads them back, and GetPreviewString expands them into a sample number.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using System.Collections.Generic;
using Galbenia.XiWa.Script;
using System.Data;
using System.Text;

namespace CarpaServer.Service
{
    [NeedLogin]//除登陆外的操作均需要登陆
    public class BillNumberCustomDefineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["dataSource"] = new BillNumCustumDefineDataSource(AppUtils.ConnectionString);
        }
        #region 自定义单据编号查询参数
        [Serializable]
        public class BillNumCustomDefineParam
        {
            public int billType = 1;//单据约定类型
        }
        #endregion

        #region 单据类型数据提取
        [Serializable]
        public class BillNumCustumDefineDataSource : XWDbPagerDataSource<BillNumCustomDefineParam>
        {
            public BillNumCustumDefineDataSource(string connStr)
                : base(connStr)
            {
            }
            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                // Parameters are added before ExecuteProcedure, so Gp_SetCode receives the
                // operator id and the bill-type filter in that order.
                dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
                dbHelper.AddParameter("@strBilltypes", queryParams.billType);
                DataTable dt = dbHelper.ExecuteProcedure("Gp_SetCode");
                return DealedTable(dt);
            }

            /// <summary>
            /// 处理取出来的数据，进行数据格式转换
            /// </summary>
            /// <param name="dt"></param>
            /// <returns></returns>
            private DataTable DealedTable(DataTable dt)
            {
                // Each row's prebillcode is rewritten in place as the bill-type prefix from
                // AppUtils.CheckBillInfo, a dash, and the stored value; for example, a stored
                // value ABC under prefix XS becomes XS-ABC.
                for (int i = 0, length = dt.Rows.Count; i < length; i++)
                {
                    dt.Rows[i]["prebillcode"] = AppUtils.CheckBillInfo(Convert.ToInt32(dt.Rows[i]["billtype"]),2,1)+"-"+dt.Rows[i]["prebillcode"];
                }
                return dt;
            }
        }
        #endregion

        #region 清空某种单据类型的编号设置
        [WebMethod]
        public bool Clear(HashObject data)
        {
            // The using block disposes the DbHelper as soon as the helper call returns, so the
            // helper lives only for this one request.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                BillNumberCustomDefineHelper helper = new BillNumberCustomDefineHelper(dbHelper);
                return helper.Clear(data);
            }
        }
        #endregion

        #region 清空全部单据编号设置
        [WebMethod]
        public bool ClearAll()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                BillNumberCustomDefineHelper helper = new BillNumberCustomDefineHelper(dbHelper);
                return helper.ClearAll();
            }
        }
        #endregion

        #region 将编码方式应用到所有符合某条件的某种单据类型
        [WebMethod]
        public bool ApplyTo(int BillType, bool IfKType)
        {
            // BillType and IfKType are forwarded unchanged; the helper turns any exception into
            // false.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                 BillNumberCustomDefineHelper helper = new BillNumberCustomDefineHelper(dbHelper);
                 return helper.ApplyTo(BillType, IfKType);
            }
        }
        #endregion
    }

    /// <summary>
    /// 单据编号方式设置帮助类
    /// </summary> 
    [Serializable]
    public class BillNumberCustomDefineHelper
    {
        /// <summary>
        /// Every method uses this one DbHelper and adds its own parameters immediately before
        /// executing.
        /// </summary>
        private DbHelper dbHelper;
        public BillNumberCustomDefineHelper(DbHelper obj)
        {
            this.dbHelper = obj;
        }

        #region 清空某种单据类型的编号设置
        public bool Clear(IHashObject data)
        {
            try
            {
                // Returns true only when GP_DelCodeSet returns exactly 1; any other return value,
                // or any exception, yields false.
                dbHelper.AddParameter("@Billtype", data["billtype"]);
                int i = dbHelper.ExecuteReturnValueProcedure("GP_DelCodeSet");
                return i == 1;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region 清空全部单据编号设置
        public bool ClearAll()
        {
            try
            {
                // Returns true only when GP_DelAllCodeSet returns 1; exceptions are caught and
                // reported as false.
                int i = dbHelper.ExecuteReturnValueProcedure("GP_DelAllCodeSet");
                return i == 1;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region 将编码方式应用到所有符合某条件的某种单据类型
        /// <summary>
        /// 将编码方式应用到所有符合某条件的某种单据类型
        /// </summary>
        /// <param name="BillType"></param>
        /// <param name="IfKType"></param>
        /// <returns></returns>
        public bool ApplyTo(int BillType, bool IfKType)
        {
            try
            {
                // The bool IfKType is passed directly as @intIfKType; any exception during the
                // call becomes false.
                dbHelper.AddParameter("@intBilltype", BillType);
                dbHelper.AddParameter("@intIfKType", IfKType);
                int i = dbHelper.ExecuteReturnValueProcedure("GP_ApplyToBillCode");
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region 获得编号示例前缀列表
        /// <summary>
        /// 获得编号示例前缀列表
        /// </summary>
        /// <returns></returns>
        public IHashObjectList GetBillNumSampleList()
        {
            // Reads every row of GDSETCODE with its id and description, plus a PreCode column that
            // dbo.F_GET_YMD computes from SETCODECHAR.
            IHashObjectList list = dbHelper.Select("SELECT ID,SETCODECHAR,des,dbo.F_GET_YMD(SETCODECHAR)  as PreCode FROM GDSETCODE");
            return list;
        }
        #endregion

        #region 保存单据编号类型
        public int Save(IHashObject data)
        {
            // All twelve segments are always sent. billType is converted with ToString, so data
            // must carry a non-null billType or a NullReferenceException is thrown.
            dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@chvBilltype", data["billType"].ToString());
            dbHelper.AddParameter("@chvCode1", data["code1"]);
            dbHelper.AddParameter("@chvCode2", data["code2"]);
            dbHelper.AddParameter("@chvCode3", data["code3"]);
            dbHelper.AddParameter("@chvCode4", data["code4"]);
            dbHelper.AddParameter("@chvCode5", data["code5"]);
            dbHelper.AddParameter("@chvCode6", data["code6"]);
            dbHelper.AddParameter("@chvCode7", data["code7"]);
            dbHelper.AddParameter("@chvCode8", data["code8"]);
            dbHelper.AddParameter("@chvCode9", data["code9"]);
            dbHelper.AddParameter("@chvCode10", data["code10"]);
            dbHelper.AddParameter("@chvCode11", data["code11"]);
            dbHelper.AddParameter("@chvCode12", data["code12"]);
            // The procedure's return value is passed back unchanged for the caller to interpret.
            int returnValue = dbHelper.ExecuteReturnValueProcedure("GP_SETCODESAVE");
            return returnValue;
        }
        #endregion

        #region 预览单据编号
        /// <summary>
        /// 预览单据编号
        /// </summary>
        /// <param name="billtype"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetPreviewString(int billtype, IHashObject data)
        {
            // The twelve segments go to Web_PreviewBillCode, whose first row holds the formatted
            // segments used below.
            dbHelper.AddParameter("@code1", data["code1"]);
            dbHelper.AddParameter("@code2", data["code2"]);
            dbHelper.AddParameter("@code3", data["code3"]);
            dbHelper.AddParameter("@code4", data["code4"]);
            dbHelper.AddParameter("@code5", data["code5"]);
            dbHelper.AddParameter("@code6", data["code6"]);
            dbHelper.AddParameter("@code7", data["code7"]);
            dbHelper.AddParameter("@code8", data["code8"]);
            dbHelper.AddParameter("@code9", data["code9"]);
            dbHelper.AddParameter("@code10", data["code10"]);
            dbHelper.AddParameter("@code11", data["code11"]);
            dbHelper.AddParameter("@code12", data["code12"]);
            IHashObjectList returnValue = dbHelper.ProcedureSelect("Web_PreviewBillCode");
            IHashObject result = returnValue[0];
            string completeCode;
            IHashObject flowLen = dbHelper.SelectFirstRow("SELECT Value FROM UserConfig WHERE ConfigName='flowlen'");

            string flowCode = "-";//流水账的编码
            // The serial part is a dash, then flowlen plus two zeros, then a 1. With flowlen 4 the
            // loop runs six times and gives -0000001, seven digits; the stored flowlen must be
            // numeric for Convert.ToInt16.
            for (int i = 0; i < Convert.ToInt16((flowLen["value"].ToString())) + 3 - 1; i++)
            {
                flowCode = flowCode + "0";
            }
            flowCode = flowCode + "1";
            // When the preview row is null, only the serial part is used.
            if (result != null)
            {
                StringBuilder sb = new StringBuilder();
                //有编号的时候
                foreach (KeyValuePair<string, object> kvp in result)
                {
                    // Values, not keys, are appended, so the order of columns in the procedure's
                    // row sets the order of the segments.
                    sb.Append(kvp.Value);
                }
                //[单据缩写]+(Sonnum>0)#EE#(Sonnum>0)#KK#(Sonnum>0)#SS#+yyyyMMdd+号码流水
                sb.Append(flowCode);
                completeCode = sb.ToString();
            }
            else
            {
                //没有单据编号的时候
                completeCode = flowCode;
            }
            string employeeCode = string.Empty;
            string stockCode = string.Empty;
            string typeCode = string.Empty;
            // Placeholder values come from the current user's Employee row and from the first rows
            // with Sonnum = 0 in Stock and Stype. When a row is missing its code stays empty, so
            // that placeholder is removed. The flowLen variable is reused for these lookups.
            dbHelper.AddParameter("@etypeID", UserInfo.UserID);
            flowLen = dbHelper.SelectFirstRow("SELECT UserCode FROM Employee where typeid= @etypeID");
            if (flowLen != null) employeeCode = flowLen["usercode"].ToString();
            flowLen = dbHelper.SelectFirstRow("SELECT top 1  UserCode FROM Stock where  Sonnum =0");
            if (flowLen != null) stockCode = flowLen["usercode"].ToString();
            flowLen = dbHelper.SelectFirstRow("SELECT top 1  UserCode FROM Stype where  Sonnum =0");
            if (flowLen != null) typeCode = flowLen["usercode"].ToString();
            // #EE#, #KK# and #SS# are replaced after the serial is appended; for example, with
            // employee code E01 the text #EE#X becomes E01X.
            completeCode = completeCode.Replace("#EE#", employeeCode).Replace("#KK#", stockCode).Replace("#SS#", typeCode);
            // The bill-type prefix is added last, giving the same prefix-dash form that
            // DealedTable builds for the grid.
            completeCode = AppUtils.CheckBillInfo(billtype, 2,1) + "-" + completeCode;
            return completeCode;
        }
        #endregion

        #region 获得单据编号样式
        public IHashObjectList GetBillNumSettings(int billType)
        {
            IHashObjectList codenumlist = new HashObjectList();
            dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@chvBilltype", billType);
            DataTable dt = dbHelper.ExecuteProcedure("GP_GETSETCODE");
            // Always returns exactly twelve entries, one per segment, each under key code. They
            // are filled from Code1 to Code12 of GP_GETSETCODE's first row, or with empty strings
            // when the procedure returns no row.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                for (int i = 0; i < 12; i++)
                {
                    HashObject hash = new HashObject();
                    hash["code"] = dr["Code" + Convert.ToString(i + 1)].ToString();
                    codenumlist.Add(hash);
                }
            }
            else
            { 
                for (int i = 0; i < 12; i++)
                {
                    HashObject hash = new HashObject();
                    hash["code"] = string.Empty;
                    codenumlist.Add(hash);
                }
            }
            return codenumlist;
        }
        #endregion
    }
}
