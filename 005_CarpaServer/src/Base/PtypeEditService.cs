/*
 * Drives the product (ptype) edit dialog. Initialize gathers everything the dialog shows into
 * Context: lookup lists, the product record or defaults for a new one, price and discount tables,
 * and unit, assist type, color and size data. It also sets permission and visibility flags, using
 * typeid when editing or copyTypeid when copying. The web methods answer the dialog's later checks
 * with SQL built from escaped strings and hand add, save and color/size checks to PtypePageHelper.
 * Add first runs a SysData check, and upLogInfo sends a client log at most once a day using a
 * cached date and the EveryDay row.
 */
using System;
using System.Data;
using System.Linq;
using Galbenia.Web.Ajax;
using CarpaServer.Common;
using Galbenia.Web.Script;
using Carpa;

namespace CarpaServer.Base
{
    public class PtypeEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // 初始化条码类型
            this.Context["bfs"] = AppUtils.GetBarCodeFormat();
            // 初始化成本模式
            this.Context["costmodes"] = AppUtils.GetCostMode();
            // 初始化颜色配置
            this.Context["colorconfigs"] = AppUtils.GetColorConfig();

            IHashObjectList buyUnitList = new HashObjectList();
            // Choices for the default unit: id 1 is the base unit and 0 the auxiliary unit,
            // matching the value 1 given to the unit fields of new products below.
            buyUnitList.Add(new HashObject(new string[] { "id", "displayname" }, new object[] { 1, "基本单位" }));
            buyUnitList.Add(new HashObject(new string[] { "id", "displayname" }, new object[] { 0, "辅助单位" }));
            this.Context["defaultunit"] = buyUnitList;

            string parid = PageParams.GetValue<string>("parid","00000");
            IHashObject cscp = new HashObject();
            int cspartflag = 0;

            string typeid = PageParams.GetValue<string>("typeid", "");
            // New products (empty typeid) get the taller dialog sizes, 418 and 365, against 408
            // and 343 when editing.
            this.Context["height"] = typeid == "" ? 418 : 408;
            this.Context["pheight"] = typeid == "" ? 365 : 343;
            string copyTypeid = PageParams.GetValue<string>("copyTypeid", "");
            // This applies when a fresh product is added under a real parent (not "00000") with no
            // copy source and system setting 104 equal to 1. In that case the parent record
            // supplies the cspz value for the new product and for the color and size tab flags.
            if (parid != "00000" && typeid == "" && copyTypeid == "" && AppUtils.CheckSysCon(104,0) == 1)
            {
                cscp = BaseUtils.GetBaseHashObject("P", parid, "");
                cspartflag = cscp.GetValue<int>("cspz", 0);
            }

            int sizegroupid = -1;
            

            // Loads the product by typeid, or the copy source when typeid is empty; an empty
            // result means a new product, which gets the defaults below.
            IHashObject obj = BaseUtils.GetBaseHashObject("P", typeid, copyTypeid);
            if (obj.Count == 0)
            {
                obj["buyunit"] = 1;
                obj["saleunit"] = 1;
                obj["phunit"] = 1;
                obj["goodsunit"] = 1;
                obj["singleunit"] = 0;
                obj["formatid"] = "1";
                obj["costmode"] = 0;
                obj["cspz"] = cspartflag;
                obj["stopdate"] = DateTime.Now.AddDays(90).ToString("yyyy-MM-dd");
                obj["issuedate"] = AppUtils.GetCruDate();
                obj["btypeid"] = "";
                //新增默认“商品颜色”和“尺码”取值方式为“按库存”
                obj["changerule"] = 3;
            }
            else
            {
                cspartflag = obj.GetValue<int>("cspz",0);
                sizegroupid = obj.GetValue<int>("sizegroupid", -1);

                if (copyTypeid != "")
                {
                    // A copied product starts with sonnum 0 instead of the source's value.
                    obj["sonnum"] = 0;
                }
            }

            // typeid and parid always come from the page, so a copied record is presented as a new
            // product under the current parent.
            obj["typeid"] = typeid;
            obj["parid"] = parid;
            obj["operaterid"] = AppUtils.UserInfo.UserID;
            // New products set btypeid to an empty string; loaded records must carry a non-null
            // btypeid because ToString is called on it.
            obj["bfullname"] = AppUtils.GetBaseFullName("btype",obj["btypeid"].ToString());

