/*
 * Serves the goods-bill page. Initialize reads the page parameters, works out the bill type, gets
 * a type-specific IGoodsBillService through VchServiceUtils, and puts either a new bill or a
 * loaded bill into Context along with display settings. Most web methods take the bill type from
 * the client's vchtype, set up the service again, copy the client's pageparams onto it when
 * needed, and then delegate to it. Other methods query the database directly through a DbHelper
 * from AppUtils for stock, unique codes, print counts and default stock. SaveBill first checks
 * that the branches involved have been opened and that an existing bill can still be changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web;
using Galbenia.Web.Script;
using System.Security.Cryptography;

namespace CarpaServer.vch
{
    /// <summary>
    /// 单据服务的基类
    /// </summary>
    public class GoodsBillService : PageService
    {
        /// <summary>
        /// Holds the service for the current bill type. Initialize sets it, and each delegating web
        /// method assigns it again before use, so no call depends on the value a previous call left
        /// behind.
        /// </summary>
        public IGoodsBillService _BillService;

        public override void Initialize()
        {
            // Parameters are read before base.Initialize runs. A missing or null entry becomes "",
            // except VchOpenType and PassAll, which default to "0".
            string paramModuleId = PageParams.ContainsKey("ModuleId") && PageParams["ModuleId"] != null ? PageParams["ModuleId"].ToString() : "";
            string paramVchType = PageParams.ContainsKey("VchType") && PageParams["VchType"] != null ? PageParams["VchType"].ToString() : "";
            string paramVchCode = PageParams.ContainsKey("VchCode") && PageParams["VchCode"] != null ? PageParams["VchCode"].ToString() : "";
            string paramVchOpenType = PageParams.ContainsKey("VchOpenType") && PageParams["VchOpenType"] != null ? PageParams["VchOpenType"].ToString() : "0";
            string paramPassAll = PageParams.ContainsKey("PassAll") && PageParams["PassAll"] != null ? PageParams["PassAll"].ToString() : "0";

            base.Initialize();

            Context["SessionId"] = this.HttpContext.Session.SessionID;
            Context["Url_Authority"] = this.HttpContext.Request.Url.Authority;//URL

            Context["VchOpenType"] = paramVchOpenType;
            Context["PassAll"] = paramPassAll;
            // IsShowPageButton defaults to true when absent. It sits outside the try below, so a
            // value other than true or false makes Initialize throw.
            Context["IsShowPageButton"] = PageParams.ContainsKey("IsShowPageButton") && PageParams["IsShowPageButton"] != null ? Convert.ToBoolean(PageParams["IsShowPageButton"].ToString()) : true;
            // The row limit comes from the user config value sysdata/billrow, with "10" used when
            // it is not set.
            Context["BillMaxRow"] = Convert.ToInt32(AppUtils.CheckUserConfig("sysdata", "billrow", "10"));
            // Default rows equal the smaller of BillMaxRow and 15. For example, a BillMaxRow of 10
            // gives 10, and 20 gives 15.
            Context["BillDefaultRow"] =Convert.ToInt32(Context["BillMaxRow"]) < 15 ? Context["BillMaxRow"] : 15; //默认显示行数
            // Bill starts as null, so it stays null on the page if resolving or loading below
            // throws.
            Context["Bill"] = null;
            // The normalised VchOpenType is written back, so a missing value becomes "0" in
            // PageParams for later use.
            PageParams["VchOpenType"] = paramVchOpenType;
            AppUtils.GetDigits(Context);

            // The import option is hidden for bill types 230, 224, 232 and 57.
            Context["importVisible"] = !(paramVchType == "230" || paramVchType == "224" || paramVchType == "232" || paramVchType == "57");
            // This uses the VchType parameter as passed in. When only ModuleId is given, it
            // receives "" because the type is derived from the module afterwards.
            Context["GridID"] = this.CreateGridConfigID(paramVchType);
            try
            {
                // Either ModuleId or VchType must be present. When only ModuleId is given, the
                // bill type is looked up from it.
                if (paramModuleId == "" && paramVchType == "")
                    throw new Exception("打开单据不能确定单据类型！");
                else if (paramVchType == "")
                    paramVchType = new VchServiceUtils_ServiceMethod().GetVchTypeFromModuleId(paramModuleId).ToString();

                // The order matters: the service is resolved first, then given the page
                // parameters, and only then initialised.
                _BillService = this.GetBillServerice(paramVchType);
                _BillService.PageParams = this.PageParams;
                _BillService.InitializeBill(); //Bill初始化设置
                
                // An empty VchCode or "0" opens a new bill. NewBranchPHApplyBill takes the freshly
                // created bill and returns the object that is stored.
                if (paramVchCode == "" || paramVchCode == "0")
                {
                    IHashObject Bill = _BillService.NewBill();
                    Bill= _BillService.NewBranchPHApplyBill(Bill);
                    Context["Bill"] = Bill;

                }
                else
                {
                    // A non-numeric VchCode makes Convert.ToInt32 throw, and the catch below
                    // handles it like any other load failure.
                    Context["Bill"] = _BillService.LoadBill(Convert.ToInt32(paramVchCode), 0 );
                }
            }
            catch (Exception ex)
            {
                // Any failure while resolving or loading is shown to the page as IsNoOpen=1 with
                // the exception message, instead of being thrown.
                Context["IsNoOpen"] = 1;
                Context["IsNoOpenMessage"] = ex.Message;
            }

        }

        /// <summary>
        /// Resolves the service for a bill type by passing this page to
        /// VchServiceUtils.GetGoodsBillServerice.
        /// </summary>
        public IGoodsBillService GetBillServerice(string VchType)
        {
            return VchServiceUtils.GetGoodsBillServerice(this, VchType);
        }

        #region 业务实现代码

        /// <summary>
        /// 获得某商品的唯一码集合
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IList LoadPtypeUnique(int vchCode)
        {
            // Uses the user's connection string with field names lowered, so the list's keys come
            // back in lower case.
            return VchServiceUtils_BaseInfo.GetPtypeUnique(new DbHelper(AppUtils.UserInfo.ConnectionString) { FieldNameToLower = true }, vchCode);
        }

        /// <summary>
        /// 选择单据处理
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public virtual IHashObject LoadSelectBill(IHashObject Params)
        {
            // The bill type and page parameters both come from Params, so this works without state
            // from Initialize.
            _BillService = GetBillServerice(Params["vchtype"].ToString());
            _BillService.PageParams = Params.GetValue<IHashObject>("pageparams");

            return _BillService.LoadSelectBill(Params);
        }


        #region 加载单据
        [WebMethod]
        [NeedSyncProxy]
        public virtual IHashObject LoadBillFromBtn(IHashObject Params)
        {
            _BillService = GetBillServerice(Params["vchtype"].ToString());
            _BillService.PageParams = Params.GetValue<IHashObject>("pageparams");

            return _BillService.LoadBillFromBtn(Params);
        }
        #endregion

        /// <summary>
        /// 加载供应商信息
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject QueryBtypeInfo(string typeid, string vchtype)
        {
            // Unlike the methods above, this one does not copy page parameters onto the service
            // before the query.
            _BillService = GetBillServerice(vchtype);
            IHashObject btypeInfo = _BillService.QueryBtypeInfo(typeid);
            return btypeInfo;
        }
        /// <summary>
        /// 根据经营机构查询结欠款账户
        /// </summary>
        /// <param name="branchid"></param>
        /// <param name="vchtype"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject QueryBCtypeInfo(string branchid, string vchtype)
        {
            _BillService = GetBillServerice(vchtype);
            IHashObject btypeInfo = _BillService.QueryBCtypeInfo(branchid);
            return btypeInfo;
        }
        /// <summary>
        /// 加载会员信息
        /// </summary>
        /// <param name="vipcardid"></param>
        /// <param name="vchtype"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject QueryVipInfo(string vipcardid,string vchcode, string vchtype)
        {
            _BillService = GetBillServerice(vchtype);
            IHashObject btypeInfo = _BillService.QueryVipInfo(vipcardid, vchcode);
            return btypeInfo;
        }
        /// <summary>
        /// 获取会员充值余额总和
        /// </summary>
        /// <param name="vipcardid"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public decimal QueryVipBalanceTotal(string vipcardid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper() )
            {
                db.AddParameter("@cardid", vipcardid);
                // Returns 0 when no card row matches; otherwise it returns savemoney, or 0 when
                // that value is absent.
                IHashObject ho = db.SelectFirstRow("select savemoney from vipcards where cardid=@cardid");
                return ho == null ? 0 : ho.GetValue<decimal>("savemoney", 0);
            }

        }

        /// <summary>
        /// 单据保存处理
        /// </summary>
        /// <param name="Bill"></param>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public IHashObject SaveBill(IHashObject Bill)
        {
            // The service and its page parameters are taken from the bill itself before any checks
            // run.
            _BillService = GetBillServerice(Bill["vchtype"].ToString());
            _BillService.PageParams = Bill.GetValue<IHashObject>("pageparams");

            // The branch-opening and draft checks run only when savetag is "1". Other saves go
            // straight to the number cleanup and the service.
            if (Bill.GetValue<string>("savetag") == "1")
            {
                //机构是否开帐   2012.3.15
                string bctypeid = Bill.GetValue<string>("bctypeid", "");
                string bctypeid2 = Bill.GetValue<string>("bctypeid2", "");
                string branchname = Bill.GetValue<string>("bcfullname");
                string branchname2 = Bill.GetValue<string>("bcfullname2");

                // The second branch is checked whenever it is set. The message names branchname2
                // only when AppUtils.Left(bctypeid2, 5) is 00004; any other ID gets the second
                // message.
                if (bctypeid2 != "")
                {
                    AppUtils.CheckError(!AppUtils.GetBranchIniOver(bctypeid2), AppUtils.Left(bctypeid2, 5) == "00004" ? "【" + branchname2 + "】还未开账" : "总部还未开账");
                }



                // For bill types 222 and 234, the first branch is checked only when
                // AppUtils.GetBranchCheckAndAccept returns false for it. For all other types it is
                // checked whenever it is set.
                if (Bill.GetValue<string>("vchtype") == "222"|| Bill.GetValue<string>("vchtype") == "234")
                {
                    if (bctypeid != "" )
                    {
                        if (!AppUtils.GetBranchCheckAndAccept(bctypeid))
                        {

                            AppUtils.CheckError(!AppUtils.GetBranchIniOver(bctypeid), AppUtils.Left(bctypeid, 5) == "00004" ? "机构【" + branchname + "】还未开账" : "总部还未开账");
                        }
                    }
                }
                else
                {
                    if (bctypeid != "")
                    {
                        AppUtils.CheckError(!AppUtils.GetBranchIniOver(bctypeid), AppUtils.Left(bctypeid, 5) == "00004" ? "机构【" + branchname + "】还未开账" : "总部还未开账");
                    }
                }



                // For a bill that already has a vchcode, its dlyndx row must still exist, and it
                // must not be the row with draft=2. Otherwise CheckError is called with the
                // matching message.
                if (Bill.GetValue<int>("vchcode", 0) != 0)
                {
                    using (DbHelper db = AppUtils.CreateDbHelper() )
                    {
                        int draftexists = db.ExecuteIntSQL(string.Format("select vchcode from dlyndx where Vchcode = '{0}'", Bill.GetValue<int>("vchcode")));
                        AppUtils.CheckError(draftexists == 0, "数据库操作失败！单据已过账或被他人删除");
                        int isallow = db.ExecuteIntSQL(string.Format("select vchcode from dlyndx where draft=2 and Vchcode = '{0}'", Bill.GetValue<int>("vchcode")));
                        AppUtils.CheckError(isallow != 0, "单据已经过帐，无法继续处理");
                    }   
                } 
            }

            // Removes line breaks and spaces from the bill number on every save. For example, " AB
            // 12\r\n" becomes "AB12".
            Bill["number"] = Bill["number"].ToString().Replace("\n", "").Replace("\r", "").Replace(" ", "");
            return _BillService.SaveBill(Bill);
           
        }

        [NeedSyncProxy]
        [WebMethod]
        public void BillAuditing(IHashObject Bill, bool ifConfirm, int billIndexType, int vchcode, int oldvchcode, int tag)
        {
            // Audit settings are passed through unchanged after the service is resolved from the
            // bill's type.
            _BillService = GetBillServerice(Bill.GetValue<string>("vchtype"));
            _BillService.PageParams = Bill.GetValue<IHashObject>("pageparams");
            _BillService.IfBillAuditing(ifConfirm, billIndexType, vchcode, oldvchcode, tag);
        }



        /// <summary>
        /// 加载往来单位信息中往来余额总额、应收应付款额度、可用授信额度等信息
        /// </summary>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public IHashObject QueryBtypeYSYFTotal(HashObject Params)
        {
            DbHelper db = AppUtils.CreateDbHelper();
            // Field names are lowered before the query, so GetBtypeYSYF sees lower-case keys.
            db.FieldNameToLower = true;
            return VchServiceUtils_BaseInfo.GetBtypeYSYF(db, Params);
        }

        /// <summary>
        /// 加载商品信息（网格调用）
        /// </summary>
        /// <param name="Params">自定义的参数</param>
        /// <returns>商品信息ListTable列表</returns>
        [NeedSyncProxy]
        [WebMethod]
        public IList QueryGridBaseInfo(HashObject Params)
        {
            _BillService = GetBillServerice(Params["vchtype"].ToString());
            _BillService.PageParams = Params.GetValue<IHashObject>("pageparams");
            return _BillService.QueryGridBaseInfo(Params); 
        }

        /// <summary>
        /// 加载商品编码框中的信息
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public IList QueryGridBaseInfo_EntryCode(HashObject Params)
        {
            // Page parameters are not copied here, unlike in QueryGridBaseInfo.
            _BillService = GetBillServerice(Params["vchtype"].ToString());
            return _BillService.QueryGridBaseInfo_EntryCode(Params);
        }

        /// <summary>
        /// 加载导入商品信息 3.21新增 
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IList QueryGridBaseInfo_Import(HashObject Params)
        {
            _BillService = GetBillServerice(Params["vchtype"].ToString());
            return _BillService.QueryGridBaseInfo_Import(Params);
        }

        /// <summary>
        /// 获取商品单价  批量
        /// </summary>
        /// <param name="Params"></param>
        /// <param name="dbUnit"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject QueryGridBaseInfo_GetPrice(HashObject Params, bool dbUnit)
        {
            _BillService = GetBillServerice(Params["vchtype"].ToString());
            _BillService.PageParams = Params.GetValue<IHashObject>("pageparams");
            // Adds billcall=1 to the caller's Params before pricing, so the service can tell this
            // call apart from others.
            Params.Add("billcall", 1);//特殊调用
            return _BillService.QueryGridBaseInfo_GetPrice(Params, dbUnit); 
        }
        /// <summary>
        /// 获得商品库存  扫描备货
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public IHashObjectList QueryGridBaseInfo_GetStockQty_KP(HashObject Params)
        {
            // The helper is disposed after GetStockQty_KP returns its list.
            using (DbHelper db = AppUtils.CreateDbHelper() )
            {
                return VchServiceUtils_BaseInfo.GetStockQty_KP(db, Params);
            }
        }
        /// <summary>
        /// 按颜色尺码获得库存 
        /// </summary>
        /// <param name="Params"></param>
        /// <param name="ptypelist"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject QueryGridBaseInfo_GetStockQty_KP_Batch(HashObject Params, IList ptypelist)
        {
            using (DbHelper db = AppUtils.CreateDbHelper() )
            { return VchServiceUtils_BaseInfo.GetStockQty_KP_Batch(db, Params, ptypelist); }
            
        }

        /// <summary>
        /// 根据往来供应商获取经营范围覆盖往来单位的 
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject QueryBaseInfo_GetDtypeFromEtype(HashObject Params)        
        {
            using (DbHelper db = AppUtils.CreateDbHelper() )
            {
                return VchServiceUtils_BaseInfo.GetDtypeFromEtype(db, Params);
            }
        }
        /// <summary>
        /// 获取条码打印内容；
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetBillPrintBarcode(HashObject Params)
        {
            using ( DbHelper db = AppUtils.CreateDbHelper() )
            {
                return VchServiceUtils_BaseInfo.GetBillPrintBarcode(db, Params);
            } 
        }

        /// <summary>
        /// 获取商品的唯一码设置
        /// </summary>
        /// <param name="ptypeid">商品编号</param>
        /// <returns>-1：未以流水码结尾；0：长度设置有问题；否则：流水号的长度</returns>
        [WebMethod]
        [NeedSyncProxy]
        public int GetPtypeuniqueset(string ptypeid)
        {
            int length = 0;
            using (DbHelper db = AppUtils.CreateDbHelper() )
            {
                // Reads the last two items of the product's barcode format, taking the highest
                // OrdId first, so hos[0] is the final item and hos[1] the one before it.
                string sqlstr = "SELECT TOP 2 * FROM dbo.BarCodeItem WHERE PlanId=(SELECT FormatID FROM dbo.Ptype WHERE TypeID=@ptypeid) ORDER BY OrdId DESC";
                db.AddParameter("@ptypeid", ptypeid);
                IHashObjectList hos = db.Select(sqlstr);
                // Returns -1 when the format has no items or does not end with 流水码. Past this
                // line, hos[0] is always 流水码.
                if (hos.Count == 0 || hos[0]["itemname"].ToString() != "流水码") return -1;
                // When a 分隔符 comes right before the final item, maxlen must be positive to be
                // returned; otherwise the result is 0. For example, maxlen 6 gives 6, and maxlen 0
                // gives 0.
                if (hos.Count > 1 && hos[1]["itemname"].ToString() == "分隔符" && hos[0]["itemname"].ToString() == "流水码")
                {
                    IHashObject ho = hos[0];
                    if (Convert.ToInt32(ho["maxlen"]) > 0)
                        length = Convert.ToInt32(ho["maxlen"]);
                    else
                        return 0;
                }
                else if ((hos.Count == 1 || hos[1]["itemname"].ToString() != "分隔符") && hos[0]["itemname"].ToString() =="流水码")
                {
                    IHashObject ho = hos[0];
                    length = Convert.ToInt32(ho["maxlen"]);
                }
            }
            return length;
        }

        /// <summary>
        /// 获取单据编号
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetVchNumber(HashObject Params)
        {
            // The result starts with returndata 0 and an empty returnmessage. These change only
            // when getting the number throws.
            string[] names=new string[]{"returndata","returnmessage"};
            IHashObject gotOut=new HashObject(names, new object[]{0,""});
            string number = "";
            try
            {
                number=VchServiceUtils_BaseInfo.GetVchNumber(Params, this);
            }
            catch 
            {
                // Any exception becomes returndata -1 with a fixed message. number stays "" in
                // that case.
                gotOut["returndata"] = -1;
                gotOut["returnmessage"] = "取单据编号错误！";
            }
            // The number key is added on both success and failure.
            gotOut["number"] = number;
            return gotOut;
        }

        /// <summary>
        /// 检查单据类型是否启用了唯一码管理
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public bool CheckIsUniqueSetting(string vchType)
        {
            bool res = false;
            res = VchServiceUtils.CheckIsUniqueSetting(vchType);
            return res;
        }

        /// <summary>
        /// 检查单据唯一码是否已经出库
        /// </summary>
        /// <param name="vchType">单据类型ID</param>
        /// <param name="uniqueCode">唯一码编号</param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public bool CheckUniqueHasOut(string vchcode,string vchType, string branchid, string branchid2,string btypeid, string ptypeid, int colorid, int sizeid, string uniqueCode, out string message)
        {
            return VchServiceUtils.CheckUniqueHasOut(vchcode, vchType, branchid, branchid2, btypeid, ptypeid, colorid, sizeid, uniqueCode, out message);
        }

        /// <summary>
        /// 检查单据是否包含唯一码
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public bool CheckBillHasUnique(string vchcode, string uniqueCode)
        {
            using (DbHelper dbh = AppUtils.CreateDbHelper() )
            {
                // The query always yields a single 1 or 0, so the cast and comparison turn it into
                // a bool.
                string sql = "if exists(select 1 from ptypeuniquecode where vchcode=@vchcode and uniquecode=@uniquecode) select 1 else select 0";
                dbh.AddParameter("@vchcode", vchcode);
                dbh.AddParameter("@uniquecode", uniqueCode);
                object res = dbh.ExecuteScalerSQL(sql);
                return (int)res==1;
            }
        }

        /// <summary>
        /// 获取打印时校验是否重打的信息
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetPrintSequenceNo()
        {
            HashObject printno = new HashObject();
            string sqlstr = "SELECT * FROM [PrintSequenceNo]";
            using (DbHelper dbh = AppUtils.CreateDbHelper() )
            {
                using (DataTable dt = dbh.ExecuteSQL(sqlstr))
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Keys come from the first column and values from the second, both as
                        // strings. When a key repeats, the first row's value is kept.
                        if (!printno.ContainsKey(dt.Rows[i][0].ToString()))
                        {
                            printno.Add(dt.Rows[i][0].ToString(), dt.Rows[i][1].ToString());
                        }
                    }
                }
            }
            return printno;
        }

        /// <summary>
        /// 增加打印序号到数据表中
        /// </summary>
        /// <param name="ho"></param>
        /// <returns></returns>
        [WebMethod]
        public bool AddPrintNo(HashObject ho)
        {
            using (DbHelper dbh = AppUtils.CreateDbHelper() )
            {
                try
                {
                    // All keys are written in one transaction, with one stored-procedure call per
                    // key, using the key as fullbarcode and its value as printqty.
                    dbh.BeginTransaction();
                    foreach (string key in ho.Keys)
                    {
                        dbh.AddParameter("@fullbarcode", key);
                        dbh.AddParameter("@printqty", ho[key]);
                        dbh.ExecuteNonQueryProcedure("FZ_AddOrUpdatePrintSequenceNo");
                    }
                    dbh.CommitTransaction();
                }
                catch (Exception)
                {
                    // Any failure rolls back every entry in this call and reports false instead of
                    // throwing.
                    dbh.RollbackTransaction();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 加载做业类别
        /// </summary>
        /// <param name="vchtype">单据类型</param>
        /// <returns>做业类别ho</returns>
        [WebMethod]
        [NeedSyncProxy]
        public IList GetOperationInfos(int vchtype, string branchid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return (IList)VchServiceUtils_Config.GetOperationInfos(vchtype, branchid);
            }
        }
        /// <summary>
        /// 获得包明细列表
        /// </summary>
        /// <param name="packid"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IList GetPackDetailByPackID(string packid)
        {
            using (DbHelper dbh = AppUtils.CreateDbHelper() )
            {
                return (IList)VchServiceUtils_BaseInfo.GetPackDetailByPackID(dbh, packid);
            }
        }

        /// <summary>
        /// 是否启用红冲单
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public bool GetBackFlag()
        {
            // BackFlag defaults to "1", so the result is true when the setting is not configured.
            string backflag = AppUtils.CheckUserConfig("sysdata", "BackFlag", "1");
            return backflag == "1";
        }

        /// <summary>
        /// 生成一个固定的配置ID
        /// </summary>
        /// <param name="vchtype"></param>
        /// <returns></returns>
        public int CreateGridConfigID(string vchtype)
        {
            // Builds the ID as text: the bill type, then the database's dbid, then the user's
            // employee rec, which is parsed as an int at the end. For example, "11" + "7" + "3"
            // gives 1173.
            string configid = vchtype;
            using (DbHelper dbh = AppUtils.CreateDbHelper() )
            {
                try
                {
                    // The database is looked up by the user's database name, with the listed
                    // system and sample databases excluded. When no row matches, the result is -1.
                    string sqlstr = @"SELECT * FROM master.dbo.sysdatabases where  name not in ('master','tempdb','model','msdb','pubs','Northwind') and [name] = @dbname";
                    dbh.AddParameter("@dbname", AppUtils.UserInfo.Database);
                    IHashObject ho = dbh.SelectFirstRow(sqlstr);
                    if (ho == null) return -1;
                    configid += ho.GetValue<string>("dbid");

                    sqlstr = @"select * from employee where typeid=@typeid";
                    dbh.AddParameter("@typeid", AppUtils.UserInfo.UserID);
                    ho = dbh.SelectFirstRow(sqlstr);
                    if (ho == null) return -1;
                    configid += ho.GetValue<string>("rec");
                }
                catch
                {
                    // Any query error also gives -1. The int.Parse below is outside this try, so a
                    // failed parse is not turned into -1.
                    return -1;
                }
            }
            return int.Parse(configid);
        }

        /// <summary>
        /// 打印单据前判断是否可以继续打印
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public string CheckPrintNum(IHashObject Bill)
        {
            // Returns "noBill" when the bill has no DlyNdx row and "nodraft" when its Draft value
            // is not 2. Otherwise it compares the bill's PrintNum with the limit for its bill type
            // and the user's branch.
            string vchcode = Bill["vchcode"].ToString();
            string vchtype;
            string sqlstr = "SELECT Draft FROM DlyNdx WHERE Vchcode=@vchcode";
            string sqlstr1 = "SELECT PrintNum,VchType FROM DlyNdx WHERE Vchcode=@vchcode";
            string sqlstr2 = @"SELECT MaxPrintNum FROM BillPrintControl WHERE Vchtype=@vchtype AND BranchID=@branchid AND Control=1";

            IHashObject hash,hash1,hash2;
            int maxprint = 0;
            int printnum = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@vchcode", vchcode);
                hash = db.SelectFirstRow(sqlstr);
                if (hash == null)
                    return "noBill";
                if (hash.GetValue<int>("draft") == 2)
                {
                    db.AddParameter("@vchcode", vchcode);
                    hash1 = db.SelectFirstRow(sqlstr1);
                    if (hash1 == null)
                        return "yesPrint";
                    else
                    {
                        vchtype = hash1.GetValue<string>("vchtype");
                        printnum = hash1.GetValue<int>("printnum");
                    }
                    db.AddParameter("@vchtype", vchtype);
                    db.AddParameter("@branchid", AppUtils.UserInfo.BranchID);
                    // Only BillPrintControl rows with Control=1 set a limit. When there is no such
                    // row, printing is allowed.
                    hash2 = db.SelectFirstRow(sqlstr2);
                    if (hash2 == null)
                        return "yesPrint";
                    else
                        maxprint = hash2.GetValue<int>("maxprintnum");

                    // A limit of 0 never blocks. For example, with a limit of 3, a bill already
                    // printed 3 times gets "noPrint", and one printed 2 times gets "yesPrint".
                    if (printnum>=maxprint&&maxprint!=0)
                        return "noPrint";
                    else
                        return "yesPrint";
                }
                else
                    return "nodraft";
            }
           
        }

        /// <summary>
        /// 单据打印完后，修改单据打印次数
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public string UpdatePrintNum(IHashObject Bill)
        {
            string vchcode = Bill["VchCode"].ToString();
            // The print count grows by printtime from the bill, not by one.
            string updatesql = "Update DlyNdx SET PrintNum=PrintNum+@printtime WHERE Vchcode=@vchcode";
            int printtime = Bill.GetValue<int>("printtime");
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    db.AddParameter("@printtime", printtime);
                    db.AddParameter("@vchcode", vchcode);
                    // The new PrintNum is read back only when exactly one row was updated;
                    // otherwise the result is "failed".
                    if (db.ExecuteNonQuerySQL(updatesql) == 1)
                    {
                        db.AddParameter("@vchcode", vchcode);
                        object o = db.ExecuteScalerSQL("select PrintNum from DlyNdx where Vchcode=@vchcode");
                        return o.ToString();
                    }
                    else
                        return "failed";
                }
                catch (Exception ex)
                {
                    // Errors are raised again as a plain Exception that keeps only the original
                    // message.
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// 从基础数据刷新价格详细信息
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject RefreshPrice(IHashObject Param)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return VchServiceUtils_BaseInfo.RefreshPrice(db, Param);
            }
        }


        [WebMethod]
        public IHashObject GetPtype(string ptypeid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@typeid", ptypeid);
                IHashObject ht = db.SelectSingleRow("select * from ptype where typeid=@typeid");
                // Returns the product row, or null when no row matches the ID.
                if (ht == null) return null;
                else
                    return ht;
            }
        }

        /// <summary>
        /// 获得当前机构的缺省发货方
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public IHashObject ReturnDefaultKtype(string branchID, bool isLimit)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Picks the branch's default stock that is not deleted. The result is the first
                // matching row, or null.
                string sql = "SELECT TypeID,FullName FROM dbo.Stock  ";
                sql += "WHERE BranchID=@branchid AND Deleted='0' AND IsDefault='1' ";
                db.AddParameter("@branchid", branchID);
                // With isLimit set, any user except 00000 is limited to stocks returned by
                // FN_GetStockListOfBranch for that user.
                if (isLimit && AppUtils.UserInfo.UserID != "00000")
                {
                    sql += " AND EXISTS(SELECT 1 FROM dbo.FN_GetStockListOfBranch(@userid,'','') WHERE TypeID = KtypeId)  ";
                    db.AddParameter("@userid", AppUtils.UserInfo.UserID);
                }
                IHashObject ht = db.SelectFirstRow(sql);
                return ht;
            }
        }
        
        /// <summary>
        /// 调用存储过程得到单据头信息
        /// </summary>
        /// <param name="vchcode"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObjectList GetBillInfoEx(int vchcode,bool isOrder)
        {
            return VchServiceUtils.GetBillInfoEx(vchcode, isOrder);
        }

        /// <summary>
        /// 判断单据是否是电子委托单生成并且没有修改过
        /// </summary>
        /// <returns>false：是没有修改过的 	true：是修改过的</returns>
        [WebMethod]
        [NeedSyncProxy]
        public bool  BillIsFromZDT(int vchcode)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // When the sysdata setting DZTEdit is "1", every bill counts as unmodified and
                // false is returned without checking DZTVchcode.
                IHashObject ht = db.SelectFirstRow("SELECT 1 FROM sysdata WHERE SubName = 'DZTEdit' and subvalue='1'");
                if (ht != null)
                    return false;


                string sql = "SELECT COUNT(1) FROM dbo.DZTVchcode WHERE vchcode = "+vchcode;
                 object isDZT=db.ExecuteScalerSQL(sql);
                 // Converts the DZTVchcode row count for the bill to a bool, so any count above
                 // zero gives true.
                 return Convert.ToBoolean(isDZT);
                 
               
            }
        }
        
        /// <summary>
        /// 获得条码打印内容
        /// </summary>
        /// <param name="ptypeidlist"></param>
        /// <param name="coloridlist"></param>
        /// <param name="sizeidlist"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObjectList QueryBarCode(IList ptypeidlist, IList coloridlist, IList sizeidlist)
        {
            // Passes the three lists straight to VchServiceUtils_BaseInfo without opening a helper
            // here.
            return VchServiceUtils_BaseInfo.QueryGridBaseInfo_BarCode(ptypeidlist, coloridlist, sizeidlist);
        }
        #endregion
    }
}
