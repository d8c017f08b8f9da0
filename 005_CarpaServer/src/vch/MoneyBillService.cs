/*
 * Serves the money voucher page. Initialize reads the opening options from the page parameters and
 * works out the voucher type, taking it from ModuleId when VchType is absent. It then gets an
 * IMoneyBillService for that type and puts a new or loaded bill into Context; errors become
 * IsNoOpen flags instead of being thrown. Each web method creates a fresh bill service through
 * GetBillServerice, gives it the posted "pageparams", calls it and disposes it. The public
 * _BillService field is reassigned on every call and so holds the service created last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Web;
using System.Security.Cryptography;


namespace CarpaServer.vch
{
    public class MoneyBillService : Galbenia.Web.Ajax.PageService
    {
        public IMoneyBillService _BillService;

        public override void Initialize()
        {
            // Each option falls back to a default when its key is missing or null: empty for
            // ModuleId, VchType and VchCode, and "0" for VchOpenType and PassAll.
            string ModuleId = (PageParams.ContainsKey("ModuleId") && PageParams["ModuleId"] != null) ? PageParams["ModuleId"].ToString() : "";
            string VchType = (PageParams.ContainsKey("VchType") && PageParams["VchType"] != null) ? PageParams["VchType"].ToString() : "";
            string VchCode = (PageParams.ContainsKey("VchCode") && PageParams["VchCode"] != null) ? PageParams["VchCode"].ToString() : "";  
            string VchOpenType = (PageParams.ContainsKey("VchOpenType") && PageParams["VchOpenType"] != null) ? PageParams["VchOpenType"].ToString() : "0";  //单据打开类型（0 正常打开  ，1 复制打开；2 蓝字带红字 ；3 镜像分店）
            string PassAll = (PageParams.ContainsKey("PassAll") && PageParams["PassAll"] != null) ? PageParams["PassAll"].ToString() : "0";
            // The value is cast straight to bool, so it must be a boxed boolean; a string such as
            // "true" would throw an invalid cast.
            bool CreateByOrder = (PageParams.ContainsKey("CreateByOrder") && PageParams["CreateByOrder"] != null) ? (bool)PageParams["CreateByOrder"] : false;
            base.Initialize();

            Context["VchOpenType"] = VchOpenType;
            Context["PassAll"] = PassAll;
            // The button is shown by default; any other value is parsed with Convert.ToBoolean on
            // its string form.
            Context["IsShowPageButton"] = (PageParams.ContainsKey("IsShowPageButton") && PageParams["IsShowPageButton"] != null) ? Convert.ToBoolean(PageParams["IsShowPageButton"].ToString()) : true;


            // The maximum row count comes from the billrow user setting, with 10 as the default.
            Context["BillMaxRow"] = Convert.ToInt32(AppUtils.CheckUserConfig("sysdata", "billrow", "10"));
            // The default row count is the maximum, capped at 10: a maximum of 6 gives 6, and 25
            // gives 10.
            Context["BillDefaultRow"] = ((Convert.ToInt32(Context["BillMaxRow"])) < 10) ? Context["BillMaxRow"] : 10;

            Context["Bill"] = null;
            // Writes the resolved value back into PageParams, so the bill service sees "0" even
            // when the page did not send the option.
            PageParams["VchOpenType"] = VchOpenType;

            AppUtils.GetDigits(Context);//取单位的小数位
          
            try
            {
                // With neither ModuleId nor VchType, opening stops here and the message is shown
                // through IsNoOpen.
                if (ModuleId == "" && VchType == "") throw new Exception("打开单据不能确定单据类型！");
                if (VchType == "") VchType = new VchServiceUtils_ServiceMethod().GetVchTypeFromModuleId(ModuleId).ToString();
                _BillService = GetBillServerice(VchType);
                _BillService.PageParams = PageParams;

                _BillService.InitializeBill();

                Context["CreateByOrder"] = CreateByOrder;
                // An empty or "0" VchCode opens a new bill, using NewLoadBill when CreateByOrder
                // is set. Any other value is loaded as an integer code, so non-numeric text ends
                // up in the catch.
                if (VchCode == "" || VchCode == "0")
                    Context["Bill"] = (CreateByOrder) ? _BillService.NewLoadBill() : _BillService.NewBill();
                else
                    Context["Bill"] = _BillService.LoadBill(Convert.ToInt32(VchCode), 0);
            }
            catch (Exception err)
            {
                // Opening errors are not thrown; the page reads IsNoOpen and IsNoOpenMessage to
                // report them.
                Context["IsNoOpen"] = 1;
                Context["IsNoOpenMessage"] = err.Message;
            }

            // Disposes the service whether or not opening succeeded, as long as one was created.
            if (_BillService != null) _BillService.Dispose();
        }

        public IMoneyBillService GetBillServerice(string VchType)
        {
            // Every web method gets its per-type service through this one factory call.
            return VchServiceUtils.GetMoneyBillServerice(this, VchType);
        }

        [WebMethod, NeedSyncProxy]
        public virtual Galbenia.Web.Script.IHashObject LoadBillFromBtn(Galbenia.Web.Script.IHashObject Params)
        {
            _BillService = GetBillServerice(Params["vchtype"].ToString());
            _BillService.PageParams = Params.GetValue<Galbenia.Web.Script.IHashObject>("pageparams");
            Galbenia.Web.Script.IHashObject res = _BillService.LoadBillFromBtn(Params);
            _BillService.Dispose();
            return res;
        }

        //保存单据
        [WebMethod, NeedSyncProxy]
        public IHashObject SaveBill(IHashObject Bill)
        {
            // The voucher type and the page parameters both come from the posted bill itself.
            _BillService = GetBillServerice((Bill)["vchtype"].ToString());
            _BillService.PageParams = Bill.GetValue<IHashObject>("pageparams");

            //官网单据由普通储值变成线上支付储值，有重复过帐现象，在此处进行判断
            if (Bill.GetValue<string>("savetag") == "1")
            {
                var ctypeId = Bill.GetValue<string>("bctypeid", "");
                var ctypeId2 = Bill.GetValue<string>("bctypeid2", "");
                var ctypeName = Bill.GetValue<string>("bcfullname");
                var ctypeName2 = Bill.GetValue<string>("bcfullname2");
                // For each non-empty branch id, the negation of GetBranchIniOver is the error
                // condition. The message names the branch when the id starts with "00004" and
                // otherwise names head office.
                if (ctypeId != "")
                {
                    AppUtils.CheckError(!AppUtils.GetBranchIniOver(ctypeId),
                                        AppUtils.Left(ctypeId, 5) == "00004"
                                            ? "机构【" + ctypeName + "】还未开账"
                                            : "总部还未开账");
                }
                if (ctypeId2 != "")
                {
                    AppUtils.CheckError(!AppUtils.GetBranchIniOver(ctypeId2),
                                        AppUtils.Left(ctypeId2, 5) == "00004"
                                            ? "【" + ctypeName2 + "】还未开账"
                                            : "总部还未开账");
                }

                //重新判断单据状态  
                if (Bill.GetValue<int>("vchcode", 0) != 0)
                {
                    using (var dbhelper = AppUtils.CreateDbHelper())
                    {
                        // A result of 0 means the voucher no longer exists in dlyndx.
                        var front = dbhelper.ExecuteIntSQL(string.Format("select vchcode from dlyndx where Vchcode={0}", Bill.GetValue<int>("vchcode", 0)));
                        AppUtils.CheckError(front == 0, "数据库操作失败！单据已过账或被他人删除");

                        // A non-zero result means the voucher has draft=2. For example, voucher
                        // 120 with draft 2 passes the first check and fails this one.
                        var back = dbhelper.ExecuteIntSQL(string.Format("select vchcode from dlyndx where draft=2 and Vchcode={0}", Bill.GetValue<int>("vchcode", 0)));
                        AppUtils.CheckError(back != 0, "单据已经过帐，无法继续处理");
                    }
                }
            }

            IHashObject res = _BillService.SaveBill(Bill);
            _BillService.Dispose();

            return res;
        }

        // 单据审核与弃审
        [WebMethod, NeedSyncProxy]
        public void BillAuditing(IHashObject Bill, bool ifConfirm, int billIndexType, int vchcode)
        {
            _BillService = GetBillServerice(Bill.GetValue<string>("vchtype"));
            _BillService.PageParams = Bill.GetValue<IHashObject>("pageparams");
            _BillService.IfBillAuditing(ifConfirm, billIndexType, vchcode);
            _BillService.Dispose();
        }

        //签收(单据上的的客户的选择里调用C#函数)
        [WebMethod, NeedSyncProxy]
        public IHashObject QueryBtypeInfo(string typeid, string vchtype)
        {
            _BillService = GetBillServerice(vchtype);
            IHashObject hash = _BillService.QueryBtypeInfo(typeid);
            _BillService.Dispose();
            return hash;
        }

        //从收款单保存到ch_gatheringDly表中
        [WebMethod, NeedSyncProxy]
        public IHashObject SaveBillToGatheringDly(IHashObject Bill)
        {
            string[] keys = new string[] { "returndata", "returnmessage" };
            IHashObject result = new HashObject(keys, new object[] { 0, "" });

            MoneyBillService_4 _BillService4 = new MoneyBillService_4(this, Bill.GetValue<string>("vchtype"));
            // The transaction is opened on the service's own DbHelper before the save, so the
            // write can be rolled back as a unit.
            _BillService4._dbHelper.BeginTransaction();
            try
            {
                // A draft value of 2 is passed on as 2, and any other value as 1.
                _BillService4.SaveBillToGatheringDly(Bill, Bill.GetValue<int>("draft") == 2 ? 2 : 1);
            }
            catch (System.Exception err)
            {
                // On failure the transaction is rolled back, and returndata -1 with the error text
                // is returned instead of throwing.
                _BillService4._dbHelper.RollbackTransaction();
                result["returndata"] = -1;
                result["returnmessage"] = string.Format("更新单据分配金额失败，原因是：{0}！", err.Message);
                return result;
            }
            // On success the result keeps returndata 0 and an empty message.
            _BillService4._dbHelper.CommitTransaction();
            _BillService4.Dispose();
            return result;
        }

        //取商户的应收应付信息
        [WebMethod, NeedSyncProxy]
        public IHashObject QueryBtypeYSYFTotal(HashObject Params)
        {
            using (var _dbhelper = AppUtils.CreateDbHelper())
            {
                _dbhelper.FieldNameToLower = true;
                // The connection lives only for this lookup and is disposed when the using block
                // ends.
                return VchServiceUtils_BaseInfo.GetBtypeYSYF(_dbhelper, Params);
            }
        }

        //查询网格的基本资料
        [WebMethod, NeedSyncProxy]
        public IList QueryGridBaseInfo(HashObject Params)
        {
            _BillService = GetBillServerice(Params["vchtype"].ToString());
            _BillService.PageParams = Params.GetValue<IHashObject>("pageparams");
            IList list = _BillService.QueryGridBaseInfo(Params);
            _BillService.Dispose();
            return list;
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject QueryBtypeBillBalance(HashObject Params)
        {
            // Voucher type "253" is handled by MoneyBillService_253. Any other type is handled
            // only when the factory returns a MoneyBillService_4.
            if (Params["vchtype"].ToString() == "253")//考勤确认单
            {
                _BillService = GetBillServerice(Params["vchtype"].ToString());
                _BillService.PageParams = Params.GetValue<IHashObject>("pageparams");
                var hash = (_BillService as MoneyBillService_253).QueryBtypeBillBalance(Params);
                _BillService.Dispose();
                return hash;
            }
            else
            {
                _BillService = GetBillServerice(Params["vchtype"].ToString());

                if (_BillService as MoneyBillService_4 != null)
                {
                    _BillService.PageParams = Params.GetValue<IHashObject>("pageparams");
                    var hash = (_BillService as MoneyBillService_4).QueryBtypeBillBalance(Params);
                    _BillService.Dispose();
                    return hash;
                }
            }
            // Any other voucher type returns null.
            return null;
        }
        //通过雇员带部门ID
        [WebMethod, NeedSyncProxy]
        public IHashObject QueryBaseInfo_GetDtypeFromEtype(HashObject Params)
        {
            using (var _dbhelper = AppUtils.CreateDbHelper())
            {
                return VchServiceUtils_BaseInfo.GetDtypeFromEtype(_dbhelper, Params);
            }
        }

        #region 自动生成编号(参数，处理步骤)

        /// <summary>
        /// 自动生成单号
        /// </summary>        
        /// <param name="Params"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetVchNumber(HashObject Params)
        {
            string[] keys = new string[] { "returndata", "returnmessage" };
            IHashObject result = new HashObject(keys, new object[] { 0, "" });
            string billNumber = "";
            try
            {
                // Any error while generating the number sets returndata -1 and a fixed message;
                // number is then an empty string.
                billNumber = VchServiceUtils_BaseInfo.GetVchNumber(Params, this);
            }
            catch
            {
                result["returndata"] = -1;
                result["returnmessage"] = string.Format("取单据编号错误！");
            }
            // "number" is always present in the result, even on failure.
            result["number"] = billNumber;
            return result;
        }

        //送货单明细信息
        [WebMethod]
        public IHashObjectList GetBillInfoEx(int vchcode, bool isOrder)
        {
            return VchServiceUtils.GetBillInfoEx(vchcode, isOrder);
        }

        /// <summary>
        /// 判断单据是否是判断来自早到通
        /// </summary>
        /// <param name="vchcode">单据Id</param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public bool BillIsFromZDT(int vchcode)
        {
            using (var db = AppUtils.CreateDbHelper())
            {
                // When sysdata has DZTEdit set to '1', the method returns false without checking
                // the voucher.
                var switchRs = db.SelectFirstRow("SELECT 1 FROM sysdata WHERE SubName = 'DZTEdit' and subvalue='1'");
                if (switchRs != null)
                    return false;
                var sql = "SELECT COUNT(1) FROM dbo.DZTVchcode WHERE vchcode = " + vchcode;
                // A count of 0 gives false, and any positive count gives true. For example, a
                // count of 2 returns true.
                var obj = db.ExecuteScalerSQL(sql);
                return Convert.ToBoolean(obj);
            }
        }
        #endregion
    }
}