            // A unitrate1 that is 0 or missing becomes 1; for example, a stored 0 yields 1 while
            // 12 stays 12.
            obj["unitrate1"] = obj.GetValue<decimal>("unitrate1", 0) == 0 ? 1 : obj.GetValue<decimal>("unitrate1");

            this.Context["obj"] = obj;

            // 初始化定价和折扣
            this.Context["priceDataSource1"] = AppUtils.GetPtypePriceTypes(typeid == "" ? copyTypeid : typeid, 1);
            // Price and discount lists are keyed by the edited product or, for a new one, by the
            // copy source; the second argument picks one of the five lists (1 and 3 for prices, 2,
            // 4 and 5 for discounts).
            this.Context["priceDataSource2"] = AppUtils.GetPtypePriceTypes(typeid == "" ? copyTypeid : typeid, 3);
            this.Context["discountDataSource1"] = AppUtils.GetPtypePriceTypes(typeid == "" ? copyTypeid : typeid, 2);
            this.Context["discountDataSource2"] = AppUtils.GetPtypePriceTypes(typeid == "" ? copyTypeid : typeid, 4);
            this.Context["discountDataSource3"] = AppUtils.GetPtypePriceTypes(typeid == "" ? copyTypeid : typeid, 5);

            // 初始化单位1和单位2
            this.Context["unit1DataSource"] = this.GetUnitDataSource("unit1");
            this.Context["unit2DataSource"] = this.GetUnitDataSource("unit2");

            // 初始化辅助分类
            IHashObjectList assistTypeDataSource = BaseUtils.GetAssistType(typeid == "" ? (copyTypeid == "" ? "00000" : copyTypeid) : typeid);
            this.Context["assistTypeDataSource"] = assistTypeDataSource;
            // A second list from the same lookup is stored as assistTypeDataSourceBak; with no
            // typeid and no copy source both lookups use "00000".
            IHashObjectList assistTypeDataSourceBak = BaseUtils.GetAssistType(typeid == "" ? (copyTypeid == "" ? "00000" : copyTypeid) : typeid);
            this.Context["assistTypeDataSourceBak"] = assistTypeDataSourceBak;

            this.Context["priceVisible"] = true;

            // 检查操作员的数据小数位数
            AppUtils.GetDigits(this.Context);

            // 检查保存按钮是否可用
            this.Context["btnOkEnabled"] =  UserLimit.SPXX_XG || typeid == "";
            this.Context["IsBillShow"] = !(!PageParams.ContainsKey("IsBillShow") || !PageParams.GetValue<bool>("IsBillShow"));
            this.Context["chkVisible"] = !(!PageParams.ContainsKey("IsBillShow") || !PageParams.GetValue<bool>("IsBillShow")) || (typeid != "");
            
            // cspz 0 shows both tabs, 1 only the color tab and 2 only the size tab; any other
            // value hides both.
            this.Context["colorPageVisible"] = cspartflag == 1 || cspartflag == 0;
            this.Context["sizePageVisible"] = cspartflag == 2 || cspartflag == 0;

            this.Context["addColorEnabled"] = UserLimit.YS_XZ;
            this.Context["addSizeEnabled"] = UserLimit.CM_XZ;

            // 记住传入的copyTypeId值 以便于在产品设置参数的颜色和尺码的sizeDataSource和colorDataSource中 可以在typeid=="""带出所复制货品的尺码及颜色设置信息
            string tempCopyTypeid = copyTypeid;
            // 复制产品的时候，直接设置当前产品与模板产品相同
            if (parid != "00000" && typeid == "" && copyTypeid == "" && AppUtils.CheckSysCon(104,0) == 1)
            {
                // copyTypeid is replaced by parid under the same condition as above. As a result,
                // every color and size lookup below except sizeDataSource, which uses
                // tempCopyTypeid, reads the parent's settings for a new product.
                copyTypeid = parid;
            }

