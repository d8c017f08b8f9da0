/*
 * Lists the goods of online shops next to their local product mapping, and saves new mappings.
 * Initialize copies filter values from the page parameters into the page context, attaches a paged
 * data source and builds a lookup of goods that are already mapped. GoodsDataSource.DoQuery
 * fetches goods through EshopMethodAPI with GetGoods and turns each product, or each of its SKUs,
 * into one table row, adding the stored full name when a mapping matches. DoUpdateService first
 * sends the chosen rows to the remote SettingEshopGoodsInfo call, and only then writes
 * EshopGoodsInfo rows for the entries that call returns.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;

namespace CarpaServer.ShopExchange
{
    /// <summary>
    /// Initialize prepares the context for the goods grid, and the web method saves mappings; both
    /// read EshopGoodsInfo, whose rows link a shop item and SKU to an outer id that is joined to
    /// ptype user codes.
    /// </summary>
    [NeedLogin]
    public class EshopGoodsBaseInfoDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            //获取商品信息
            Context["eshopname"] = PageParams.GetValue<string>("eshopname");
            Context["sellercname"] = PageParams.GetValue<string>("sellercname");
            Context["state"] = PageParams.GetValue<string>("state");
            Context["ptypename"] = PageParams.GetValue<string>("ptypename");
            Context["outerid"] = PageParams.GetValue<string>("outerid");
            // The data source gets the whole parameter set, so the filters copied above also reach
            // the remote goods query.
            Context["GoodsDataSource"] = new GoodsDataSource(PageParams);

            // This lookup is keyed by outer id only, so when several mapped rows share an outer id
            // the last one read wins; rows with an empty outer id are skipped.
            IHashObject HasSettedGoods = new HashObject();
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                // The inner join on OuterId = UserCode keeps only mappings whose outer id matches
                // an existing ptype user code.
                IHashObjectList Settedlist = dbhelper.Select("SELECT EshopId,NumIid,OuterId,SkuId,FullName FROM  EshopGoodsInfo  JOIN ptype  ON OuterId=UserCode");
                string Outerid = string.Empty;
                foreach (HashObject item in Settedlist)
                {
                    Outerid = item.GetValue<string>("outerid", string.Empty);
                    if (Outerid != string.Empty)
                        HasSettedGoods[Outerid] = item;
                }
            }
            Context["HasSettedGoods"] = HasSettedGoods;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Brien
        /// becomes O''Brien; null comes back as null.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Forwards the edited grid rows that have a user code or full name to the remote mapping
        /// call, then rebuilds the matching EshopGoodsInfo rows in one SQL batch. Returns issuccess
        /// plus msg; the first entry the remote side marks as failed stops the loop before any SQL
        /// runs, so nothing is written.
        /// </summary>
        [WebMethod]
        public HashObject DoUpdateService(HashObjectList data)
        {
            HashObject RetObj=new HashObject();
            RetObj["issuccess"] = true;
            //设置商品映射
            HashObjectList ParamList = new HashObjectList();
            bool myIsOk = false;
            // Maps each user code to its source row so the title can be read back later by the
            // outer id the remote side returns; a blank user code is stored under the empty key,
            // and a repeated code keeps the last row.
            HashObject _agvName = new HashObject();
          
            foreach (HashObject item in data)
            {
                string Usercode = item.GetValue<string>("usercode", string.Empty);
                string fullname = item.GetValue<string>("fullname", string.Empty);
                // Rows with neither a user code nor a full name are left out of both the request
                // and the name lookup.
                if (Usercode != string.Empty || fullname != string.Empty)
                {
                    HashObject o = new HashObject();
                    o["outerid"] = item["outerid"];
                    o["eshopid"] = item["eshopid"];
                    o["numiid"] = item["num_iid"];
                    // Missing props default to an empty string, and a missing skuid defaults to
                    // "0", the same value used for goods without SKUs.
                    o["props"] = item["props"] == null ? string.Empty : item["props"];
                    o["skuid"] = item["skuid"] == null ? "0" : item["skuid"];
                    ParamList.Add(o);
                    _agvName[Usercode] = item;
                }
            }
            // The kept rows go to the remote side as one JSON string under datastr.
            string jsonStr = JavaScriptSerializer.CreateInstance().Serialize(ParamList);
            IHashObject Param = new HashObject();
            Param["datastr"] = jsonStr;
            HashObject SettingResault = EshopAppUtils.EshopMethodAPI(Param, EshopAppUtils.MethodName.SettingEshopGoodsInfo);
            // A nonzero code or a missing ptypeouteridress list counts as failure, and the remote
            // msg is passed back unchanged.
            if (SettingResault.GetValue<int>("code") == 0 && SettingResault.ContainsKey("ptypeouteridress"))
            {
                //定义构造sql语句Sql
                StringBuilder myStr = new StringBuilder();

                // Template for one mapping: it deletes any row with the same shop, SKU, item id
                // and goods name, then inserts the new row. Each #Name placeholder is replaced as
                // plain text inside single quotes.
                string _sqladdStr = @"IF EXISTS(SELECT *  FROM EshopGoodsInfo WHERE EshopId='#EshopId'  AND SkuId='#SkuId' AND NumIid='#NumIid' AND GoodsName='#FullName')
	                                    DELETE EshopGoodsInfo  WHERE EshopId='#EshopId'  AND SkuId='#SkuId' AND NumIid='#NumIid' AND GoodsName='#FullName'
                                   INSERT  INTO EshopGoodsInfo( EshopId, NumIid, OuterId, SkuId,GoodsName )VALUES  ( '#EshopId','#NumIid','#OuterId','#SkuId','#FullName')";
                ArrayList list = SettingResault.GetValue<ArrayList>("ptypeouteridress");

                foreach (object item in list)
                {
                    HashObject _u = (HashObject)item;
                    if (!_u.GetValue<bool>("issuccess"))
                    {
                        RetObj["issuccess"] = false;
                        RetObj["msg"] = _u.GetValue<string>("errormsg");
                        return RetObj;
                    }
                    string eshopid = _u.GetValue<string>("eshopid",string.Empty);
                    string numiid = _u.GetValue<string>("numiid", "0");
                    string outerid = _u.GetValue<string>("outerid", string.Empty);
                    string _skuid = _u.GetValue<string>("skuid", "0");

                
                    // Entries whose outer id is not a key in the name lookup are skipped, because
                    // no title can be found for them.
                    if (!_agvName.ContainsKey(outerid)) { continue; }
                    string fullname = _agvName.GetValue<HashObject>(outerid).GetValue<string>("title");
                    if (eshopid != string.Empty && numiid != string.Empty && outerid != string.Empty && _skuid != string.Empty)
                    {
                        // Each entry works on a fresh copy of the template, and String.Replace
                        // swaps every occurrence, so placeholders that appear in both the check
                        // and the insert are all filled.
                        string temp = _sqladdStr;
                        temp = temp.Replace("#EshopId", SqlQuote(eshopid));
                        temp = temp.Replace("#OuterId", SqlQuote(outerid));
                        temp = temp.Replace("#NumIid", SqlQuote(numiid));
                        temp = temp.Replace("#SkuId", SqlQuote(_skuid));
                        temp = temp.Replace("#FullName", SqlQuote(fullname));
                        myStr.AppendLine(temp);
                    }

                }
                // All collected statements run as a single batch on one connection, and only when
                // at least one entry produced SQL.
                if (myStr.Length > 0)
                {
                    using (DbHelper dbhelper = AppUtils.CreateDbHelper())
                    {
                        myIsOk = dbhelper.ExecuteNonQuerySQL(myStr.ToString()) == 0 ? false : true;
                    }
                }
            }
            else
            {
                RetObj["issuccess"] = false;
                RetObj["msg"] = SettingResault.GetValue<string>("msg");
            }
            return RetObj;
        }
        //Some Assistance  辅助程序
        #region 辅助部分
        [Serializable]
        public class GoodsDataSource : XWDbPagerDataSource
        {
            /// <summary>
            /// Keeps the page parameters so DoQuery can pass them, filters included, to the remote
            /// goods call.
            /// </summary>
            public GoodsDataSource(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                queryParams = pageParams;
            }
            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                // Keys have the form outerid|eshopid|numiid|skuid, e.g. A01|12|3456|0 for a
                // product without SKUs, which is the same form as the keys built for each row
                // below.
                HashObject AlreadySetGoods = new HashObject();
                IHashObjectList Settedlist = dbHelper.Select("SELECT EshopId,NumIid,OuterId,SkuId,FullName FROM  EshopGoodsInfo  JOIN ptype  ON OuterId=UserCode");
                string Outerid = string.Empty;
                foreach (HashObject item in Settedlist)
                {
                    Outerid = item.GetValue<string>("outerid", string.Empty);
                    if (Outerid != string.Empty)
                        AlreadySetGoods[Outerid + "|" + item.GetValue<string>("eshopid") + "|" + item.GetValue<string>("numiid") + "|" + item.GetValue<string>("skuid")] = item;
                }
                DataTable table = new DataTable();
                table.Columns.Add("eshopid", typeof(string));
                table.Columns.Add("status", typeof(string));
                table.Columns.Add("num_iid", typeof(string));
                table.Columns.Add("title", typeof(string));
                table.Columns.Add("outerid", typeof(string));
                table.Columns.Add("propsname", typeof(string));
                table.Columns.Add("props", typeof(string));
                table.Columns.Add("skuid", typeof(string));
                table.Columns.Add("price", typeof(string));
                table.Columns.Add("qty", typeof(string));
                table.Columns.Add("fullname", typeof(string));
                queryParams.CheckSetValue( "pageno" , "1" );
                // A nonzero code or a missing ptyps list ends in a MessageException carrying the
                // remote msg instead of a table.
                HashObject Response = EshopAppUtils.EshopMethodAPI(queryParams, EshopAppUtils.MethodName.GetGoods);
                //返回此账户下可见店铺集合及其明细集合
                if (Response!=null && Response.GetValue<int>("code") == 0 && Response.ContainsKey("ptyps"))
                {
                    //获取此账户下可见 Ptyp(产品)的列表
                    ArrayList Plist = Response.GetValue<ArrayList>("ptyps");

                    foreach (object item in Plist)
                    {
                        //父级行
                        HashObject Pobj = (HashObject)item;
                        //子级行 
                        if (Pobj.GetValue<ArrayList>("skus").Count != 0)
                        {
                            foreach (object _item in Pobj.GetValue<ArrayList>("skus"))
                            {
                                HashObject Skusobj = (HashObject)_item;
                                DataRow row = table.NewRow();
                                row["eshopid"] = Pobj.GetValue<string>("eshopid");
                                row["status"] = Pobj.GetValue<string>("status");
                                row["num_iid"] = Pobj.GetValue<string>("num_iid");
                                row["title"] = Pobj.GetValue<string>("title");
                                row["price"] = Pobj.GetValue<string>("price");
                                // A semicolon is appended so the last property pair also ends in
                                // one and RegexStr can match it.
                                row["propsname"] = RegexStr(Skusobj.GetValue<string>("propsname")+";");
                                row["qty"] = Skusobj.GetValue<string>("qty");
                                row["props"] = Skusobj.GetValue<string>("props", string.Empty);
                                string _Skuid = Skusobj.GetValue<string>("skuid", "0");
                                row["skuid"] = _Skuid;
                                Outerid = Skusobj.GetValue<string>("outerid", string.Empty);
                                row["outerid"] = Outerid;
                                string key = Outerid + "|" + Pobj.GetValue<string>("eshopid") + "|" + Pobj.GetValue<string>("num_iid") + "|" + _Skuid;
                                if (AlreadySetGoods.ContainsKey(key))
                                {
                                    // The key already holds these three values, so this check
                                    // confirms them against the stored row before fullname is
                                    // filled; a row with no match keeps fullname empty.
                                    if (Pobj.GetValue<string>("eshopid") == AlreadySetGoods.GetValue<HashObject>(key).GetValue<string>("eshopid")
                                        && Pobj.GetValue<string>("num_iid") == AlreadySetGoods.GetValue<HashObject>(key).GetValue<string>("numiid")
                                        && _Skuid == AlreadySetGoods.GetValue<HashObject>(key).GetValue<string>("skuid"))
                                    {
                                        row["outerid"] = Outerid;
                                        row["fullname"] = AlreadySetGoods.GetValue<HashObject>(key).GetValue<string>("fullname");
                                    }
                                }
                                table.Rows.Add(row);
                            }
                        }
                        else
                        {
                            DataRow row = table.NewRow();
                            row["eshopid"] = Pobj.GetValue<string>("eshopid");
                            row["status"] = Pobj.GetValue<string>("status");
                            row["num_iid"] = Pobj.GetValue<string>("num_iid");
                            row["title"] = Pobj.GetValue<string>("title");
                            row["price"] = Pobj.GetValue<string>("price");
                            row["qty"] = Pobj.GetValue<string>("qty");
                            row["propsname"] = string.Empty;
                            Outerid = Pobj.GetValue<string>("outerid", string.Empty); ;
                            row["outerid"] = Outerid;
                            string key = Outerid + "|" + Pobj.GetValue<string>("eshopid") + "|" + Pobj.GetValue<string>("num_iid") + "|0";
                            if (AlreadySetGoods.ContainsKey(key))
                            {
                                // For a product without SKUs, the stored mapping must also have
                                // skuid "0", the default written by DoUpdateService when no SKU is
                                // given.
                                if (Pobj.GetValue<string>("eshopid") == AlreadySetGoods.GetValue<HashObject>(key).GetValue<string>("eshopid") 
                                    && Pobj.GetValue<string>("num_iid", "0") == AlreadySetGoods.GetValue<HashObject>(key).GetValue<string>("numiid", "0")
                                    && AlreadySetGoods.GetValue<HashObject>(key).GetValue<string>("skuid") == ("0")
                                    )
                                {
                                    row["outerid"] = Outerid;
                                    row["fullname"] = AlreadySetGoods.GetValue<HashObject>(key).GetValue<string>("fullname");
                                }
                            }
                            table.Rows.Add(row);
                        }
                    }
                }
                else
                    throw new MessageException(Response.GetValue<string>("msg"));
                return table;
            }
            /// <summary>
            /// Keeps only the text after the first two colon-separated fields of each pair and
            /// joins the kept parts, e.g. "10:20:Color:Red;30:40:Size:M;" becomes
            /// "Color:Red;Size:M;". Input with no such pair yields an empty string.
            /// </summary>
            private string RegexStr(string Source)
            {
                // The lazy quantifiers stop each match at the first semicolon after the second
                // name:value colon, so each pair is matched on its own.
                string pattern = @"[0-9]*?:[0-9]*?:([\W\w]*?:[\W\w]*?;)";

                MatchCollection matches = Regex.Matches(Source, pattern, RegexOptions.Multiline);
                StringBuilder _sb = new StringBuilder();


                foreach (Match item in matches)
                {
                    _sb.Append(item.Groups[1].Value);
                }
                return _sb.ToString();
            }
        }
        #endregion
    }
}
