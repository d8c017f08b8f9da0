/*
 * Serves the page that edits the opening serial numbers of one product. Initialize reads the
 * product, warehouse, type code (dxType), trading-unit name and target warehouse from PageParams.
 * It resolves the account set, derives a closeBox code, header quantities and visibility flags,
 * and builds a pager whose query is SerialStartPageDataSourceHelper.List. The helper maps dxType
 * to a status filter and a unit column: empty gives state 1, 165 gives state 25, 140 gives state
 * 13 on btypeid1, and 144 gives state 7 on btypeid2 with toKtypeid as the warehouse. The add,
 * delete and count methods recount with that same warehouse choice, so the header quantity matches
 * the list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class SerialStartService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string ptypeid = PageParams["ptypeid"].ToString();
            string ktypeid = PageParams["ktypeid"].ToString();
            string dxType = PageParams["dxType"].ToString();
            string btypeName = PageParams["btypeName"].ToString();
            string toKtypeid = PageParams["toKtypeid"].ToString();
            string querySerial = PageParams["querySerial"].ToString();
            // The account set comes from PageParams when it is present and non-empty. Otherwise it
            // is looked up from the stock row of the target warehouse.
            string stypeid = string.IsNullOrEmpty(PageParams.GetValue<string>("stypeid")) || !PageParams.ContainsKey("stypeid") ? getStypeFormKtype(toKtypeid) : PageParams.GetValue<string>("stypeid");
            string status = string.Empty;
            string ktypeName = string.Empty;
            string msgInfo = string.Empty;
            // closeBox starts at -1 and is overwritten by each check below in turn: 1 for a 144
            // target warehouse with no name, 0 for a non-forced product while serial management is
            // on, 2 for no product name, and 3 when GetIniQty reports no row. The last check that
            // applies wins.
            int closeBox = -1;//序列号需要关闭的选项
            int serialCount = 0;
            bool btypeNameVisible = false;
            bool ktypeNameVisible = false;
            // This label is appended to the product name at the end of Initialize.
            string baseFlag = "【未强制序列号】";
            if (!string.IsNullOrEmpty(dxType) && !string.IsNullOrEmpty(btypeName))
            {
                btypeNameVisible = true;
                // Only type 144 shows the target warehouse, and a missing name for it sets
                // closeBox to 1.
                if (dxType == "144")
                {
                    ktypeNameVisible = true;
                    ktypeName = AppUtils.GetBaseFullName("stock", toKtypeid);
                    if (string.IsNullOrEmpty(ktypeName))
                    {
                        closeBox = 1;
                    }
                }
            }
            DataRow row = getBase(ptypeid);
            if (row != null)
            {
                // ifserial = "1" marks the product as requiring serials and switches the label.
                if (Convert.ToString(row["ifserial"]) == "1")
                {
                    baseFlag = "【强制序列号】";
                }
                else
                {
                    if (UserConfig.mngSerial)
                    {
                        closeBox = 0;
                    }
                }
                msgInfo = row["fullname"].ToString();
                serialCount = Convert.ToInt32(row["serialCount"]);
            }
            // This is also empty when no product row was found, because msgInfo keeps its initial
            // empty string.
            if (string.IsNullOrEmpty(msgInfo))
            {
                closeBox = 2;
            }
            HashObject iniQty = SerialStartPageDataSourceHelper.GetIniQty(dxType, ptypeid, ktypeid, btypeName, stypeid);
            // GetIniQty sets "error" to true whenever it read a row, so closeBox becomes 3 only
            // when its row was null.
            if (!(bool)iniQty["error"])
            {
                closeBox = 3;
            }
            HashObject iniSerialQty;
            // Type 144 counts serials in the target warehouse and all other types count them in
            // ktypeid. DelSerial, AddSerial and AddMuiSerial use the same rule.
            if (dxType == "144")
            {
                iniSerialQty = SerialStartPageDataSourceHelper.GetIniSerialQty(dxType, ptypeid, toKtypeid, btypeName, stypeid);
            }
            else
            {
                iniSerialQty = SerialStartPageDataSourceHelper.GetIniSerialQty(dxType, ptypeid, ktypeid, btypeName, stypeid);
            }
            status = SerialStartPageDataSourceHelper.GetStatus(dxType, stypeid);
            msgInfo = msgInfo + baseFlag;
            IHashObject headerObj = new HashObject();
            headerObj["preDo"] = "没有操作";
            headerObj["statusLabel"] = status;
            headerObj["ktypeName"] = ktypeName;
            headerObj["btypeName"] = btypeName;
            headerObj["ptypeName"] = msgInfo;
            headerObj["iniQty"] = Convert.ToDecimal(iniQty["qty"]);
            headerObj["iniSerialQty"] = Convert.ToDecimal(iniSerialQty["qty"]);
            Context["header"] = headerObj;
            Context["btypeNameVisible"] = btypeNameVisible;
            Context["ktypeNameVisible"] = ktypeNameVisible;
            // The quantity is hidden only for type 144.
            Context["qtyVisible"] = (dxType == "144" ? false : true);
            Context["noteVisible"] = string.IsNullOrEmpty(dxType);
            // Editing is allowed only while the account set is not yet opened.
            Context["enabled"] = !ServiceUtils.GetIniSflag(stypeid);
            Context["needClose"] = closeBox;
            Context["ptypeid"] = ptypeid;
            Context["ktypeid"] = ktypeid;
            Context["toKtypeid"] = toKtypeid;
            Context["btypeName"] = btypeName;
            Context["dxType"] = dxType;
            Context["serialCount"] = serialCount;
            // The resolved id is written back before the pager is created, so List filters by the
            // same account set.
            PageParams["stypeid"] = stypeid;
            Context["list"] = new SerialStartListPagerSource(PageParams);
        }

        public DataRow getBase(string ptypeid)
        {
            DataRow row = null;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The product id is quote-escaped and the first matching ptype row is returned.
                // Initialize treats a null row as no product.
                row = dbHelper.ExecuteFirstRowSQL("select * from ptype where typeid='" + SerialStartPageDataSourceHelper.EscapeSql(ptypeid) + "'");
            }
            return row;
        }


        //因为增加分支账套参照后，ktypeid（仓库id）不再能作为获取stypeid（此处由stypeid控制本期初是否受分支账套开账状态控制）的条件。
        //因此通过toktypeid获取stypeid数据。
        public string getStypeFormKtype(string ktypeid)
        {
            DataRow row = null;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                row = dbHelper.ExecuteFirstRowSQL("select stypeid from stock where typeid='" + SerialStartPageDataSourceHelper.EscapeSql(ktypeid) + "'");
            }
            // The stock row is indexed without a null check, so the lookup is expected to return a
            // row for toKtypeid.
            return row["stypeid"].ToString();
        }

        [WebMethod]
        public HashObject GetSerial(HashObject obj)
        {
            IHashObject returnObj = new HashObject();
            // Both counts are for the given warehouse and product pair, taken from ServiceUtils.
            returnObj["serialCount"] = ServiceUtils.GetSerialCount((obj["ktypeid"]).ToString(), (obj["ptypeid"]).ToString());
            returnObj["serialDxCount"] = ServiceUtils.GetDxSerialCount((obj["ktypeid"]).ToString(), (obj["ptypeid"]).ToString());
            return (HashObject)returnObj;
        }

        [WebMethod]
        public HashObject DelSerial(HashObject[] listObj, HashObject obj)
        {
            HashObject cObj;
            int tnsValue = 0;
            bool delFlag = true;
            // Once the account set is opened, the loop below runs no iterations and delFlag is
            // false. The recount still runs and is returned.
            bool iniClosed = ServiceUtils.GetIniSflag((obj["stypeid"]).ToString());
            if (iniClosed)
            {
                delFlag = false;
            }

            using (DbHelper dbHeleper = AppUtils.CreateDbHelper())
            {
                // Each serial is deleted by its value alone, without a product or warehouse
                // filter. A delete that affects 0 rows clears delFlag, but the loop goes on with
                // the rest.
                for (int i = 0; !iniClosed && i < listObj.GetLength(0); i++)
                {
                    tnsValue = dbHeleper.ExecuteNonQuerySQL("Delete From Gp_InitPTypeSerial Where Serial='" + SerialStartPageDataSourceHelper.EscapeSql((listObj[i]["serial"]).ToString()) + "'");
                    if (!(tnsValue > 0))
                    {
                        delFlag = false;
                    }
                    tnsValue = 0;
                }
                // Recount with the same warehouse rule as Initialize: target warehouse for 144,
                // ktypeid otherwise.
                if ((obj["dxType"]).ToString() == "144")
                {
                    cObj = SerialStartPageDataSourceHelper.GetIniSerialQty((obj["dxType"]).ToString(), (obj["ptypeid"]).ToString(), (obj["toKtypeid"]).ToString(), (obj["btypeName"]).ToString(), (obj["stypeid"]).ToString());
                }
                else
                {
                    cObj = SerialStartPageDataSourceHelper.GetIniSerialQty((obj["dxType"]).ToString(), (obj["ptypeid"]).ToString(), (obj["ktypeid"]).ToString(), (obj["btypeName"]).ToString(), (obj["stypeid"]).ToString());
                }
            }
            HashObject returnObj = new HashObject();
            returnObj["delFlag"] = delFlag;
            returnObj["serialQty"] = Convert.ToDecimal(cObj["qty"]);
            return returnObj;
        }


        [WebMethod]
        public HashObject AddSerial(HashObject obj)
        {
            HashObject hobj = SerialStartPageDataSourceHelper.AddSerial(obj);
            return hobj;
        }
        [WebMethod]
        public HashObject AddMuiSerial(HashObject obj)
        {
            HashObject hobj = SerialStartPageDataSourceHelper.AddMuiSerial(obj);
            return hobj;
        }
    }

    [Serializable]
    class SerialStartListPagerSource : XWDbPagerDataSource
    {
        /// <summary>
        /// The table is excluded from serialization and refilled on every DoQuery.
        /// </summary>
        [NonSerialized]
        private DataTable table = null;

        public SerialStartListPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // List returns null if its query throws.
            table = SerialStartPageDataSourceHelper.List(queryParams);
            return table;
        }
    }

    [Serializable]
    class SerialStartPageDataSourceHelper
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        public static string EscapeSql(string value)
        {
            // Each single quote is doubled so the value can sit inside a quoted SQL literal. For
            // example, ab'c becomes ab''c, and null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 查询选择的项目
        /// </summary>
        public static DataTable List(IDictionary<string, object> queryParams)
        {
            DataTable table = new DataTable();
            string dxType = queryParams["dxType"].ToString();
            string ptypeid = EscapeSql(queryParams["ptypeid"].ToString());
            string ktypeid = EscapeSql(queryParams["ktypeid"].ToString());
            string toKtypeid = EscapeSql(queryParams["toKtypeid"].ToString());
            string btypeName = queryParams["btypeName"].ToString();
            string stypeid = EscapeSql(queryParams["stypeid"].ToString());
            // A percent sign in the search text is wrapped as [%] so LIKE matches it literally,
            // and quotes are doubled afterwards. For example, 5% becomes 5[%] and the filter is
            // like '%5[%]%'.
            string querySerial = EscapeSql(queryParams["querySerial"].ToString().Replace("%","[%]"));
            try
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    string btypeid = string.Empty;
                    // The trading-unit id is resolved from its name, because the client sends the
                    // name rather than the id.
                    btypeid = AppUtils.GetBaseTypeid("btype", btypeName);
                    string tempString = "(1)";
                    switch (dxType)
                    {
                        case "140":
                            tempString = "(13)";
                            break;
                        case "144":
                            tempString = "(7)";
                            break;
                        case "":
                            tempString = "(1)";
                            break;
                        default:
                            tempString = "(1)";
                            break;
                    }
                    string sql = "";
                    if (string.IsNullOrEmpty(dxType))
                    {
                        sql = string.Format("Select Serial From Gp_InitPTypeSerial where ptypeid='{0}' and ktypeid='{1}' and state in {2} and serial like '%{3}%' and stypeid='{4}' order by serial",ptypeid,ktypeid,tempString,querySerial,stypeid);
                        table = dbHelper.ExecuteSQL(sql);
                    }
                    else
                    {
                        // Type 165 uses state 25 with no trading-unit filter.
                        if (dxType == "165")//维修品
                        {
                            table = dbHelper.ExecuteSQL("Select Serial From Gp_InitPTypeSerial where ptypeid='" + ptypeid + "' and ktypeid='" + ktypeid + "' and state =25 and serial like '%" + querySerial + "%' and stypeid='" + stypeid + "' order by serial");
                        }
                        else
                        {
                            tempString = (dxType == "140") ? "(13)" : "(7)";
                            // Type 140 matches the unit in btypeid1 within ktypeid. Type 144
                            // matches btypeid2 within toKtypeid. Any other non-empty dxType runs
                            // no query and returns the empty table.
                            if (dxType == "140")
                            {
                                table = dbHelper.ExecuteSQL("Select Serial From Gp_InitPTypeSerial where ptypeid='" + ptypeid + "' and ktypeid='" + ktypeid + "'" +
                                                                                                         " and btypeid1='" + btypeid + "' and state in " + tempString + " and serial like '%" + querySerial + "%' and stypeid='" + stypeid + "' order by serial");
                            }
                            if (dxType == "144")
                            {
                                table = dbHelper.ExecuteSQL("Select Serial From Gp_InitPTypeSerial where ptypeid='" + ptypeid + "' and ktypeid='" + toKtypeid + "'" +
                                                             " and btypeid2='" + btypeid + "' and state in " + tempString + " and serial like '%" + querySerial + "%' and stypeid='" + stypeid + "' order by serial");
                            }
                        }

                    }
                }
                return table;
            }
            catch (Exception e)
            {
                // Any exception leads to a null table rather than a thrown error.
                return null;
            }
        }

        /// <summary>
        /// Sums the opening quantity from a table chosen by dxType. Empty dxType uses
        /// IniGoodsStocks, 165 uses Wx_IniGoodsStocks, and any other value uses IniCommissionStock
        /// filtered by Type, trading unit and account set. isnull(Sum(qty),0) makes an empty match
        /// yield 0 rather than NULL. Only the last branch filters by stypeid.
        /// </summary>
        public static HashObject GetIniQty(string dxType, string ptypeid, string ktypeid, string btypeName, string stypeid)
        {
            IHashObject iHash = new HashObject();
            decimal iniqty = 0;
            DataRow row ;
            string btypeid=string.Empty;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                if (string.IsNullOrEmpty(dxType))
                {
                    row = dbHelper.ExecuteFirstRowSQL("Select isnull(Sum(qty),0) AS qty From [IniGoodsStocks] WHERE KtypeID='" + EscapeSql(ktypeid) + "' And PTypeID='" + EscapeSql(ptypeid) + "'");
                    iniqty = Convert.ToDecimal(row["qty"]);
                }
                else if (dxType == "165")
                {
                    row = dbHelper.ExecuteFirstRowSQL("Select isnull(Sum(qty),0) AS qty From [Wx_IniGoodsStocks] WHERE KtypeID='" + EscapeSql(ktypeid) + "' And PTypeID='" + EscapeSql(ptypeid) + "'");
                    iniqty = Convert.ToDecimal(row["qty"]);
                }
                else
                {
                    btypeid = AppUtils.GetBaseTypeid("btype", btypeName);
                    row = dbHelper.ExecuteFirstRowSQL("Select isnull(Sum(qty),0) AS qty From [IniCommissionStock] WHERE PTypeID='" + EscapeSql(ptypeid) + "' and Type='" + EscapeSql(dxType) + "' and BTypeID='" + btypeid + "' and stypeid='" + EscapeSql(stypeid) + "'");
                    iniqty = Convert.ToDecimal(row["qty"]);
                }
            }
            iHash["qty"] = iniqty;
            // The "error" key is true when a row was read and false only when the row is null.
            // Initialize reads false as closeBox 3.
            iHash["error"] = (row == null ? false : true);
            return (HashObject)iHash;
        }

        /// <summary>
        /// 获取序列号数量
        /// </summary>
        public static HashObject GetIniSerialQty(string dxType, string ptypeid, string ktypeid, string btypeName, string stypeid)
        {
            IHashObject iHash = new HashObject();
            decimal iniqty = 0;
            DataRow row;
            string btypeid = string.Empty;
            string tempstr="btypeid1";
            string ststes = "(1)";
            // The default branch gives (1), but every non-empty dxType other than 165 takes the
            // else branch below, which replaces this value.
            switch (dxType)
            {
                case "140":
                    ststes = "(13)";
                    break;
                case "144":
                    ststes = "(7)";
                    break;
                case "":
                    ststes = "(1)";
                    break;
                default:
                    ststes = "(1)";
                    break;
            }
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                if (string.IsNullOrEmpty(dxType))
                {
                    // count(*) returns a row even when nothing matches. If the query throws, the
                    // count stays 0.
                    try
                    {
                        row = dbHelper.ExecuteFirstRowSQL("Select isnull(count(*),0) AS qty From [Gp_initPTypeSerial] WHERE KtypeID='" + EscapeSql(ktypeid) + "' And PTypeID='" + EscapeSql(ptypeid) + "' and state in " + ststes + " and stypeid='" + EscapeSql(stypeid) + "'");
                        iniqty = Convert.ToDecimal(row["qty"]);
                    }
                    catch (Exception ex)
                    {
                        row = null;
                    }

                }
                else if (dxType == "165")
                {
                    try
                    {
                        row = dbHelper.ExecuteFirstRowSQL("Select isnull(count(*),0) AS qty From [Gp_initPTypeSerial] WHERE KtypeID='" + EscapeSql(ktypeid) + "' And PTypeID='" + EscapeSql(ptypeid) + "' and state =25 and stypeid='" + EscapeSql(stypeid) + "'");
                        iniqty = Convert.ToDecimal(row["qty"]);
                    }
                    catch (Exception ex)
                    {
                        row = null;
                    }
                }
                else
                {
                    // Any non-empty dxType other than 165 and 140 is counted like 144. For
                    // example, dxType "150" uses state (7) and btypeid2.
                    ststes = (dxType == "140") ? "(13)" : "(7)";
                    //当委托类型是140时btypeid1
                    tempstr = (dxType == "140") ? "btypeid1" : "btypeid2";
                    try
                    {
                        btypeid = AppUtils.GetBaseTypeid("btype", btypeName);
                        row = dbHelper.ExecuteFirstRowSQL("Select isnull(count(*),0) AS qty From [Gp_initPTypeSerial] WHERE KtypeID='" + EscapeSql(ktypeid) + "' And PTypeID='" + EscapeSql(ptypeid) + "' AND " + tempstr + "='" + btypeid + "' and state in " + ststes + " and stypeid='" + EscapeSql(stypeid) + "'");
                        iniqty = Convert.ToDecimal(row["qty"]);
                    }
                    catch (Exception ex)
                    {
                        row = null;
                    }
                }
            }
            iHash["qty"] = iniqty;
            return (HashObject)iHash;
        }
        public static string GetStatus(string dxType, string stypeid)
        {
            string status = string.Empty;
            // The opened-account status appears only when GetIniSflag and SysData.IfSType are both
            // true. Otherwise the label follows dxType: empty, 165, 140, and all other values
            // share the last label.
            if (ServiceUtils.GetIniSflag(stypeid) && SysData.IfSType)
            {
                status = "已经开账，不允许修改";
            }
            else 
            {
                if (string.IsNullOrEmpty(dxType))
                {
                    status = "普通期初状态";
                }
                else if (dxType == "165")
                {
                    status = "维修品期初状态";
                }
                else
                {                    
                    if (dxType == "140")
                    {
                        status = "委托期初状态";
                    }
                    else
                    {
                        status = "受托期初状态";
                    }
                }
            }
            return status;
        }

        /// <summary>
        /// Return codes in "re": 0 success, -2 length mismatch, -3 duplicate in any opening stock,
        /// -4 the add failed or the opening period is closed. serialQty is the refreshed count for the same
        /// warehouse that Initialize uses.
        /// </summary>
        public static HashObject AddSerial(HashObject obj)
        {
            int rename = 0;
            DataRow row;
            HashObject returnObj = new HashObject();
            HashObject retobj = new HashObject();
            string ptypeid = (obj["ptypeid"]).ToString();
            string ktypeid = (obj["ktypeid"]).ToString();
            string toKtypeid = (obj["toKtypeid"]).ToString();
            string dxType = (obj["dxType"]).ToString();
            string btypeName = (obj["btypeName"]).ToString();
            string serial = (obj["serial"]).ToString();
            string stypeid = (obj["stypeid"]).ToString();
            string btypeid = string.Empty;

            returnObj["re"] = 0;//默认情况下
            returnObj["msg"] = "添加序列号【 " + serial + " 】成功";
            returnObj["serialQty"] = 0;
            // An opened account set is refused before any database work. This checks GetIniSflag
            // alone, unlike GetStatus.
            if (ServiceUtils.GetIniSflag(stypeid))
            {
                returnObj["re"] = -4;
                returnObj["msg"] = "已经开账，不允许修改";
                return returnObj;
            }

            string ptypename = string.Empty;
            bool ifserial = false;
            int serialcount = 0;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The length check applies only with serial management on, a found product row,
                // ifserial = "1", a non-zero serialcount and a non-empty serial. For example,
                // serialcount 12 and a 6-character serial gives -2.
                if (UserConfig.mngSerial)
                {
                    row = dbHelper.ExecuteFirstRowSQL("select fullname,ifserial,serialcount from ptype where typeid='" + EscapeSql(ptypeid) + "'");
                    if (row != null)
                    {
                        ptypename = row["fullname"].ToString();
                        ifserial = row["ifserial"].ToString() == "1" ? true : false;
                        serialcount = Convert.ToInt32(row["serialcount"]);
                        if (ifserial && serialcount != 0 && !string.IsNullOrEmpty(serial) && serialcount != serial.Length)
                        {
                            returnObj["re"] = -2;
                            returnObj["msg"] = "\n\n该序列号长度与商品[" + ptypename + "]的设置长度 " + serialcount + " 不符，请确认后重试！";
                            return returnObj;
                        }
                    }
                }
                // A positive result from Gp_FindSerial means the serial already exists in opening
                // data, and the method stops with -3 before inserting.
                rename = dbHelper.ExecuteReturnValueProcedure("Gp_FindSerial", "", serial, 1); //第三个参数为1表示判断期初中是否存在
                if (rename > 0)
                {
                    returnObj["re"] = -3;
                    returnObj["msg"] = "期初仓库或期初借欠仓库或期初维修库存中存在【" + serial + "】同样的序列号！";
                    return returnObj;
                }
                if (!string.IsNullOrEmpty(dxType) && !string.IsNullOrEmpty(btypeName))
                {
                    AppUtils.GetBaseTypeidInfo("btype", btypeName);
                }
                AppUtils.GetBaseInfo("ptype", ptypeid, 3);
                // Warehouse lookups are skipped for empty ids and for the value "10000".
                if (!string.IsNullOrEmpty(toKtypeid) && toKtypeid != "10000")
                {
                    AppUtils.GetBaseInfo("stock", toKtypeid, 3);

                }
                if (!string.IsNullOrEmpty(ktypeid) && ktypeid != "10000")
                {
                    AppUtils.GetBaseInfo("stock", ktypeid, 3);

                }

                btypeid = AppUtils.GetBaseTypeid("btype", btypeName);
                // An empty dxType is passed as 0. Otherwise dxType is parsed as an integer, so a
                // non-numeric code throws here. A positive return code is treated as failure.
                rename = dbHelper.ExecuteReturnValueProcedure("Gp_AddSerial", "", ktypeid, "", ptypeid, serial,1, 0, string.IsNullOrEmpty(dxType) ? 0 : Convert.ToInt32(dxType), btypeid, toKtypeid, "", stypeid);
                if (rename > 0)
                {
                    returnObj["re"] = -4;
                    returnObj["msg"] = "增加序列号失败！";
                    return returnObj;
                }
                // The refreshed count follows the same warehouse rule as Initialize. It is stored
                // as Int32 here, while DelSerial returns a decimal.
                if (dxType == "144")
                {
                    retobj = SerialStartPageDataSourceHelper.GetIniSerialQty(dxType, ptypeid, toKtypeid, btypeName, stypeid);
                }
                else
                {
                    retobj = SerialStartPageDataSourceHelper.GetIniSerialQty(dxType, ptypeid, ktypeid, btypeName, stypeid);
                }
                returnObj["serialQty"] = Convert.ToInt32(retobj["qty"]);
            }
            return returnObj;

        }

        /// <summary>
        /// 批量增加序列号
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static HashObject AddMuiSerial(HashObject obj)
        {
            int rename = 0;
            DataRow row;
            HashObject returnObj = new HashObject();
            HashObject retobj = new HashObject();
            string ptypeid = (obj["ptypeid"]).ToString();
            string ktypeid = (obj["ktypeid"]).ToString();
            string toKtypeid = (obj["toKtypeid"]).ToString();
            string dxType = (obj["dxType"]).ToString();
            string btypeName = (obj["btypeName"]).ToString();
            string stypeid = (obj["stypeid"]).ToString();
            string serial = (obj["serial"]).ToString();
            // The batch arrives as one string separated by 'я'. For example, "AAAAяBBBB" gives two
            // serials.
            string[] serialarr = serial.Split('я');
            string btypeid = string.Empty;

            returnObj["re"] = 0;//默认情况下
            returnObj["msg"] = "批量添加序列号成功";
            returnObj["serialQty"] = 0;
            if (ServiceUtils.GetIniSflag(stypeid))
            {
                returnObj["re"] = -4;
                returnObj["msg"] = "已经开账，不允许修改";
                return returnObj;
            }

            string ptypename = string.Empty;
            bool ifserial = false;
            int serialcount = 0;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                if (UserConfig.mngSerial)
                {
                    row = dbHelper.ExecuteFirstRowSQL("select fullname,ifserial,serialcount from ptype where typeid='" + EscapeSql(ptypeid) + "'");
                    if (row != null)
                    {
                        ptypename = row["fullname"].ToString();
                        ifserial = row["ifserial"].ToString() == "1" ? true : false;
                        serialcount = Convert.ToInt32(row["serialcount"]);
                        // addindex is the number of separators. These are removed from the total
                        // length, and the rest must be a multiple of serialcount. For example,
                        // serialcount 4 with "ABCDяEFGH" gives 9 - 1 = 8, and 8 % 4 = 0 passes.
                        int addindex = serialarr.Length > 1 ? (serialarr.Length - 1) : 0;
                        if (ifserial && serialcount != 0 && !string.IsNullOrEmpty(serial) && ((serial.Length - addindex) % serialcount != 0))
                        {
                            returnObj["re"] = -2;
                            returnObj["msg"] = "\n\n该序列号长度与商品[" + ptypename + "]的设置长度 " + serialcount + " 不符，请确认后重试！";
                            return returnObj;
                        }
                    }
                }
                // Every serial is checked for duplicates before any insert, so a duplicate returns
                // -3 with nothing added.
                for (int i = 0; i <= serialarr.Length - 1; i++)
                {
                    rename = dbHelper.ExecuteReturnValueProcedure("Gp_FindSerial", "", serialarr[i], 1); //第三个参数为1表示判断期初中是否存在
                    if (rename > 0)
                    {
                        returnObj["re"] = -3;
                        returnObj["msg"] = "期初仓库或期初借欠仓库或期初维修库存中存在【" + serialarr[i] + "】同样的序列号！";
                        return returnObj;
                    }
                }
                AppUtils.GetBaseInfo("ptype", ptypeid, 3);
                if (!string.IsNullOrEmpty(toKtypeid) && toKtypeid != "10000")
                {
                    AppUtils.GetBaseInfo("stock", toKtypeid, 3);
                }
                if (!string.IsNullOrEmpty(ktypeid) && ktypeid != "10000")
                {
                    AppUtils.GetBaseInfo("stock", ktypeid, 3);

                }
                if (!string.IsNullOrEmpty(dxType) && !string.IsNullOrEmpty(btypeName))
                {
                    AppUtils.GetBaseTypeidInfo("btype", btypeName);
                }
                btypeid = AppUtils.GetBaseTypeid("btype", btypeName);
                // All inserts share one transaction, so the batch is committed together.
                dbHelper.BeginTransaction();
                try
                {
                    for (int i = 0; i <= serialarr.Length - 1; i++)
                    {
                        rename = dbHelper.ExecuteReturnValueProcedure("Gp_AddSerial", "", ktypeid, "", ptypeid, serialarr[i], 1, 0, string.IsNullOrEmpty(dxType) ? 0 : Convert.ToInt32(dxType), btypeid, toKtypeid, "", stypeid);
                        // The loop stops at the first serial whose insert returns a positive code
                        // and reports -4.
                        if (rename > 0)
                        {
                            returnObj["re"] = -4;
                            returnObj["msg"] = "批量增加序列号失败！";
                            return returnObj;
                        }
                    }
                    // This is reached only after every insert returned 0. The commit happens
                    // before the recount, so the recount sees the new rows.
                    if (rename == 0)
                    {
                        dbHelper.CommitTransaction();
                        if (dxType == "144")
                        {
                            retobj = SerialStartPageDataSourceHelper.GetIniSerialQty(dxType, ptypeid, toKtypeid, btypeName, stypeid);
                        }
                        else
                        {
                            retobj = SerialStartPageDataSourceHelper.GetIniSerialQty(dxType, ptypeid, ktypeid, btypeName, stypeid);
                        }                    
                        returnObj["serialQty"] = Convert.ToInt32(retobj["qty"]);
                    }
                }
                catch (Exception)
                {
                    // An exception inside the batch rolls back every insert made so far and
                    // reports -4.
                    dbHelper.RollbackTransaction();
                    returnObj["re"] = -4;
                    returnObj["msg"] = "批量增加序列号失败！";
                }

            }

            return returnObj;

        }
    }
}
