/*
 * Server side of the report formula functions, exposed as Ajax methods. GetDefineFunctions lists
 * the formulas stored in UFO_DefineFunctions. GetDefineFunctionsData splits a ☆-delimited argument
 * string and dispatches by function name to private wrappers, each of which calls the SQL scalar
 * function of the same name with the current user's id and returns a double, or 0 when nothing
 * comes back. GetDefineFunctionDate answers the date tokens from the server clock, and
 * GetStypeName builds the unit heading by product.
 */
using System;
using System.Data;
using System.ServiceProcess;
using System.Collections.Generic;


using Carpa;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using AjaxPro;

namespace CarpaServer.UFO
{
	public class UFOUtils
	{
		public UFOUtils()
		{

		}

        #region 自定义函数
        /// <summary>
        /// 获取自定义公式
        /// </summary>
        [AjaxMethod]
        public List<string> GetDefineFunctions()
        {
            List<string> list = new List<string>();

            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                string sql = "SELECT demo,Code,Fuction,Format FROM UFO_DefineFunctions";
                DataTable table = helper.ExecuteSQL(sql);
                foreach (DataRow row in table.Rows)
                {
                    // Each row becomes demo☆Code☆Fuction☆Format with every field trimmed, so a ☆
                    // inside a field would shift the fields seen by the client.
                    list.Add(row["demo"].ToString().Trim() + "☆" + row["Code"].ToString().Trim() + "☆" + row["Fuction"].ToString().Trim() + "☆" + row["Format"].ToString().Trim());
                }
            }
            return list;
        }

