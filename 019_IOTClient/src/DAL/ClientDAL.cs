/*
 * Runs every ERP query for the request handler against one SQL Server connection string taken from
 * the configuration. Each method opens its own DBHelper in a using block. It then runs either a
 * text query built with string.Format or a stored procedure with added parameters, and turns the
 * first row or the whole DataTable into a bool or a Json.NET string. Every method catches all
 * exceptions and returns false or an empty string. An empty string therefore means failure or a
 * null table, while an empty table serializes as "[]". Database names and user text enter the SQL
 * text only through SqlName or SqlText.
 */
using System;
using System.Data;
using IOTClient.Bean;
using GJP_DD_Service.DD_Channel.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IOTClient.DAL
{
    class ClientDAL
    {
        /// <summary>
        /// Evaluated each time a ClientDAL is constructed, and the handler constructs one per
        /// command.
        /// </summary>
        string connectString = Util.ConfigReader.CreateInstance().GetERPDataBaseConnectionString();

        /// <summary>
        /// Doubles single quotes for use inside a '...' literal, so O'Neil becomes O''Neil. Null
        /// stays null, and string.Format then inserts it as empty text.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Doubles closing brackets to match the [{0}] wrapping used by every query here, so a]b
        /// becomes a]]b. Null stays null.
        /// </summary>
        private static string SqlName(string value)
        {
            return value == null ? null : value.Replace("]", "]]");
        }

        /// <summary>
        /// Reads the GUID of the first DDingInfo row in master. Returns an empty string when there
        /// is no row or the query fails.
        /// </summary>
        public string GetGUID()
        {
            string guid = string.Empty;
            try
            {
                using (DBHelper dbhelper = new DBHelper(connectString))
                {
                    DataRow row = dbhelper.ExecuteFirstRowSQL(string.Format("SELECT TOP 1 GUID FROM master.dbo.DDingInfo"));
                    if (row != null)
                    {
                        guid = GConvert.GetRowValue(row, "GUID");
                    }
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            return guid;
        }

        /// <summary>
        /// Counts loginuser rows whose employee matches the user by name or code and whose password
        /// matches. Only a count of exactly 1 counts as success, so both zero matches and
        /// duplicates give false.
        /// </summary>
        public bool Login(LOGIN_PARAMS login)
        {
            bool result = false;
            try
            {
                // The using block disposes the DBHelper even when the query throws.
                using (DBHelper dbhelper = new DBHelper(connectString))
                {
                    DataRow row = null;
                    // Apptype chooses the schema. "FX" matches employee.typeid, FullName or
                    // UserCode and also accepts a null stored password. "HH" matches etypeid,
                    // eFullName or eUserCode and needs an exact password. Any other value runs no
                    // query and leaves result false; a null Apptype throws and is caught as false.
                    if (login.Apptype.Equals("FX"))
                    {                        
                        row = dbhelper.ExecuteFirstRowSQL(string.Format("SELECT COUNT(*) as count FROM [{0}].dbo.loginuser WHERE etypeid in (SELECT typeid FROM [{0}].dbo.employee WHERE FullName = '{1}' OR UserCode = '{1}') AND (password = '{2}'  or  password  is null  )", SqlName(login.Dbname), SqlText(login.Erp_userid), SqlText(login.Erp_user_password)));
                    }
                    else if (login.Apptype.Equals("HH"))
                    { 
                        row = dbhelper.ExecuteFirstRowSQL(string.Format("SELECT COUNT(*) as count FROM [{0}].dbo.loginuser WHERE etypeid in (SELECT etypeid FROM [{0}].dbo.employee WHERE eFullName = '{1}' OR eUserCode = '{1}') AND password = '{2}'", SqlName(login.Dbname), SqlText(login.Erp_userid), SqlText(login.Erp_user_password)));
                    }
                    if (row != null)
                    {
                        // If the returned text is not an integer, int.Parse throws and the catch
                        // returns false.
                        result = int.Parse(GConvert.GetRowValue(row, "count")) == 1;
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return result;
        }

        /// <summary>
        /// Runs the same two queries as Login, fed from CHECK_LOGIN_PARAMS, with the database taken
        /// from Erp_dbname instead of Dbname.
        /// </summary>
        public bool Check_Login(CHECK_LOGIN_PARAMS login)
        {
            bool result = false;
            try
            {
                using (DBHelper dbhelper = new DBHelper(connectString))
                {
                    DataRow row = null;
                    if (login.Apptype.Equals("FX"))
                    {
                        row = dbhelper.ExecuteFirstRowSQL(string.Format("SELECT COUNT(*) as count FROM [{0}].dbo.loginuser WHERE etypeid in (SELECT typeid FROM [{0}].dbo.employee WHERE FullName = '{1}' OR UserCode = '{1}') AND (password = '{2}'  or  password  is null  )", SqlName(login.Erp_dbname), SqlText(login.Erp_userid), SqlText(login.Erp_user_password)));
                    }
                    else if (login.Apptype.Equals("HH"))
                    {
                        row = dbhelper.ExecuteFirstRowSQL(string.Format("SELECT COUNT(*) as count FROM [{0}].dbo.loginuser WHERE etypeid in (SELECT etypeid FROM [{0}].dbo.employee WHERE eFullName = '{1}' OR eUserCode = '{1}') AND password = '{2}'", SqlName(login.Erp_dbname), SqlText(login.Erp_userid), SqlText(login.Erp_user_password)));
                    }
                    if (row != null)
                    {
                        result = int.Parse(GConvert.GetRowValue(row, "count")) == 1;
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return result;
        }


        /// <summary>
        /// Parses apptype (and, for FX, version) from the parameters JSON, runs a procedure in
        /// master, and returns its table as JSON text. An apptype other than FX or HH leaves dt
        /// null, so the result is an empty string.
        /// </summary>
        public string Get_ERPDB(string parameters)
        {
            string markettime = string.Empty;
            try
            {
                JObject j = (JObject)JsonConvert.DeserializeObject(parameters);                
                string apptype = j["apptype"].ToString();
                using (DBHelper dbhelper = new DBHelper(connectString))
                {
                    DataTable dt = null;
                    if (apptype.Equals("FX"))
                    {
                        // The request's version field is bound to @zttablename, while @Version and
                        // @mversion are fixed literals.
                        dbhelper.AddParameter("@zttablename", j["version"].ToString());
                        dbhelper.AddParameter("@Version", "9.6-2015.06.15");
                        dbhelper.AddParameter("@mversion", "1");
                        dt = dbhelper.ExecuteProcedure(string.Format("[master].dbo.GP_RWXZTSelectnew"));
                    }
                    else if (apptype.Equals("HH"))
                    {
                        // The HH branch calls a different master procedure with no parameters.
                        dt  = dbhelper.ExecuteProcedure(string.Format("[master].dbo.graspcw_getzt"));
                    }
                    if (dt != null)
                    {
                        // Json.NET writes a DataTable as an array of row objects keyed by column
                        // name, for example [{"FullName":"A","typeid":"1"}].
                        markettime = JsonConvert.SerializeObject(dt);
                        dt = null;
                    }
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            return markettime;
        }

        /// <summary>
        /// Does the same GUID lookup as GetGUID but reads the column directly. For a SQL NULL,
        /// row["GUID"] yields DBNull rather than null, and DBNull's ToString gives an empty string,
        /// so a NULL GUID comes back empty.
        /// </summary>
        public string CheckERPConfiged()
        {
            string guid = string.Empty;
            try
            {
                using (DBHelper dbhelper = new DBHelper(connectString))
                {
                    DataRow row = dbhelper.ExecuteFirstRowSQL(string.Format("SELECT top 1 GUID FROM [master].[dbo].[DDingInfo]"));
                    if ( row!= null)
                    {
                        guid = row["GUID"] == null ? string.Empty :  row["GUID"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            return guid;
        }

        /// <summary>
        /// Calls F_GetAllManagerBaseTypeId with 11 and the user's typeid, found by UserCode or
        /// FullName, and joins the result to stype to return FullName and typeid.
        /// </summary>
        public string Get_STYPE(string erp_userid,string dbname)
        {
            string markettime = string.Empty;
            try
            {
                using (DBHelper dbhelper = new DBHelper(connectString))
                {                                  
                    // If the user text matches more than one employee, the scalar subquery raises
                    // a SQL error, which is caught and returns an empty string.
                    DataTable dt = dbhelper.ExecuteSQL(string.Format(@"SELECT st.FullName,st.typeid FROM [{0}].dbo.F_GetAllManagerBaseTypeId('',11,(SELECT typeid FROM [{0}].dbo.employee WHERE UserCode='{1}' or FullName='{1}')) s INNER JOIN  [{0}].dbo.stype st ON st.TypeId = s.TypeId", SqlName(dbname), SqlText(erp_userid)));
                    if (dt != null)
                    {
                        markettime = JsonConvert.SerializeObject(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            return markettime;
        }

        /// <summary>
        /// The JSON overload used by GET_STYPE runs the same query as the two-argument version. A
        /// missing dbname or userid key throws and is caught as an empty string.
        /// </summary>
        public string Get_STYPE(string parameters)
        {
            string markettime = string.Empty;
            try
            {
                JObject j = (JObject)JsonConvert.DeserializeObject(parameters);
                using (DBHelper dbhelper = new DBHelper(connectString))
                {
                    // dbname picks the database, and userid is matched against UserCode or
                    // FullName.
                    DataTable dt = dbhelper.ExecuteSQL(string.Format(@"SELECT st.FullName,st.typeid FROM [{0}].dbo.F_GetAllManagerBaseTypeId('',11,(SELECT typeid FROM [{0}].dbo.employee WHERE UserCode='{1}' or FullName='{1}')) s INNER JOIN  [{0}].dbo.stype st ON st.TypeId = s.TypeId", SqlName(j["dbname"].ToString()), SqlText(j["userid"].ToString())));
                    if (dt != null)
                    {
                        markettime = JsonConvert.SerializeObject(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            return markettime;
        }

        /// <summary>
        /// Works like Get_STYPE but passes 4 and joins to stock, so it returns FullName and typeid
        /// of stock rows instead.
        /// </summary>
        public string Get_KTYPE(string erp_userid, string dbname)
        {
            string markettime = string.Empty;
            try
            {
                using (DBHelper dbhelper = new DBHelper(connectString))
                {
                    DataTable dt = dbhelper.ExecuteSQL(string.Format(@"SELECT st.FullName,st.typeid FROM [{0}].dbo.F_GetAllManagerBaseTypeId('',4,(SELECT typeid FROM [{0}].dbo.employee WHERE UserCode='{1}' or FullName='{1}')) s INNER JOIN  [{0}].dbo.stock st ON st.TypeId = s.TypeId", SqlName(dbname), SqlText(erp_userid)));
                    if (dt != null)
                    {
                        markettime = JsonConvert.SerializeObject(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            return markettime;
        }

        /// <summary>
        /// The JSON overload used by GET_KTYPE, with the same keys and failure behaviour as the
        /// Get_STYPE overload.
        /// </summary>
        public string Get_KTYPE(string parameters)
        {
            string markettime = string.Empty;
            try
            {
                JObject j = (JObject)JsonConvert.DeserializeObject(parameters);
                using (DBHelper dbhelper = new DBHelper(connectString))
                {
                    DataTable dt = dbhelper.ExecuteSQL(string.Format(@"SELECT st.FullName,st.typeid FROM [{0}].dbo.F_GetAllManagerBaseTypeId('',4,(SELECT typeid FROM [{0}].dbo.employee WHERE UserCode='{1}' or FullName='{1}')) s INNER JOIN  [{0}].dbo.stock st ON st.TypeId = s.TypeId", SqlName(j["dbname"].ToString()), SqlText(j["userid"].ToString())));
                    if (dt != null)
                    {
                        markettime = JsonConvert.SerializeObject(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            return markettime;
        }


        /// <summary>
        /// Calls Web_ContactsQuery in the named database with five values taken unchanged from the
        /// bean; Guid is not sent.
        /// </summary>
        public string Web_ContactsQuery(WEB_CONTACTSQUERY_PARAMS param)
        {
            string markettime = string.Empty;
            try
            {
                using (DBHelper dbhelper = new DBHelper(connectString))
                {
                    dbhelper.AddParameter("@OperatorID", param.Userid);
                    dbhelper.AddParameter("@StypeID", param.Stypeid);
                    dbhelper.AddParameter("@BtypeID", param.Btypeid);
                    dbhelper.AddParameter("@bfullname", param.Bfullname);
                    dbhelper.AddParameter("@Qtype", param.Qtype);
                    // The database name is the only request value spliced into text; all other
                    // values go as parameters.
                    DataTable dt = dbhelper.ExecuteProcedure(string.Format("[{0}].dbo.Web_ContactsQuery", SqlName(param.Dbname)));
                    if (dt != null)
                    {
                        markettime = JsonConvert.SerializeObject(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            return markettime;
        }

        /// <summary>
        /// Same pattern with three parameters, where Qtype is sent as an int.
        /// </summary>
        public string Web_IncomeStatement(WEB_INCOMESTATEMENT_PARAMS param)
        {
            string markettime = string.Empty;
            try
            {
                using (DBHelper dbhelper = new DBHelper(connectString))
                {
                    dbhelper.AddParameter("@OperatorID", param.Userid);
                    dbhelper.AddParameter("@StypeID", param.Stypeid);
                    dbhelper.AddParameter("@Qtype", param.Qtype);
                    DataTable dt = dbhelper.ExecuteProcedure(string.Format("[{0}].dbo.Web_IncomeStatement", SqlName(param.Dbname)));
                    if (dt != null)
                    {
                        markettime = JsonConvert.SerializeObject(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            return markettime;
        }

        public string Web_IncomeStatementDetail(WEB_INCOMESTATEMENTDETAIL_PARAMS param)
        {
            string markettime = string.Empty;
            try
            {
                using (DBHelper dbhelper = new DBHelper(connectString))
                {
                    dbhelper.AddParameter("@OperatorID", param.Userid);
                    dbhelper.AddParameter("@StypeID", param.Stypeid);
                    dbhelper.AddParameter("@Qtype", param.Qtype);
                    dbhelper.AddParameter("@detialType", param.DetailType);
                    DataTable dt = dbhelper.ExecuteProcedure(string.Format("[{0}].dbo.Web_IncomeStatementDetail", SqlName(param.Dbname)));
                    if (dt != null)
                    {
                        markettime = JsonConvert.SerializeObject(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            return markettime;
        }

        /// <summary>
        /// PageIndex and PageSize are fixed at 1 and 5, and the request cannot change them.
        /// </summary>
        public string Web_QuerySaleRanking(WEB_QUERYSALERANKING_PARAMS param)
        {
            string markettime = string.Empty;
            try
            {
                using (DBHelper dbhelper = new DBHelper(connectString))
                {
                    dbhelper.AddParameter("@OperatorID", param.Userid);
                    dbhelper.AddParameter("@STypeId", param.Stypeid);
                    dbhelper.AddParameter("@Date", param.Date);
                    dbhelper.AddParameter("@ParId", param.Parid);
                    dbhelper.AddParameter("@PageIndex", 1);
                    dbhelper.AddParameter("@PageSize", 5);

                    DataTable dt = dbhelper.ExecuteProcedure(string.Format("[{0}].dbo.Web_QuerySaleRanking", SqlName(param.Dbname)));
                    if (dt != null)
                    {
                        markettime = JsonConvert.SerializeObject(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            return markettime;
        }

        /// <summary>
        /// Uses the same fixed paging of 1 and 5 as Web_QuerySaleRanking.
        /// </summary>
        public string Web_Query_Goods_Stock_Rank(WEB_QUERY_GOODS_STOCK_RANK_PARAMS param)
        {
            string markettime = string.Empty;
            try
            {
                using (DBHelper dbhelper = new DBHelper(connectString))
                {
                    dbhelper.AddParameter("@PTypeID", param.Ptypeid);
                    dbhelper.AddParameter("@STypeID", param.Stypeid);
                    dbhelper.AddParameter("@KTypeID", param.Ktypeid);
                    dbhelper.AddParameter("@OperatorID", param.Userid);
                    dbhelper.AddParameter("@PageIndex", 1);
                    dbhelper.AddParameter("@PageSize", 5);
                    DataTable dt = dbhelper.ExecuteProcedure(string.Format("[{0}].dbo.Web_Query_Goods_Stock_Rank", SqlName(param.Dbname)));
                    if (dt != null)
                    {
                        markettime = JsonConvert.SerializeObject(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            return markettime;
        }


        /// <summary>
        /// Returns every column and row of OA_PublicDB in the Dbname database as JSON; an empty
        /// table gives "[]".
        /// </summary>
        public string WEB_QUERY_OADATA(WEB_QUERY_OADATA_PARAMS par)
        {
            string markettime = string.Empty;
            try
            {
                using (DBHelper dbhelper = new DBHelper(connectString))
                {
                    // Dbname is the only request value in this query text.
                    DataTable dt = dbhelper.ExecuteSQL(string.Format(@"SELECT  *  FROM [{0}].dbo.OA_PublicDB ", SqlName(par.Dbname)));
                    if (dt != null)
                    {
                        markettime = JsonConvert.SerializeObject(dt);
                    }
                }
            }
            catch (Exception ex)
            {
                return string.Empty;
            }
            return markettime;
        }





    }
}
