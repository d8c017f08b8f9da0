/*
 * Imports orders from an external order-fair service, reached through MpoDataInOut with a URL and
 * login code, into local bills. Initialize fills the page context with bill types, warehouse
 * filters and the saved service URL and code. GetMpo and GetMpoOrders return data from the
 * service, and GetMpoOrders matches each order to a local customer, which also picks the bill
 * type. ImportOrder then checks the customer and warehouses and the import history, and saves the
 * bill and an MpoImport record in one transaction. While a bill is built, missing goods, colours,
 * sizes and their groups can be created in the same transaction, depending on flags in Params.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Data;
using System.Collections;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using EvteVex.Mpo;
using CarpaServer.vch;

namespace CarpaServer.Mpo
{
    /// <summary>
    /// Page service whose WebMethod members are called from the client. Each call reads the service
    /// URL and login code from the Params it receives, not from saved settings.
    /// </summary>
    public class MpoService: Galbenia.Web.Ajax.PageService
    {
        #region 初始化
        /// <summary>
        /// Seeds the page context before the page renders: a height value, the two bill types,
        /// initial selection parameters, two warehouse filter fragments under ktype_send and
        /// ktype_rev, and the last saved service URL and code.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Context["Height1"] = 28;
            Context["BillType"] = GetBillType();
            var ini_params = new HashObject();
            ini_params["selecttype"] = "10";
            Context["ini_params"] = ini_params;
            var ktype_send = new HashObject();
            // The sqlforwhere values are raw SQL fragments that start with " and ", so they can be
            // appended to a WHERE clause that already has a condition.
            ktype_send["sqlforwhere"] = " and BranchType in (1,7) ";
            Context["ktype_send"] = ktype_send;
            var ktype_rev = new HashObject();
            ktype_rev["sqlforwhere"] = " and BranchType = 4 ";
            Context["ktype_rev"] = ktype_rev;
            Context["mpourl_code"] = GetMpoUrl_Code();
        }        

        /// <summary>
        /// Returns the rows for bill types 8 and 221, ordered by type number, with columns TypeNo
        /// and TypeName. GetMpoOrders_AddCtm looks these rows up by type number to label each
        /// order.
        /// </summary>
        private IList GetBillType()
        {
            var sql = "";
            sql = "SELECT Vchtype as TypeNo,Name as TypeName FROM dbo.VchType WHERE Vchtype IN (8,221) order by VchType";
            using (var db = AppUtils.CreateDbHelper())
            {
                var dt = db.Select(sql);
                // The result is passed on through an `as` cast, so it is null whenever db.Select
                // returns something that does not implement IList.
                return dt as IList;
            }
        }
        /// <summary>
        /// Reads the URL and code that GetMpo stored in SysData under mpourl and mpopwd. ISNULL
        /// turns a NULL value into an empty string, and a missing row leaves the variable NULL.
        /// </summary>
        private IHashObject GetMpoUrl_Code()
        {
            var sql = "";
            sql = @"DECLARE @mpourl VARCHAR(200),@mpocode VARCHAR(200)
                       SELECT @mpourl = ISNULL(subvalue,'') FROM dbo.SysData WHERE SubName = 'mpourl'
                       SELECT @mpocode = ISNULL(subvalue,'') FROM dbo.SysData WHERE SubName = 'mpopwd'
                       SELECT @mpocode AS mpocode,@mpourl AS mpourl";
            using (var db = AppUtils.CreateDbHelper())
            {
                var ret = db.SelectFirstRow(sql);
                // The empty HashObject means the page always receives an object, even when the
                // query returns no row.
                if (ret == null) ret = new HashObject();
                return ret;
            }
        }

        /// <summary>
        /// Builds a client from Params["url"] and Params["logincode"] on every call. Nothing is
        /// cached between calls or between orders.
        /// </summary>
        private MpoDataInOut GetMpoService(IHashObject Params)
        {
            var surl = Params.GetValue<string>("url");
            var scode = Params.GetValue<string>("logincode");
            var mpo = new MpoDataInOut(surl,scode);
            return mpo;
        }
        #endregion
        #region 获取订货会数据
        /// <summary>
        /// Fetches the list of order fairs from the remote service. If the list comes back, it also
        /// saves the URL and code that worked, so the next Initialize can offer them again.
        /// </summary>
        [Galbenia.Web.Ajax.WebMethod]
        public IHashObject GetMpo(IHashObject Params)
        {
            var ret = BillServiceUtils_Result.GetReturnObject("");
            // Built outside the try block, so an exception thrown here reaches the caller and is
            // not converted into an error result.
            var mpo = GetMpoService(Params);
            try
            {
                ret["data"] = mpo.GetMpo();
                // The credentials are saved only after a successful call that returned a list. A
                // null data value leaves SysData unchanged.
                if (ret.GetValue<IList>("data") != null)
                {
                    var surl = Params.GetValue<string>("url","");
                    var scode = Params.GetValue<string>("logincode", "");
                    using (var db = AppUtils.CreateDbHelper())
                    {
                        // Both updates run as one batch. A result of 0 rows means neither SysData
                        // key exists, and that is reported as a save error.
                        var sql = "UPDATE dbo.SysData SET SubValue=@mpourl WHERE SubName ='mpourl';UPDATE dbo.SysData SET SubValue=@mpopwd WHERE SubName ='mpopwd';";
                        db.AddParameter("@mpourl", surl);
                        db.AddParameter("@mpopwd", scode);
                        var ret1 = db.ExecuteNonQuerySQL(sql);
                        if (ret1 == 0) throw new Exception("保存订货会网址和验证码错误");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, from the remote call or from the update, replaces the whole result
                // with one built from the exception message, so data from an earlier step is
                // dropped.
                ret = BillServiceUtils_Result.GetReturnObject(ex.Message);
                return ret;
            }
            return ret;                        
        }

        /// <summary>
        /// Returns the orders of the fair given by Params["mpoid"]. Each order is enriched in place
        /// with the matching local customer and bill type before it is returned.
        /// </summary>
        [Galbenia.Web.Ajax.WebMethod]
        public IHashObject GetMpoOrders(IHashObject Params)
        {
            var ret = BillServiceUtils_Result.GetReturnObject("");
            var mpo = GetMpoService(Params);
            try
            {
                // mpoid is passed to GetOrderList, and the second argument is always an empty
                // string here.
                var mpoid = Params.GetValue<string>("mpoid");
                var list = mpo.GetOrderList(mpoid,"");
                GetMpoOrders_AddCtm(list, Params);
                ret["data"] = list;
            }
            catch (Exception ex)
            {
                ret = BillServiceUtils_Result.GetReturnObject(ex.Message);
                return ret;
            }
            return ret;
        }

        /// <summary>
        /// Matches each order to a customer visible to the current user, using code, name or both,
        /// and writes newctmid, newctmcode and newctmname into the order. It also sets billtypeno
        /// and billtypename from the customer's UserType. Orders with no match are left unchanged,
        /// and the same list is returned.
        /// </summary>
        private IList GetMpoOrders_AddCtm(IList lst, IHashObject Params)
        {
            // ctmlinetype picks the match: 1 (the default) uses code only, 2 uses name only, and
            // any other value uses both. For example, 3 adds both the UserCode and the FullName
            // conditions.
            var ctmlinetype = Params.GetValue<int>("ctmlinetype",1);
            // cgd and tgd are the GetBillType rows for types 8 and 221. Each is used when the
            // matched customer type is 2 or 4 respectively.
            var blst = GetBillType().Cast<IHashObject>();
            var cgd = blst.FirstOrDefault(d => d.GetValue<string>("typeno") == "8");
            var tgd = blst.FirstOrDefault(d => d.GetValue<string>("typeno") == "221");
            using (var db = AppUtils.CreateDbHelper())
            {
                var sql = "";
                // FN_GetPowerRangeBList limits the search to customers of types 2 and 4 that the
                // user may access. The SQL text is built once, outside the loop, and reused for
                // every order.
                sql = @"SELECT TypeId AS ctmid,UserCode AS ctmcode,FullName AS ctmname,UserType AS ppt FROM dbo.FN_GetPowerRangeBList(@UserId,'','2,4') Where 1=1 ";
                if(ctmlinetype != 2) sql += @" And UserCode = @CtmCode ";
                if (ctmlinetype != 1) sql += @" And FullName = @CtmName ";
                foreach (IHashObject item in lst)
                {
                    // Parameters are added again on each pass because every order runs its own
                    // query.
                    db.AddParameter("@UserId", AppUtils.UserInfo.UserID);
                    if (ctmlinetype != 2) db.AddParameter("@CtmCode", item.GetValue<string>("ctmcode"));
                    if (ctmlinetype != 1) db.AddParameter("@CtmName", item.GetValue<string>("ctmname"));
                    var ret = db.SelectFirstRow(sql);
                    // When no customer matches, the order gets no newctmid and no billtypeno.
                    // ImportOrder then has an empty customer ID to work with.
                    if (ret == null) continue;
                    item["newctmid"] = ret.GetValue<string>("ctmid");
                    item["newctmcode"] = ret.GetValue<string>("ctmcode");
                    item["newctmname"] = ret.GetValue<string>("ctmname");
                    var ppt = ret.GetValue<string>("ppt").ToUpper();
                    // Customer type 2 maps to bill type 8 and type 4 maps to bill type 221. Any
                    // other type leaves the bill type unset.
                    switch (ppt)
                    {
                        case "2":
                            item["billtypeno"] = cgd.GetValue<string>("typeno");
                            item["billtypename"] = cgd.GetValue<string>("typename");
                            break;
                        case "4":
                            item["billtypeno"] = tgd.GetValue<string>("typeno");
                            item["billtypename"] = tgd.GetValue<string>("typename");
                            break;
                        default:
                            break;

                    }

                }
            }
            return lst;
        }

        /// <summary>
        /// Imports one order that GetMpoOrders has prepared. It validates the customer and
        /// warehouses, asks for confirmation when the order was imported before, and then creates
        /// the bill and logs the import in one transaction. Failures come back as result objects
        /// rather than exceptions.
        /// </summary>
        [Galbenia.Web.Ajax.WebMethod]
        public IHashObject ImportOrder(IHashObject Params, IHashObject objMpoOrder)
        {
            IHashObject ret = new HashObject();
            // Runs on its own connection before the try block. Its exceptions are not caught here
            // and propagate to the caller.
            CheckKtypeOrBtypeDeleted(objMpoOrder);
            using (var db = AppUtils.CreateDbHelper())
            {
                try
                {
                    //检查是否使用订单号已经已订单记录
                    BillServiceUtils_Result.CheckConfirm(!Order_CheckImportRecord(db, objMpoOrder),
                        string.Format("订单[{0}]已经存在导入记录，是否再次导入？", objMpoOrder.GetValue<string>("billcode")), objMpoOrder, "189");

                    // The history check above runs before the transaction starts, so only bill
                    // creation and the import record are atomic.
                    db.BeginTransaction();

                    //创建新订单
                    ret = Order_Create(db, Params, objMpoOrder);

                    //写入导入记录
                    Order_WriteImportRecord(db, Params, objMpoOrder, ret);

                    // Reached only when both Order_Create and Order_WriteImportRecord succeed, so
                    // a bill is never committed without its MpoImport row.
                    db.CommitTransaction();
                }
                catch (Exception ex)
                {
                    // Rolls back only if BeginTransaction was reached. An exception thrown by the
                    // confirmation check happens before the transaction exists.
                    if (db.HasBegunTransaction) db.RollbackTransaction();
                    // A BillCheckException carries a ready-made result, such as the re-import
                    // prompt from CheckConfirm, and that result is returned as it is. Every other
                    // exception becomes an error result built from its message.
                    if (ex is BillCheckException)
                    {
                        var cex = (BillCheckException)ex;
                        return cex.Result;
                    }
                    else
                    {
                        return BillCheckException.CreateErrorResult(ex.Message);
                    }
                }
            }

            return BillServiceUtils_Result.CreateOkResult(ret, null);
        }

        /// <summary>
        /// Rejects an order whose customer or warehouses are deleted or are category nodes, meaning
        /// SonNum is not 0. It throws a message naming the order's billcode.
        /// </summary>
        private void CheckKtypeOrBtypeDeleted(IHashObject orderData)
        {
            var ctmid = orderData.GetValue<string>("newctmid","");
            var ktypeid = orderData.GetValue<string>("ktypeid","");
            var ktypeid2 = orderData.GetValue<string>("ktypeid2","");

            using (var db = AppUtils.CreateDbHelper())
            {
                // The checks run in a fixed priority, and each later check runs only while @ret is
                // still 0, so only the first failure is reported. For example, a deleted customer
                // combined with a category warehouse yields 1, not 4.
                var sql = @"DECLARE @ret INT 
                                                SET @ret = 0
                                                IF EXISTS(SELECT 1 FROM dbo.Btype WHERE TypeId = @ctmid AND Deleted=1)
	                                                SET @ret = 1
                                                IF EXISTS(SELECT 1 FROM dbo.stock WHERE TypeId IN (@ktypeid,@ktypeid2) AND Deleted=1) AND @ret=0
	                                                SET @ret = 2
	                                            IF EXISTS(SELECT 1 FROM dbo.Btype WHERE TypeId = @ctmid AND SonNum <> 0) AND @ret=0
	                                                SET @ret = 3
                                                IF EXISTS(SELECT 1 FROM dbo.stock WHERE TypeId IN (@ktypeid,@ktypeid2) AND SonNum <> 0) AND @ret=0
	                                                SET @ret = 4
                                                SELECT @ret as a";
                db.AddParameter("@ctmid", ctmid);
                db.AddParameter("@ktypeid", ktypeid);
                db.AddParameter("@ktypeid2", ktypeid2);
                // If no row comes back, or the code is 0, the method returns without error.
                var r = db.SelectFirstRow(sql);
                if (r != null)
                {
                    switch (r.GetValue<int>("a", 0))
                    {
                        case 1:
                            throw new Exception(string.Format("订单【{0}】中客户已被删除,不能导入", orderData.GetValue<string>("billcode","")));
                        case 2:
                            throw new Exception(string.Format("订单【{0}】中收货仓库或发货仓库已被删除,不能导入", orderData.GetValue<string>("billcode", "")));
                        case 3:
                            throw new Exception(string.Format("订单【{0}】中客户是分类客户,不能导入", orderData.GetValue<string>("billcode", "")));
                        case 4:
                            throw new Exception(string.Format("订单【{0}】中收货仓库或发货仓库是分类仓库,不能导入", orderData.GetValue<string>("billcode", "")));
                    }
                }
            }
        }

        /// <summary>
        /// Builds the new bill from the order's remote detail lines, creating local goods and SKUs
        /// as needed through db, and saves it with SaveBillFromDRP. The result supplies the billno
        /// and billcode that Order_WriteImportRecord records.
        /// </summary>
        private IHashObject Order_Create(DbHelper db, IHashObject Params, IHashObject objMpoOrder)
        {
            var mpo = GetMpoService(Params);
            // billno is the remote order's key and is used to fetch its detail lines. billcode
            // appears only in messages.
            var billno = objMpoOrder.GetValue<string>("billno");
            var billcode = objMpoOrder.GetValue<string>("billcode");
            var billtypeno = objMpoOrder.GetValue<string>("billtypeno");
            var ctmid = objMpoOrder.GetValue<string>("newctmid");

            var msg = string.Format("导入订单{0}错误", billcode);

            //导入的时候，订单类型根据客户类型进行变动
            var headdata = new HashObject();
            headdata["typeno"] = billtypeno;

            var objNewData = new HashObject();
            IList line = new List<object>();
            //to get new detail data and goods and sku 
            try
            {
                // An order without detail lines is rejected. Errors from the remote fetch or from
                // creating goods and SKUs are wrapped with a prefix that names the order.
                var objorderdetaillst = mpo.GetOrderDetail(billno);
                if(objorderdetaillst.Count == 0) throw new Exception("该订单没有明细数据，不能导入");
                var i = 0;
                foreach (IHashObject orderdetail in objorderdetaillst)
                {
                    i++;
                    // Each detail line resolves its goods and its two SKU kinds against the local
                    // tables. With godinserttype 1 this throws on the first line that has no local
                    // match.
                    var goods = Goods_GetOrCreate(db, Params, orderdetail);
                    var s1 = Sku_GetOrCreate(db, Params, orderdetail, "1");
                    var s2 = Sku_GetOrCreate(db, Params, orderdetail, "2");
                    var drpdata = new HashObject();                    
                    drpdata["ptid"] = goods.GetValue<string>("goodsid");
                    drpdata["sku1id"] = s1.GetValue<string>("sku1id");
                    drpdata["sku2id"] = s2.GetValue<string>("sku2id");
                    drpdata["qty"] = orderdetail.GetValue<string>("qty");
                    drpdata["price"] = orderdetail.GetValue<string>("price");
                    // The line total is the product of the stored quantity and price, with 0 used
                    // for a missing value. For example, qty 3 and price 12.5 give a total of 37.5.
                    drpdata["total"] = drpdata.GetValue<decimal>("qty", 0) * drpdata.GetValue<decimal>("price", 0);
                    line.Add(drpdata);
                }
                objNewData["details"] = line;
            }
            catch (Exception ex)
            {
                throw new Exception(msg + "，取新单明细时发生，原因是：" + ex.Message);
            }
            
            try
            {
                // The bill type chosen from the customer type becomes the voucher type. The
                // current user becomes etypeid, and the matched customer becomes btypeid.
                objNewData["vchtype"] = billtypeno;
                objNewData["etypeid"] = AppUtils.UserInfo.UserID;
                objNewData["btypeid"] = objMpoOrder.GetValue<string>("newctmid", "");
                objNewData["billdate"] = DateTime.Now.ToString("yyyy-MM-dd");
                // For bill type 8 the order's ktypeid becomes the bill's ktypeid and ktypeid2 is
                // left empty. For any other type, ktypeid2 becomes ktypeid and ktypeid moves to
                // ktypeid2.
                objNewData["ktypeid"] = objMpoOrder.GetValue<string>("billtypeno","")=="8"? objMpoOrder.GetValue<string>("ktypeid",""):objMpoOrder.GetValue<string>("ktypeid2","");
                objNewData["ktypeid2"] = objMpoOrder.GetValue<string>("billtypeno", "") == "8" ? "" : objMpoOrder.GetValue<string>("ktypeid", "");
                objNewData["remark"] = "订货会系统导入单据";
            }
            catch (Exception ex)
            {
                throw new Exception(msg + "，取新单时发生，原因是：" + ex.Message);
            }

            // The bill is saved on its own call, which is passed this service and not db. The
            // result of that call is returned unchanged.
            return SaveBillFromDRP.SaveBill(objNewData, this);
        }

        /// <summary>
        /// Returns true when no MpoImport row exists for the order's billno, meaning the order has
        /// not been imported yet. It uses the given helper, or opens its own connection when db is
        /// null, so it can also be called from the client.
        /// </summary>
        [NeedSyncProxy, Galbenia.Web.Ajax.WebMethod]
        public bool Order_CheckImportRecord(DbHelper db, IHashObject objMpoOrder)
        {
            var sql = "";
            if (db != null)
            {
                sql = "Select Top 1 * From MpoImport Where MpoBillNo=@MpoBillNo ";
                db.AddParameter("@MpoBillNo", objMpoOrder.GetValue<string>("billno"));
                var ret = db.SelectFirstRow(sql);
                return ret == null;
            }
            else
            {
                using (var tdb = AppUtils.CreateDbHelper())
                {
                    sql = "Select Top 1 * From MpoImport Where MpoBillNo=@MpoBillNo ";
                    tdb.AddParameter("@MpoBillNo", objMpoOrder.GetValue<string>("billno"));
                    var ret = tdb.SelectFirstRow(sql);
                    return ret == null;
                }
            }
        }

        private void Order_WriteImportRecord(DbHelper db, IHashObject Params, IHashObject objMpoOrder, IHashObject objNewOrder)
        {
            // Links the remote order to the bill it produced, together with the fair ID and name
            // from Params, the bill type, the server time and the operator. Rows written here are
            // what Order_CheckImportRecord looks for.
            var sql = @"Insert Into MpoImport(mpobillno,mpobillcode,mpoid,mponame,billno,billcode,typeno,importtime,oprid) 
                Values(@mpobillno,@mpobillcode,@mpoid,@mponame,@billno,@billcode,@typeno,getdate(),@oprid)";
            db.AddParameter("@mpobillno", objMpoOrder.GetValue<string>("billno"));
            db.AddParameter("@mpobillcode", objMpoOrder.GetValue<string>("billcode"));
            db.AddParameter("@mpoid", Params.GetValue<string>("mpoid"));
            db.AddParameter("@mponame", Params.GetValue<string>("mponame"));
            db.AddParameter("@billno", objNewOrder.GetValue<string>("billno"));
            db.AddParameter("@billcode", objNewOrder.GetValue<string>("billcode"));
            db.AddParameter("@typeno", objMpoOrder.GetValue<string>("billtypeno"));
            db.AddParameter("@oprid", AppUtils.UserInfo.UserID);
            db.ExecuteNonQuerySQL(sql);
        }
        #endregion

        private IHashObject ptype = new HashObject();
        private IHashObject color = new HashObject();
        private IHashObject size = new HashObject();


        /// <summary>
        /// Returns the Btype row for the given ID, or whatever SelectFirstRow yields when there is
        /// no match.
        /// </summary>
        [Galbenia.Web.Ajax.WebMethod]
        public IHashObject GetCtm(string CtmId)
        {
            using (var db = AppUtils.CreateDbHelper())
            {
                var sql = "SELECT * FROM dbo.Btype WHERE TypeId = @CtmId";
                db.AddParameter("@CtmId", CtmId);
                var ret = db.SelectFirstRow(sql);
                return ret;
            }
        }

        /// <summary>
        /// Returns the Channel row whose CnlId is the CnlId of the given customer in the Customer
        /// table.
        /// </summary>
        private IHashObject GetCnl(DbHelper db, string CtmId)
        {
            var sql = "Select * From Channel Where CnlId = (Select CnlId From Customer Where CtmId=@CtmId)";
            db.AddParameter("@CtmId", CtmId);
            var ret = db.SelectFirstRow(sql);
            return ret;
        }

        /// <summary>
        /// Returns the first Customer row whose assigncnlid equals the given customer's CnlId.
        /// </summary>
        private IHashObject GetCnl_Ctm(DbHelper db, string CtmId)
        {
            var sql = "Select * From Customer Where assigncnlid = (Select CnlId From Customer Where CtmId=@CtmId)";
            db.AddParameter("@CtmId", CtmId);
            var ret = db.SelectFirstRow(sql);
            return ret;
        }        

        #region 商品信息获取或新建
        /// <summary>
        /// 获取商品信息
        /// </summary>
        private IHashObject Goods_GetOrCreate(DbHelper db, IHashObject Params, IHashObject objPt)
        {
            // Finds or creates the local goods for a remote sample. It first maps all of the
            // sample's remote colours and sizes to local ones, then derives the colour/size
            // configuration (cspz) and checks it against existing goods or uses it to create new
            // goods. It returns a row with goodsid, goodscode and goodsname.
            var sql = "";
            // godlinetype selects the match key as ctmlinetype does: 1 uses code, 2 uses name, and
            // any other value uses both. godinserttype 1 forbids creating anything that is
            // missing.
            var godlinetype = Params.GetValue<int>("godlinetype", 1);
            var godinserttype = Params.GetValue<int>("godinserttype",1);
            var id = objPt.GetValue<string>("ptid");
            var code = objPt.GetValue<string>("ptcode");
            var name = objPt.GetValue<string>("ptname");
            var mpo = GetMpoService(Params);
            // The sample's full colour and size lists come from the remote service by sample ID,
            // not from the order line. The goods and their groups therefore receive every colour
            // and size of the sample.
            var s1lst = mpo.PrototypeSKU1(id);
            var s2lst = mpo.PrototypeSKU2(id);
            var s1dlst = new List<object>();
            var s2dlst = new List<object>();
            foreach (IHashObject s1 in s1lst)
            {
                var s1_sku = Sku_GetOrCreate(db, Params, s1, "1");
                s1dlst.Add(s1_sku);
            }
            foreach (IHashObject s2 in s2lst)
            {
                var s2_sku = Sku_GetOrCreate(db, Params, s2, "2");
                s2dlst.Add(s2_sku);
            }

            // The first array of each pair holds all local IDs. The second holds only the ID "1",
            // which the exception text treats as the uniform colour or size.
            var s1lst1 = s1dlst.Cast<IHashObject>().Select(d => d.GetValue<string>("sku1id")).ToArray();
            var s1lst2 = s1dlst.Cast<IHashObject>().Select(d => d.GetValue<string>("sku1id")).Where(e => e == "1").ToArray();
            var s2lst1 = s2dlst.Cast<IHashObject>().Select(d => d.GetValue<string>("sku2id")).ToArray();
            var s2lst2 = s2dlst.Cast<IHashObject>().Select(d => d.GetValue<string>("sku2id")).Where(e => e == "1").ToArray();

            var isavs1 = true;
            var isavs2 = true;
            var cspz = "0";

            // A uniform value is allowed only as the sole entry. For example, colours [1] set
            // isavs1 to false, while colours [1, 5] throw. An empty list keeps isavs1 true.
            if (s1lst1.Length > 0 && s1lst2.Length > 0)
            {
                if(s1lst1.Length > 1) throw new Exception(string.Format("商品【{0}】颜色出现异常,同一种商品只能是均色或者除均色以外的其他颜色", name));
                isavs1 = false;
            }
            if (s2lst1.Length > 0 && s2lst2.Length > 0)
            {
                if (s2lst1.Length > 1) throw new Exception(string.Format("商品【{0}】尺码出现异常,同一种商品只能是均码或者除均码以外的其他尺码", name));
                isavs2 = false;
            }


            // isavs1 and isavs2 stay true for non-uniform colour and size. The result is cspz "0"
            // when both are non-uniform, "1" when only size is uniform, "2" when only colour is
            // uniform, and "3" when both are uniform. For example, colours [5, 7] with sizes [1]
            // give "1".
            if (isavs1 )//颜色不是均色
            {
                cspz = isavs2 ? "0" : "1";//尺码也不是均码
            }
            else//颜色均色
            {
                cspz = isavs2 ? "2" : "3";//尺码不均码
            }


            // The comma-joined ID lists are passed as @skuids to the group and goods helpers
            // below.
            string strs1 = string.Join(",", s1lst1);
            string strs2 = string.Join(",", s2lst1);

            var cgid = "";

            var sgid = "";

            // Only non-deleted leaf goods (sonnum = 0) can match. Parameters are added only for
            // the conditions that are actually appended.
            sql = @"SELECT TypeID AS goodsid,UserCode AS goodscode,FullName AS goodsname,ColorGroupid AS sku1group,SizeGroupid AS sku2group,CSPZ as cspz FROM dbo.Ptype Where 1=1 AND Deleted = 0 and sonnum = 0 ";
            if (godlinetype != 2)
            {
                sql += " And UserCode=@GoodsCode";
                db.AddParameter("@GoodsCode", code);
            }
            if (godlinetype != 1)
            {
                sql += " And FullName=@GoodsName";
                db.AddParameter("@GoodsName", name);
            }
            var grd = db.SelectFirstRow(sql);

            if (grd != null)//已经存在
            {
                cgid = grd.GetValue<string>("sku1group");
                sgid = grd.GetValue<string>("sku2group");

                // Existing goods must have the same cspz. A missing column reads as "-1", which
                // never equals a computed value.
                if (cspz != grd.GetValue<string>("cspz", "-1")) throw new Exception("订货会商品与当前系统对应商品颜色尺码配置不一致，不能导入，请修改订货会商品信息后再进行导入"
                +"\n引发原因(例)：1.订货会商品为非均色均码商品，系统商品为均色均码商品" +"\n2.订货会商品为均色非均码，而当前系统对应商品为均码非均色等");

                // Colours and sizes not yet linked are added to the goods' existing groups and to
                // the goods themselves. Entries already present are skipped by the helpers.
                SkuGroup_AppendSku(db, cgid, strs1, "1");
                GoodsSku_AppendSku(db, grd.GetValue<string>("goodsid"), strs1, "1");
                SkuGroup_AppendSku(db, sgid, strs2, "2");
                GoodsSku_AppendSku(db, grd.GetValue<string>("goodsid"), strs2, "2");
            }
            else//不存在
            {
                // Without permission to create goods, an unmatched sample stops the import. The
                // groups are resolved before the goods are inserted so that their IDs can be
                // stored on the new row.
                if (godinserttype == 1) throw new Exception(string.Format("订货会系统中样品:{0}[{1}]未能在本系统查找到对应项", code, name));
                cgid = SkuGroup_GetOrCreate(db, strs1, "1");
                sgid = SkuGroup_GetOrCreate(db, strs2, "2");
                // The batch first applies the duplicate rules set by syscon rows 81 and 82. The
                // result is 1 for a duplicate name, 2 for a duplicate code, or 3 for a duplicate
                // code and name when both rules are off. If it finds none, it takes a new ID under
                // parent '00000', inserts the goods with a stop date 90 days ahead, and updates
                // the parent's child counts. cspz is placed into the text directly, and it is
                // always one of four digit strings.
                sql = string.Format(@"
                DECLARE @UpdateTag int
                DECLARE @nReturntype INT
                DECLARE @typeId_1 VARCHAR(50)
                DECLARE @nSoncount INT
                DECLARE @nSonnum INT
                DECLARE @ParRec INT
                DECLARE @Stats1 INT,@Stats2 INT,@ret INT
                SET @ret = 0
                
                SELECT  @Stats1 = [stats]
                FROM    syscon
                WHERE   [order] = 81
                SELECT  @Stats2 = [stats]
                FROM    syscon
                WHERE   [order] = 82
                IF @Stats1 = 1
                    IF EXISTS ( SELECT top 1 1
                                FROM    ptype
                                WHERE     fullname = @GoodsName AND [deleted] <> 1)
                                 
                        SET @ret = 1
                IF @Stats2 = 1 AND @ret = 0
                    IF EXISTS ( SELECT  1
                                FROM    ptype
                                WHERE    usercode = @GoodsCode AND [deleted] <> 1) 
                        SET @ret = 2
            
                IF @Stats1 = 0
                    AND @Stats2 = 0 
                    IF EXISTS ( SELECT  [typeid]
                                FROM    ptype
                                WHERE   fullname = @GoodsName AND usercode = @GoodsCode AND [deleted] <> 1) 
                        SET @ret = 3

                IF @ret = 0
                BEGIN
                    EXEC @nReturntype= FzcreateId '00000', 'ptype', @typeId_1 OUT,
                        @nSonnum OUT, @nSoncount OUT, @ParRec OUT

                    IF @nReturntype < 0
                    BEGIN
                        SELECT '' AS typeid
                    END
                    ELSE
                    BEGIN

                    EXEC [dbo].[XW_GetUpdateTag] 'Ptype', @UpdateTag OUTPUT

                    INSERT INTO dbo.Ptype
                            ( TypeID ,
                              ParID ,
                              Leveal ,
                              SonNum ,
                              SonCount ,
                              CanModify ,
                              UserCode ,
                              BarCode ,
                              FullName ,
                              Name ,
                              Namepy ,
                              Standard ,
                              Type ,
                              Area ,
                              Unit1 ,
                              Unit2 ,
                              UnitRate1 ,
                              UnitRate2 ,
                              Deleted ,
                              CostMode ,
                              FormatID ,
                              CSPZ ,
                              Stop ,
                              Porder ,
                              StopDate ,
                              ColorIdList ,
                              SizeIdList ,
                              IssueDate ,
                              Comment ,
                              TaxRate ,
                              RecPrice ,
                              RecPrice1 ,
                              RetailPrice ,
                              Trade ,
                              BREAKWARN ,
                              TradeType ,
                              UpdateTag ,
                              warnup ,
                              warndown ,
                              btypeid1 ,
                              ChangeRule ,
                              PCustom1 ,
                              PCustom2 ,
                              PCustom3 ,
                              PCustom4 ,
                              PCustom5 ,
                              SizeGroupid ,
                              ColorGroupid ,
                              SingleUnit ,
                              BuyUnit ,
                              SaleUnit ,
                              PhUnit ,
                              GoodsUnit ,
                              MininumPrice 
                            )
                    VALUES  ( @typeId_1 , -- TypeID - varchar(50)
                              '00000' , -- ParID - varchar(50)
                              1 , -- Leveal - smallint
                              0 , -- SonNum - int
                              0 , -- SonCount - int
                              '' , -- CanModify - char(1)
                              @goodscode , -- UserCode - varchar(100)
                              '' , -- BarCode - varchar(30)
                              @goodsname , -- FullName - varchar(100)
                              '' , -- Name - varchar(100)
                              '' , -- Namepy - varchar(100)
                              '' , -- Standard - varchar(50)
                              '' , -- Type - varchar(50)
                              '' , -- Area - varchar(50)
                              '' , -- Unit1 - varchar(8)
                              '' , -- Unit2 - varchar(8)
                              1 , -- UnitRate1 - numeric
                              0 , -- UnitRate2 - numeric
                              0 , -- Deleted - int
                              0 , -- CostMode - int
                              '1' , -- FormatID - varchar(10)
                              {0} , -- CSPZ - int
                              0 , -- Stop - bit
                              0 , -- Porder - int
                              CONVERT(VARCHAR(10),DATEADD(DAY,90,GETDATE()),23) , -- StopDate - varchar(10)
                              '' , -- ColorIdList - varchar(1000)
                              '' , -- SizeIdList - varchar(1000)
                              CONVERT(VARCHAR(10),GETDATE(),23) , -- IssueDate - varchar(10)
                              '订货会导入商品' , -- Comment - varchar(250)
                              0 , -- TaxRate - numeric
                              0 , -- RecPrice - numeric
                              0 , -- RecPrice1 - numeric
                              0 , -- RetailPrice - numeric
                              0 , -- Trade - bit
                              0 , -- BREAKWARN - numeric
                              0 , -- TradeType - tinyint
                              @UpdateTag , -- UpdateTag - int
                              0 , -- warnup - numeric
                              0 , -- warndown - numeric
                              '' , -- btypeid1 - varchar(50)
                              3 , -- ChangeRule - int
                              '' , -- PCustom1 - varchar(255)
                              '' , -- PCustom2 - varchar(255)
                              '' , -- PCustom3 - varchar(255)
                              '' , -- PCustom4 - varchar(255)
                              '' , -- PCustom5 - varchar(255)
                              @sizegroupid , -- SizeGroupid - int
                              @colorgroupid , -- ColorGroupid - int
                              0 , -- SingleUnit - int
                              1 , -- BuyUnit - int
                              1 , -- SaleUnit - int
                              1 , -- PhUnit - int
                              1 , -- GoodsUnit - int
                              0  -- MininumPrice - numeric
                            )
  
                            UPDATE  [ptype]
                            SET     [sonnum] = @nSonnum + 1 ,
                                    [soncount] = @nSoncount + 1 ,
                                    UpdateTag = @UpdateTag
                            WHERE   [typeid] = '00000'

                            select @typeId_1 as typeid
                    END
            END
            ELSE
            BEGIN
               select @ret as ret
            END 
            ", cspz);
                db.AddParameter("@goodscode", code);
                db.AddParameter("@goodsname", name);
                db.AddParameter("@sizegroupid", sgid);
                db.AddParameter("@colorgroupid", cgid);
                var grd1 = db.SelectFirstRow(sql);
                // A row from the successful branch has no ret column, so it reads as "0" and
                // passes. Only codes 1 to 3 throw.
                var ret = grd1.GetValue<string>("ret", "0");
                switch (ret)
                {
                    case "1":
                        throw new Exception("已经有相同全名的商品存在");
                    case "2":
                        throw new Exception("已经有相同编码的商品存在");
                    case "3":
                        throw new Exception("已经有相同全名和编码的商品存在");
                    default:
                        break;
                }
                // An empty typeid comes from the branch where FzcreateId returned a negative
                // value.
                var goodsid = grd1.GetValue<string>("typeid", "");
                if (string.IsNullOrEmpty(goodsid)) throw new Exception("新增商品出现异常");
                GoodsSku_AppendSku(db, goodsid, strs1, "1");
                GoodsSku_AppendSku(db, goodsid, strs2, "2");
                db.AddParameter("@goodsid", goodsid);
                // Re-reads the new goods so that both paths return the same goodsid, goodscode and
                // goodsname columns.
                grd = db.SelectFirstRow("Select TypeID AS goodsid,UserCode AS goodscode,FullName AS goodsname From dbo.Ptype Where TypeID=@goodsid");
            }
            return grd;
        }

        /// <summary>
        /// Adds to a colour group (SkuType "1") or size group relation every ID in SkuIds that the
        /// group does not already hold. New rows get order values that start at 101.
        /// </summary>
        private void SkuGroup_AppendSku(DbHelper db, string GroupId, string SkuIds, string SkuType)
        {
            // The left join with the IS NULL filter keeps only IDs that are missing from the
            // group, so calling this again with the same list inserts nothing.
            var sql = @"
                    insert into {0}({2},{3},[order])
                    Select @groupid as groupid,i.getid as {3},(ROW_NUMBER() OVER(ORDER BY {2} DESC))+100 as [order]
                    from FN_GetIdStrListTable(@skuids) i 
                    left join {0} s on s.{2}=@groupid and s.{3}=i.getid
                    where s.{3} is null";
            sql = string.Format(sql, SkuType == "1" ? "ColorGroupRelation" : "SizeGroupRelation", SkuIds,
                                        SkuType == "1" ? "colorgroupid" : "sizegroupid", SkuType == "1" ? "colorid" : "sizeid");
            db.AddParameter("@groupid", GroupId);
            db.AddParameter("@skuids", SkuIds);
            db.ExecuteNonQuerySQL(sql);
        }

        /// <summary>
        /// Links every ID in SkuIds that is not yet linked to the goods in ptypecolor or ptypesize.
        /// It also appends the same IDs to the Ptype ColorIdList or SizeIdList column.
        /// </summary>
        private void GoodsSku_AppendSku(DbHelper db, string GoodsId, string SkuIds, string SkuType)
        {
            // #temp_ids is dropped first because the same connection runs this batch for each
            // goods item. @ids is built as a comma-prefixed list: new IDs 5 and 9 give ",5,9", and
            // nothing is appended when no ID is new.
            var sql = @"
                    IF object_id('tempdb..#temp_ids') is not null   
                    drop table #temp_ids
                    Select @goodsid as goodsid,i.getid as skuid INTO #temp_ids from FN_GetIdStrListTable(@skuids) i 
                    left join {0} s on s.ptypeid=@goodsid and s.{2}=i.getid
                    where s.ptypeid is null

                    insert into {0}(PtypeId,{2})
                    Select goodsid,skuid from #temp_ids
                    
                    DECLARE @ids VARCHAR(200)
                    SET @ids = ''
                    Select @ids = @ids +','+CAST(skuid AS VARCHAR(20)) from #temp_ids

                    IF LEN(@ids) > 0
                    BEGIN
                    UPDATE dbo.Ptype SET {3} = {3}+@ids WHERE TypeID = @goodsid
                    END        
                    ";
            sql = string.Format(sql, SkuType == "1" ? "ptypecolor" : "ptypesize", SkuIds, SkuType == "1" ? "colorid" : "sizeid", SkuType == "1" ? "ColorIdList" : "SizeIdList");
            db.AddParameter("@goodsid", GoodsId);
            db.AddParameter("@skuids", SkuIds);
            db.ExecuteNonQuerySQL(sql);
        }

        /// <summary>
        /// Returns a colour or size group that already contains every ID in SkuIds, or creates a
        /// new group holding exactly those IDs. It returns the group ID as a string.
        /// </summary>
        private string SkuGroup_GetOrCreate(DbHelper db, string SkuIds, string SkuType)
        {
            var groupid = "";

            #region grid

            // A group qualifies when none of the requested IDs lacks a relation row in that group.
            // For example, a request for "3,4" matches a group holding 3, 4 and 8. TOP 1 has no
            // ORDER BY, so when several groups qualify, the one chosen is not determined.
            var grsql = @"
                select top 1 {2} as groupid
                from {0} s
                where not exists(
	                Select i.getid as skuid from FN_GetIdStrListTable(@skuids) i 
	                Left Join {0} s1 On s1.{2}=s.{2} And i.getid=s1.{3}
	                where s1.{2} is null
                )";
            grsql = string.Format(grsql, SkuType == "1" ? "ColorGroupRelation" : "SizeGroupRelation", SkuIds, SkuType == "1" ? "colorgroupid" : "sizegroupid", SkuType == "1" ? "colorid" : "sizeid");

            #endregion

            //从范围中获取第一个满足包含条件的颜色或尺码组
            db.AddParameter("@skuids", SkuIds);
            var grd = db.SelectFirstRow(grsql);
            if (grd != null)//找到，则使用该组
            {
                groupid = grd.GetValue<string>("groupid");
            }
            else//找不到，则创建一个新颜色组(获取一个自增的ID)
            {
                // The new group is found again by its Remark, which includes a timestamp, and then
                // renamed with its own ID. Its relation rows get order values that start at 101.
                grsql = @"
                DECLARE @groupid INT,@UpdateTag INT,@tag VARCHAR(100)
                SET @UpdateTag = ''
                EXEC [dbo].[XW_GetUpdateTag] '{0}', @UpdateTag OUTPUT
                SET @tag = '订货会导入{1}组于'+ CONVERT(VARCHAR(20),GETDATE(),21) 
                INSERT INTO {0}
                        ( Name ,
                          Remark ,
                          SysRow ,
                          [Order] ,
                          UpdateTag
                        )
                VALUES  ( '', -- Name - varchar(100)
                          @tag, -- Remark - varchar(100)
                          0 , -- SysRow - int
                          0 , -- Order - int
                          @UpdateTag  -- UpdateTag - int
                        )
              
               SELECT @groupid = {2} FROM {0} WHERE Remark = @tag
               
               UPDATE {0} SET Name = '订货会新增{1}组'+CAST({2} AS VARCHAR) WHERE {2} = @groupid
                   
               INSERT INTO {3}
                       ( {2}, {4}, Rec, [Order] )
               Select @groupid groupid,i.getid as skuid,0 AS Rec,(ROW_NUMBER() OVER(ORDER BY i.getid DESC))+100 as [order]
               from dbo.FN_GetIdStrListTable(@skuids) i 
			   
			   SELECT @groupid as groupid
                    ";
                grsql = string.Format(grsql,
                    SkuType == "1" ? "colorgroup" : "sizegroup",
                    SkuType == "1" ? "颜色" : "尺码",
                    SkuType == "1" ? "colorgroupid" : "sizegroupid",
                    SkuType == "1" ? "ColorGroupRelation" : "SizeGroupRelation",
                    SkuType == "1" ? "colorid" : "sizeid",
                    SkuIds);
                db.AddParameter("@skuids", SkuIds);
                var gr = db.SelectFirstRow(grsql);
                // "0" is returned if the batch's row lacks a groupid.
                groupid = gr.GetValue<string>("groupid", "0");
            }
            return groupid;
        }

        /// <summary>
        /// 获取级码信息
        /// </summary>
        private IHashObject Sku_GetOrCreate(DbHelper db, IHashObject Params, IHashObject objSku, string SkuType)
        {
            // Finds a local colour (SkuType "1") or size (SkuType "2") matching the remote one, or
            // creates it through FZInsertColorSize_mop when godinserttype allows. It returns a row
            // with sku{n}id, sku{n}code and sku{n}name.
            var sql = "";
            var godlinetype = Params.GetValue<int>("godlinetype", 1);
            var godinserttype = Params.GetValue<int>("godinserttype", 1);
            var cs = SkuType == "1" ? "颜色" : "尺码";
            // The input keys depend on SkuType. For example, type "2" reads sku2code, sku2name and
            // sku2id.
            var code = objSku.GetValue<string>("sku"+SkuType+"code");
            var name = objSku.GetValue<string>("sku" + SkuType + "name");
            var id = objSku.GetValue<string>("sku" + SkuType + "id");
            // The local code is the barcode column. godlinetype picks barcode, name or both, as in
            // Goods_GetOrCreate.
            sql = "Select {1} as sku{0}id, barcode as sku{0}code, name as sku{0}name From {2} Where 1=1";
            sql = string.Format(sql, SkuType, SkuType == "1" ? "colorid" : "sizeid", SkuType == "1" ? "color" : "size");
            if (godlinetype != 2)
            {
                sql += " And barcode=@SkuCode";
                db.AddParameter("@SkuCode", code);
            }
            if (godlinetype != 1)
            {
                sql += " And name=@SkuName";
                db.AddParameter("@SkuName", name);
            }
            var grd = db.SelectFirstRow(sql);
            if (grd == null)
            {
                if (godinserttype == 1) throw new Exception(string.Format("订货会系统中({0}):{1}[{2}]未能在本系统查找到对应项", cs, name, code));
                    
                // The procedure is given "C" or "S", the name, the code, a remark, "A" and 0.
                // Negative return values -1 to -5 are turned into specific messages.
                var r = db.ExecuteReturnValueProcedure("FZInsertColorSize_mop", new object[] {
                    SkuType == "1" ? "C" : "S" , name , code , string.Format("订货会生成{0}", SkuType == "1" ? "颜色" : "尺码"), "A" , 0
                });
                if (r < 0)
                {
                    switch (r)
                    {
                        case -1:
                            throw new Exception("执行失败");
                        case -2:
                            throw new Exception(string.Format("存在相同的{0}名称", SkuType == "1" ? "颜色" : "尺码"));
                        case -3:
                            throw new Exception(string.Format("存在相同的{0}条码", SkuType == "1" ? "颜色" : "尺码"));
                        case -4:
                            throw new Exception(string.Format("存在相同的{0}条码,且已被使用", SkuType == "1" ? "颜色" : "尺码"));
                        case -5:
                            throw new Exception(string.Format("有相同的名称(条码)存在于一个商品或{0}组中，不能保存！", SkuType == "1" ? "颜色" : "尺码"));
                    }
                }
                // Clears the cached colour or size base info so that later reads include the new
                // entry.
                XWProfileCache.Current.InvalidateBaseInfoCache(SkuType == "1" ? "pctype" : "pstype");
                // The new entry is re-read by both barcode and name, regardless of godlinetype.
                sql = "Select {1} as sku{0}id, barcode as sku{0}code, name as sku{0}name From {2} Where 1=1 And barcode=@SkuCode And name=@SkuName";
                sql = string.Format(sql, SkuType, SkuType == "1" ? "colorid" : "sizeid", SkuType == "1" ? "color" : "size");
                db.AddParameter("@SkuCode", code);
                db.AddParameter("@SkuName", name);
                grd = db.SelectFirstRow(sql);
            }
            return grd;
        }

        #endregion
    }
}