            this.Context["priceDecimalScale"] = AppUtils.ConfigNum.Pub_Price;
            this.Context["isSingleUnit"] = obj.GetValue<string>("singleunit", "0").Equals("0") ? false : true;
            // 尺码数据
            this.Context["sizeDataSource"] = BaseUtils.GetColorSizeData(typeid == "" ? (tempCopyTypeid == "" ? "00000" : tempCopyTypeid) : typeid, "FZGetPSize","P");
            // sizegroupid stays -1 unless an existing or copied record supplied one.
            this.Context["sizeDataSource1"] = BaseUtils.GetSizeData(typeid == "" ? (copyTypeid == "" ? "00000" : copyTypeid) : typeid, sizegroupid);
            // 查询辅助表中的尺码
            this.Context["sizes"] = BaseUtils.GetColorSizeData(typeid == "" ? (copyTypeid == "" ? "00000" : copyTypeid) : typeid, "FZGetPSize", "A");

            // 颜色数据
            this.Context["colorDataSource"] = BaseUtils.GetColorSizeData(typeid == "" ? (copyTypeid == "" ? "00000" : copyTypeid) : typeid, "FZGetPColor","P");
            this.Context["colorDataSource1"] = BaseUtils.GetColorSizeData(typeid == "" ? (copyTypeid == "" ? "00000" : copyTypeid) : typeid, "FZGetPColor", "A");
            // 查询辅助表中的颜色
            this.Context["colors"] = BaseUtils.GetColorSizeData(typeid == "" ? (copyTypeid == "" ? "00000" : copyTypeid) : typeid, "FZGetPColor", "A");
            // 检查能否修改因超出小数位数抹掉尾数而导致产品单位数量变更的状态
            this.Context["canChangeUnitMode"] = CanChangeUnitMode();
        }

        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// True only when the goodsInputStyle value in SysData reads as 1.
        /// </summary>
        private bool CanChangeUnitMode()
        {
            using (DbHelper dataDb = AppUtils.CreateDbHelper())
            {
                string sql = @"SELECT SubValue FROM dbo.SysData WHERE SubName = 'goodsInputStyle'";

                return dataDb.ExecuteIntSQL(sql) == 1;
            }
        }

        /// <summary>
        /// 获取单位1、单位2数据集合
        /// </summary>
        private IHashObjectList GetUnitDataSource(string type)
        {
            using (DbHelper dataDb = AppUtils.CreateDbHelper())
            {
                // The column name is formatted straight into the SQL, and only the fixed names
                // unit1 and unit2 are passed in from Initialize. Each distinct non-empty value is
                // returned as both id and displayname.
                string sql = "SELECT DISTINCT {0} id,{0} displayname FROM dbo.Ptype WHERE {0} <> ''";

                return dataDb.Select(string.Format(sql, type));
            }
        }

        [WebMethod]
        public void upLogInfo()
        {
            upClientInfo();
        }


        /// <summary>
        /// 客户端使用日志
        /// </summary>
        private void upClientInfo()
        {
            // Any failure in the date check, the update or the log call is swallowed, so the web
            // method returns normally.
            try
            {
                string EveryDay = AppUtils.EveryDay;
                DateTime Result;
                // The cached EveryDay date is checked first; if it parses and equals today, the
                // method returns without touching the database.
                if (DateTime.TryParse(EveryDay, out Result))
                {
                    int dateresult = DateTime.Compare(Result, DateTime.Today);
                    if (dateresult == 0)
                        return;
                }
                int flag = 0;
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    // Returns 1 when the stored EveryDay value is not a date, is empty, or differs
                    // from the database server's current date as yyyy-MM-dd. Only then is the row
                    // rewritten and the cache refreshed, so the log goes out once per day. For
                    // example, yesterday's stored date gives 1, while today's date matches no row
                    // and sends nothing.
                    flag = db.ExecuteIntSQL("SELECT 1 FROM dbo.SysData WHERE SubName='EveryDay' and (isdate(subvalue)=0 or subvalue='' or subvalue<>(convert(varchar(4),year(getdate()))+'-'+right('0'+ltrim(convert(varchar(2),month(getdate()))),2)+'-'+right('0'+ltrim(convert(varchar(2),day(getdate()))),2)))");
                    if (flag == 1)
                    { //每天发一次 更新一次
                        int re = db.ExecuteIntSQL("update dbo.SysData set subvalue=convert(varchar(4),year(getdate()))+'-'+right('0'+ltrim(convert(varchar(2),month(getdate()))),2)+'-'+right('0'+ltrim(convert(varchar(2),day(getdate()))),2) WHERE SubName='EveryDay' ");
                        AppUtils.EveryDay = DateTime.Today.ToString("yyyy-MM-dd");
                    }
                }
                if (flag == 1)
                {
                    // The log call runs after the using block, once the connection has been
                    // disposed.
                    global::ClientUtils.upLogInfo();
                }
            }
            catch { }
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool isPtypeUsed(string ptypeid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // True when the product appears in any of DlyData, BakDly or BakDlyOrder.
                string sql = string.Format(@"SELECT 1 result
                                  WHERE EXISTS(SELECT 1 FROM dbo.DlyData WHERE PtypeId = '{0}')
                                  OR EXISTS(SELECT 1 FROM dbo.BakDly WHERE PtypeId = '{0}')
                                  OR EXISTS(SELECT 1 FROM dbo.BakDlyOrder WHERE PtypeId = '{0}')",EscapeSql(ptypeid));
                return db.Select(sql).Count>0;
            }
        }

        [WebMethod]
        public DataTable GetColorSizeData(string typeid,string proc,string mode)
        {
            return BaseUtils.GetColorSizeData(typeid,proc, mode);
        }

        [WebMethod]
        public DataTable GetQueryColorSizeData(string typeid, string proc, string mode, string colorname)
        {
            return BaseUtils.GetColorSizeData(typeid, proc, mode, colorname);
        }

        /// <summary>
        /// 判断客户自编号
        /// </summary>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject ExistsUserCode(HashObject obj)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return BaseUtils.ExistsUserCode(db, obj["dbname"].ToString(), "usercode", obj["usercode"].ToString(), 1);
                
            }
        }

        #region 检查是否存在唯一码
        /// <summary>
        /// 检查是否存在唯一码
        /// </summary>
        [WebMethod]
        [NeedSyncProxy]
        public bool HaveUniquecode(string ptypeid)
        {
            int num = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // True only when at least one PtypeUniquecode row exists for the product.
                num = db.ExecuteIntSQL("select top 1 1 from PtypeUniquecode where ptypeid='" + EscapeSql(ptypeid) + "'");
            }
            return num == 1;
        }
        #endregion

        #region 检查是否包含批次号等
        /// <summary>
        /// 检查是否包含批次号等
        /// </summary>
        [WebMethod]
        [NeedSyncProxy]
        public string GetContainsAssistType(string ptypeID)
        {
            string ItemNo = string.Empty;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Builds a comma-terminated list of the ItemNo values 04 to 11 found among the
                // barcode items of the product's format plan, for example "04,06,".
                IHashObject hashObj = dbHelper.SelectFirstRow(string.Format(@"DECLARE @ItemNo VARCHAR(100)
                                                  SET @ItemNo = ''
                                                  SELECT @ItemNo = @ItemNo + a.ItemNo+',' FROM dbo.BarCodeItem a WHERE EXISTS (SELECT 1 FROM dbo.Ptype p WHERE p.TypeID = '{0}' AND p.FormatID = a.PlanId)
                                                  AND a.ItemNo IN ('04','05','06','07','08','09','10','11')
                                                  SELECT @ItemNo str", EscapeSql(ptypeID)));
                if (hashObj != null)
                {
                    ItemNo = hashObj.GetValue<string>("str", "");
                    // Maps the codes 04 to 11 onto 1 to 8 in order, so "04,06,10," becomes
                    // "1,3,7,".
                    ItemNo = ItemNo.Replace("04", "1");
                    ItemNo = ItemNo.Replace("05", "2");
                    ItemNo = ItemNo.Replace("06", "3");
                    ItemNo = ItemNo.Replace("07", "4");
                    ItemNo = ItemNo.Replace("08", "5");
                    ItemNo = ItemNo.Replace("09", "6");
                    ItemNo = ItemNo.Replace("10", "7");
                    ItemNo = ItemNo.Replace("11", "8");
                }
            }
            return ItemNo;
        }
        #endregion

        [WebMethod]
        public int Add(HashObject obj, IHashObject[] priceList, IHashObject[] discountList, IHashObject[] assistList)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Reads DogFlag, dogErrInfo and rSQL from SysData as one row; a null row is
                // reported through CheckError with a data structure error.
                IHashObject errNum = dbHelper.SelectFirstRow(@"select (select SubValue  from sysdata where SubName ='DogFlag') as dogflag,
                                                    (select SubValue  from sysdata where SubName ='dogErrInfo') as errmsg,
                                                    (select SubValue  from sysdata where SubName ='rSQL' ) as rsql");
                if (errNum == null)
                {
                    AppUtils.CheckError(true, "数据结构错误，不能保存！");
                }
                else
                {
                    string dogflag = errNum.GetValue<string>("dogflag");
                    string errmsg = "";
                    // When DogFlag is "1", rSQL and dogErrInfo are passed through
                    // ServerInfo.getInfo and the resulting statement is executed. Any failure
                    // there is ignored, and CheckError is then called with the resulting message.
                    if (dogflag == "1")
                    {
                        try
                        {
                            string rsql = errNum.GetValue<string>("rsql");
                            rsql = global::ServerInfo.getInfo(rsql, 1);
                            errmsg = global::ServerInfo.getInfo(errNum.GetValue<string>("errmsg"), 1);
                            dbHelper.ExecuteIntSQL(rsql);
                        }
                        catch { }
                        AppUtils.CheckError(true, errmsg);
                    }
                }
            }
            return global::PtypePageHelper.Add(obj, priceList, discountList, assistList);
        }

        [WebMethod]
        public int Save(HashObject obj, IHashObject[] priceList, IHashObject[] discountList, IHashObject[] assistList, bool isDeleteUniq)
        {
            return global::PtypePageHelper.Save(obj, priceList, discountList, assistList, isDeleteUniq);
        }

        [WebMethod]
        public bool CheckCSUsed(string mode, int csid, string typeid)
        {
            return global::PtypePageHelper.CheckCSUsed(mode, csid, typeid);
        }

        [WebMethod]
        public IHashObject CheckCSListUsed(string mode, IHashObject[] csid,string typeid)
        {
            return global::PtypePageHelper.CheckCSListUsed(mode, csid, typeid);
        }
        

        [WebMethod]
        public bool CheckBaseUsed(string dbname, string typeid)
        {
            return global::PtypePageHelper.CheckBaseUsed(dbname, typeid);
        }

        /// <summary>
        /// 删除图片
        /// </summary>
        [WebMethod]
        public HashObject DelImg(HashObject obj)
        {
            HashObject re = new HashObject();
            re["re"] = 0;
            re["msg"] = "产品图片删除成功！";
            int flag = 0;
            using (DbHelper dataDb = AppUtils.CreateDbHelper())
            {
                // An empty or missing ptypeid is replaced by "00000", so such a request deletes
                // images stored under that id.
                if (obj.GetValue<string>("ptypeid", "") == "")
                {
                    obj["ptypeid"] = "00000";
                }
                flag = dataDb.ExecuteNonQuerySQL("delete from ptypeGraph where pTypeId='" + EscapeSql(obj["ptypeid"].ToString()) + "'");
                // When no rows are deleted, re becomes -1 with a no-image message; otherwise re
                // stays 0 with the success message.
                if (flag == 0)
                {
                    re["re"] = -1;
                    re["msg"] = "无图片信息！";
                }
            }
            return re;
        }

        /// <summary>
        /// 根据类型“颜色”或者“尺码”及颜色或尺码组id取对应的颜色或尺码
        /// </summary>
        [WebMethod]
        public IHashObjectList GetColorSizeGroup(string groupid, string type)
        {
            return global::PtypePageHelper.GetColorSizeGroup(groupid,type);
        }
        #region 检查能否修改商品停用状态
        [WebMethod]
        [NeedSyncProxy]
        public bool CanChangeStopState(string ptypeid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // As with employees, the last five characters are cut off and the parent product's
                // stop value must be 0; for example, "0000100002" checks "00001".
                int stop = db.ExecuteIntSQL(string.Format("SELECT [stop] FROM dbo.Ptype WHERE TypeId = '{0}'", EscapeSql(AppUtils.Left(ptypeid, ptypeid.Length - 5))));
                return stop == 0;
            }
        }
        #endregion
    }
}