        /// <summary>计算自定义公式的值
        /// </summary>
        [AjaxMethod]
        public object GetDefineFunctionsData(string functionName, string paramString, int paramCount)
        {
            try
            {
                object result = 0;
                // The string is split on ☆ after trailing ☆ are removed; a null string throws, and
                // the catch returns 0.
                string[] Params = SplitParams(paramString);
                lock (Params)
                {
                    // The split must give exactly paramCount + 1 fields; for example, JE reads
                    // five fields, so it needs paramCount 4. An unknown name or a count mismatch
                    // leaves result at 0.
                    if (Params.Length == paramCount + 1)
                    {
                        switch (functionName)
                        {
                            //1）QM
                            case "F_QM":
                                // Arguments are passed by position, so the client's order must
                                // match each wrapper's signature; reading past the last field
                                // throws and comes back as 0.
                                result = F_QM(Params[0], Params[1], Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]);
                                break;
                            //2）QC
                            case "F_QC":
                                result = F_QC(Params[0], Params[1], Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]);
                                break;
                            //3）XJLL
                            case "F_XJLL":
                                result = F_XJLL(Params[0], Params[1], Params[2], Params[3], Params[4], Params[5], Params[6]);
                            	break;
                            //4）XFS
                            case "F_XFS":
                                result = F_XFS(Params[0], Params[1], Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]);
                                break;
                            //5）JE
                            case "F_JE":
                                result = F_JE(Params[0], Params[1], Params[2], Params[3], Params[4]);
                                break;
                            //6）LFS       
                            case "F_LFS":
                                result = F_LFS(Params[0], Params[1], Params[2], Params[3], Params[4], Params[5], Params[6], Params[7]);
                                break;
                            default:
                                break;
                        }
                    }
                }
                return result;
            }
            catch
            {
                // Any failure in splitting, dispatching or SQL yields 0.
                return 0;
            }

            
        }
        /// <summary>
        /// 自定义函数公式处理日期#TYear,#TMoth,#TWeek,#TDay,#TDate
        /// </summary>
        [AjaxMethod]
        public object GetDefineFunctionDate(string funcName)
        {
            // Tokens use the server's local time, TDate is formatted as yyyy-MM-dd, and an unknown
            // token returns null.
            object result = null;
            switch (funcName)
            {
                case "TYear":
                    result = DateTime.Now.Year;
                    break;
                case "TMoth":
                    result = DateTime.Now.Month;
                    break;
                case "TWeek":
                    // Week numbers come from GetWeek, where weeks start on Monday.
                    result = GetWeek(DateTime.Now);
                    break;
                case "TDay":
                    result = DateTime.Now.Day;
                    break;
                case "TDate":
                    result = DateTime.Now.ToString("yyyy-MM-dd");
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// 当SysType =V3的时候获取公司全称
        /// 当SysType =V5的时候获取机构全称
        /// </summary>
        [AjaxMethod]
        public string GetStypeName(string stypeid)
        {
            #region V3
            // For V3 the stypeid is ignored and the full name of btype 00000 is returned with the
            // company label. Otherwise the SType full name is returned with the branch label, and
            // an unknown id gives an empty string.
            if (AppUtils.productName == "V3")
                return "公司名称：" + AppUtils.GetBaseFullName("btype", "00000");
            #endregion

            #region V5
            else
            {
                string sql = "SELECT top 1 FullName FROM dbo.SType WHERE TypeId=@typeid";
                using (DbHelper helper = AppUtils.CreateDbHelper())
                {
                    helper.AddParameter("@typeid", stypeid);
                    DataRow dr = helper.ExecuteFirstRowSQL(sql);
                    if (dr != null)
                    { 
                        return "分支机构："+ Convert.ToString(dr["FullName"]);
                    } 
                }
            }
            #endregion

            return string.Empty;
        }

        /// <summary>
        /// Maps the debit label 借 to 1 and the credit label 贷 to -1; 默认 and any other text give 0.
        /// </summary>
        private static int ChangeFdc(string Fdc)
        {
            int value = 0;
            if (Fdc == "默认")
            {
                value = 0;
            }
            if (Fdc == "借")
            {
                value = 1;
            }
            if (Fdc == "贷")
            {
                value = -1;
            }
            return value;
        }

        /// <summary>取期末值 
        /// F_QM(sTypeId,aUserCode,cid,fYear,fPeriod,fdc,aux,draft)
        /// </summary>
        double F_QM(string sTypeId, string aUserCode, string cid, string fYear, string fPeriod, string fdc, string aux, string draft)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // Argument order must match the SQL function: draft comes before fdc here, while
                // F_LFS takes draft last. @value is always empty, and the caller's aux goes to
                // @assivalue.
                string sql = "SELECT dbo.F_QM(@stypeid,@ausercode,@cid,@fyear,@fperiod,@draft,@fdc,@value,@assivalue,@operatorid)";
                helper.AddParameter("@stypeid", sTypeId);
                helper.AddParameter("@ausercode", aUserCode);
                helper.AddParameter("@cid", cid);
                helper.AddParameter("@fyear", fYear);
                helper.AddParameter("@fperiod", fPeriod);
                helper.AddParameter("@draft", draft);
                helper.AddParameter("@fdc", ChangeFdc(fdc));
                helper.AddParameter("@value", string.Empty);
                helper.AddParameter("@assivalue", aux);
                helper.AddParameter("@operatorid", UserInfo.UserID);
                DataRow row = helper.ExecuteFirstRowSQL(sql);
                if (row != null)
                    return Convert.ToDouble(row[0].ToString() == string.Empty ? 0 : Convert.ToDouble(row[0].ToString()));
                return 0;
            }
        }
        /// <summary> 取期初
        /// F_QC(sTypeId,aUserCode,cid,fYear,fPeriod,fdc,aux,draft)
        /// </summary>
        private double F_QC(string sTypeId, string aUserCode, string cid, string fYear, string fPeriod, string fdc, string aux, string draft)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // Takes the same arguments in the same order as F_QM but calls dbo.F_QC.
                string sql = "SELECT dbo.F_QC(@stypeid,@ausercode,@cid,@fyear,@fperiod,@draft,@fdc,@value,@assivalue,@operatorid)";
                helper.AddParameter("@stypeid", sTypeId);
                helper.AddParameter("@ausercode", aUserCode);
                helper.AddParameter("@cid", cid);
                helper.AddParameter("@fyear", fYear);
                helper.AddParameter("@fperiod", fPeriod);
                helper.AddParameter("@draft", draft);
                helper.AddParameter("@fdc", ChangeFdc(fdc));
                helper.AddParameter("@value", string.Empty);
                helper.AddParameter("@assivalue", aux);
                helper.AddParameter("@operatorid", UserInfo.UserID);
                DataRow row = helper.ExecuteFirstRowSQL(sql);
                if (row != null)
                    return Convert.ToDouble(row[0].ToString() == string.Empty ? 0 : Convert.ToDouble(row[0].ToString()));
                return 0;
            }
        }
        /// <summary>取现金流量
        /// F_XJLL(@stypeid,@fyear,@fperiod,@startdate,@enddate,@lx,@draft,@operatorid)
        /// </summary>
        private double F_XJLL(string sTypeId, string fYear, string fPeriod, string startDate, string endDate, string lx, string draft)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // There is no account or direction here: the range comes from year and period plus
                // explicit start and end dates, and lx is passed through.
                string sql = "SELECT dbo.F_XJLL(@stypeid,@fyear,@fperiod,@startdate,@enddate,@lx,@draft,@operatorid)";
                helper.AddParameter("@stypeid", sTypeId);
                helper.AddParameter("@fyear", fYear);
                helper.AddParameter("@fperiod", fPeriod);
                helper.AddParameter("@startdate", startDate);
                helper.AddParameter("@enddate", endDate);
                helper.AddParameter("@lx", lx);
                helper.AddParameter("@draft", draft);
                helper.AddParameter("@operatorid", UserInfo.UserID);
                DataRow row = helper.ExecuteFirstRowSQL(sql);
                if (row != null)
                    return Convert.ToDouble(row[0].ToString() == string.Empty ? 0 : Convert.ToDouble(row[0].ToString()));
                return 0;
            }
        }

        /// <summary> 取发生数
        /// F_XFS(sTypeId,aUserCode,cid,fYear,fPeriod,fdc,aux,draftBill)
        /// </summary>
        private double F_XFS(string sTypeId, string aUserCode, string cid, string fYear, string fPeriod, string fdc, string aux, string draftBill)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // The date, summary and value arguments are sent empty and @matchvalue as 0, so
                // account, year, period, direction, draft and aux select the amount.
                string sql = "SELECT dbo.F_XFS(@stypeid,@ausercode,@cid,@fyear,@fperiod,@fdc,@value,@startdate,@enddate,@summary,@matchvalue,@draftbill,@assivalue,@operatorid)";
                helper.AddParameter("@stypeid", sTypeId);
                helper.AddParameter("@ausercode", aUserCode);
                helper.AddParameter("@cid", cid);
                helper.AddParameter("@fyear", fYear);
                helper.AddParameter("@fperiod", fPeriod);
                helper.AddParameter("@fdc", ChangeFdc(fdc));
                helper.AddParameter("@value", string.Empty);
                helper.AddParameter("@startdate", string.Empty);
                helper.AddParameter("@enddate", string.Empty);
                helper.AddParameter("@summary", string.Empty);
                helper.AddParameter("@matchvalue", 0);
                helper.AddParameter("@draftbill", draftBill);
                helper.AddParameter("@assivalue", aux);
                helper.AddParameter("@operatorid", UserInfo.UserID);
                DataRow row = helper.ExecuteFirstRowSQL(sql);
                if (row != null)
                    return Convert.ToDouble(row[0].ToString() == string.Empty ? 0 : Convert.ToDouble(row[0].ToString()));
                return 0;
            }
        }
        /// <summary> 取净额
        /// F_JE(sTypeId,aUserCode,cid,fYear,fPeriod)
        /// </summary>
        private double F_JE(string sTypeId, string aUserCode, string cid, string fYear, string fPeriod)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // Direction is fixed at 0 and no auxiliary value is sent, so only the account and
                // the period select the amount.
                string sql = "SELECT dbo.F_JE(@stypeid,@ausercode,@cid,@fyear,@fperiod,@fdc,@value,@assivalue,@operatorid)";
                helper.AddParameter("@stypeid", sTypeId);
                helper.AddParameter("@ausercode", aUserCode);
                helper.AddParameter("@cid", cid);
                helper.AddParameter("@fyear", fYear);
                helper.AddParameter("@fperiod", fPeriod);
                helper.AddParameter("@fdc", 0);
                helper.AddParameter("@value", string.Empty);
                helper.AddParameter("@assivalue", string.Empty);
                helper.AddParameter("@operatorid", UserInfo.UserID);
                DataRow row = helper.ExecuteFirstRowSQL(sql);
                if (row != null)
                    return Convert.ToDouble(row[0].ToString() == string.Empty ? 0 : Convert.ToDouble(row[0].ToString()));
                return 0;
            }
        }
        /// <summary>取累计数 
        ///  F_LFS(sTypeId,aUserCode,cid,fYear,fPeriod,fdc,aux,draft)
        /// </summary>
        private double F_LFS(string sTypeId, string aUserCode, string cid, string fYear, string fPeriod, string fdc, string aux,string draft)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // Unlike F_QM, draft is the last argument here.
                string sql = "SELECT dbo.F_LFS(@stypeid,@ausercode,@cid,@fyear,@fperiod,@fdc,@value,@assivalue,@operatorid,@draft)";
                helper.AddParameter("@stypeid", sTypeId);
                helper.AddParameter("@ausercode", aUserCode);
                helper.AddParameter("@cid", cid);
                helper.AddParameter("@fyear", fYear);
                helper.AddParameter("@fperiod", fPeriod);
                helper.AddParameter("@fdc", ChangeFdc(fdc));
                helper.AddParameter("@value", string.Empty);
                helper.AddParameter("@assivalue", aux);
                helper.AddParameter("@operatorid", UserInfo.UserID);
                helper.AddParameter("@draft", draft);
                DataRow row = helper.ExecuteFirstRowSQL(sql);
                if (row != null)
                    return Convert.ToDouble(row[0].ToString() == string.Empty ? 0 : Convert.ToDouble(row[0].ToString()));
                return 0;
            }
        }

        /// <summary>分解自定义函数的参数
        /// </summary>
        private string[] SplitParams(string paramString)
        {
            string[] pParamList = null;
            char[] tmpchar = new char[] { '☆' };
            // Trailing ☆ are trimmed first, so a☆b☆ gives two fields, while an empty string gives
            // one empty field.
            pParamList = paramString.TrimEnd(tmpchar).Split(tmpchar);
            return pParamList;
        }

        /// <summary>
        /// 根据当前日期判断当前是当前年的第几周
        /// </summary>
        /// <param name="dtime"></param>
        /// <returns></returns>
        private int GetWeek(DateTime dtime)
        {
            int result;
            // The weekday of Jan 1 is taken with Sunday counted as 7, so the days up to the first
            // Sunday form week 1.
            DateTime dt = DateTime.Parse(dtime.Year.ToString() + "-01-01");
            int weekOfStar = System.Convert.ToInt32(dt.DayOfWeek);
            if (weekOfStar == 0) weekOfStar = 7;
            int day = System.Convert.ToInt32(dtime.DayOfYear);
            // day becomes the number of days after that first partial week.
            day = day - (7 - weekOfStar + 1);
            // Example: if Jan 1 is a Wednesday (3), week 1 has 5 days; Jan 6 gives day 1 and week
            // 1/7 + 2 = 2, Jan 12 gives 7 and week 7/7 + 1 = 2, and Jan 13 gives 8 and week 3.
            if (day <= 0) result = 1; else if (day % 7 == 0) result = day / 7 + 1; else result = day / 7 + 2;
            return result;
        }

        #endregion 

	}
}
