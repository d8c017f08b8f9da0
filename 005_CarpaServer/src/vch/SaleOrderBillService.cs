/*
 * Page service for sale order bills, built on GoodsBillService. Initialize runs the base setup,
 * then fills Context with the price-type switch and with column visibility and read-only flags
 * from OperatorBillAuthority for bill type 300. It also adds bill-operation permissions from
 * Limit. The web methods load an order bill through SaleOrderBillHelper, check whether a bill's
 * category may still change, and look up a base full name. One method stops or releases order
 * details via Gp_StopOrderBillDetails and turns its return code into a message.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using CarpaServer.Base;
using CarpaServer.Service;

//注意其中有关于GOODSBILL的都是共用的
namespace CarpaServer.Vch
{
    #region 单据服务
    /// <summary>
    /// 订货单
    /// </summary>
    [NeedLogin]
    public class SaleOrderBillService : GoodsBillService
    {

        public override void Initialize()
        {
            base.Initialize();

            // Context["UserConfig"] is read as a HashObject, so it has to be present once
            // base.Initialize returns.
            Context["IFSaleOrderSalePrice"] = BillControlUtils.GetGridConfigBool((HashObject)Context["UserConfig"], "IFSaleOrderSalePrice", "1", false);
            
            // PriceTypeListVisible comes from the UserConfig property, not from the Context value
            // computed on the line above.
            Context["PriceTypeListVisible"] = UserConfig.IFSaleOrderSalePrice ? true : false;
            // 权限控制优先
            OperatorBillAuthority gridAuthority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString(300));
            // The bill type is passed to OperatorBillAuthority as the string "300", the same value
            // GetBillType returns.
            Context["qtyVisible"] = gridAuthority.CanShow("qty");
            Context["priceVisible"] = gridAuthority.CanShow("price");
            Context["totalVisible"] = gridAuthority.CanShow("total");
            // Tax columns show only when Context["taxgridtype"] is true and the user may see them;
            // discount columns use discountgridtype the same way. Both entries are unboxed to
            // bool, so they must hold booleans.
            Context["taxVisible"] = ((bool)Context["taxgridtype"]) && gridAuthority.CanShow("tax");
            Context["taxpriceVisible"] = ((bool)Context["taxgridtype"]) && gridAuthority.CanShow("taxprice");
            Context["taxtotalVisible"] = ((bool)Context["taxgridtype"]) && gridAuthority.CanShow("taxtotal");
            Context["discountVisible"] = ((bool)Context["discountgridtype"]) && gridAuthority.CanShow("discount");
            Context["discountpriceVisible"] = ((bool)Context["discountgridtype"]) && gridAuthority.CanShow("discountprice");
            Context["discounttotalVisible"] = ((bool)Context["discountgridtype"]) && gridAuthority.CanShow("discounttotal");

            Context["reachqtyVisible"] = gridAuthority.CanShow("reachqty");


            Context["baseVisible"] = gridAuthority.CanShow("base");

            // Read-only flags come from CanReadonly alone, without the taxgridtype or
            // discountgridtype conditions used for visibility.
            Context["qtyReadonly"] = gridAuthority.CanReadonly("qty");
            Context["priceReadOnly"] = gridAuthority.CanReadonly("price");
            Context["totalReadOnly"] = gridAuthority.CanReadonly("total");
            Context["taxReadOnly"] = gridAuthority.CanReadonly("tax");
            Context["taxpriceReadOnly"] = gridAuthority.CanReadonly("taxprice");
            Context["taxtotalReadOnly"] = gridAuthority.CanReadonly("taxtotal");
            Context["discountReadOnly"] = gridAuthority.CanReadonly("discount");
            Context["discountpriceReadOnly"] = gridAuthority.CanReadonly("discountprice");
            Context["discounttotalReadOnly"] = gridAuthority.CanReadonly("discounttotal");
            // Admins get true regardless of the limit; other users need LIMIT_BILL_UPLOADFILES.
            Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true:Limit.LIMIT_BILL_UPLOADFILES;

            #region 单据操作
            Context["hisSaleOrder"] = Limit.LIMIT_QP_HISSALEORDER;//单据操作：历史订单
            Context["showVkInfo"] = Limit.LIMIT_QP_HISBUYORDER;//显示上次采购               
            Context["ShowPtypeDetail"] = Limit.LIMIT_QP_PTYPEDETAIL;//显示存货基本信息       
            Context["ShowBtypeDetail"] = Limit.LIMIT_BILL_BTYPEDETAIL;//单据操作：服务器价格方案   
            Context["virtualKcXj"] = Limit.LIMIT_QP_VIRTUALSTOCK_ASKPRICE;//		虚拟库存查询、询价
            Context["hisSaleInfo"] = Limit.LIMIT_QP_HISSALECIRCS;//单据操作：服务器价格方案
            Context["historyBj"] = Limit.LIMIT_QP_HISQUOTEPRICE; //单据操作：历史报价
            Context["stockDistribute"] = Limit.LIMIT_QP_STOCKDISTRIBUTING; //   库存分布
            Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL; //导入提货通知单、发货单
            // Price adjustment also requires Context["GridReadOnly"] to read "0", and ToString is
            // called on it, so the entry must be set.
            Context["priceadjust"] = Limit.LIMIT_QP_PRICEADJUST && Context["GridReadOnly"].ToString() == "0";//调价
            Context["preSettle"] = Limit.PREGATHER_VCHTYPE;//收款预结算
            Context["importBillEx"] = Limit.LIMIT_SALEORDER_IMPORT;//导入权限
            #endregion

            // 销售订单单据 是否按照明细关闭订单
            Context["ifstopdetails"] = PageParams.GetValue<bool>("ifstopdetails", false);
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new SaleOrderBillHelper(dbHelper);
        }

        /// <summary>
        /// 取得单据上往来客户的全名
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="etypeid"></param>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public string GetBaseFullName(string dbName, string etypeid)
        {
            return AppUtils.GetBaseFullName(dbName, etypeid);
        }

        [WebMethod]
        public void getLoadedData()
        {
            // Only calls billCheck.bCheck; nothing is returned to the page.
            CarpaServer.Account.billCheck.bCheck();
        }

        /// <summary>
        /// 基本单据类型
        /// </summary>
        /// <returns></returns>
        protected override int GetBillType()
        {
            return 300;
        }

        /// <summary>
        /// 检验类别是否可以修改
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public bool IfStypeCanModify(string billnumberid) 
        {
            // Looks up this order's source bill (frombillnumberid greater than 0), and with no
            // source the category may change. If a source exists, the result is false while
            // OrderIndex still has a row for it and true otherwise. E.g. an order converted from
            // bill 57 that is still indexed gives false.
            string sql = "select frombillnumberid from orderbill where billnumberid=@billnumberid and frombillnumberid>0";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) 
            {
                dbHelper.AddParameter("@billnumberid", billnumberid);
                System.Data.DataTable dt = dbHelper.ExecuteSQL(sql);
                if (dt.Rows.Count > 0) 
                {
                    sql= string.Format("select *from OrderIndex where billNumberId='{0}'",dt.Rows[0][0].ToString());
                    dt = dbHelper.ExecuteSQL(sql);
                    if (dt.Rows.Count > 0) return false;
                    else return true;
                }
                return true;
            }
        }

        /// <summary>
        /// BrForm.aspx获取所转单据的数据
        /// </summary>
        /// <param name="orderBillnumberId">所转单据的BillNumberId</param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject LoadOrderBill(int orderBillnumberId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                SaleOrderBillHelper helper = new SaleOrderBillHelper(dbHelper);
                // Uses the int overload of SaleOrderBillHelper.LoadBill directly rather than going
                // through CreateBillHelper.
                return helper.LoadBill(orderBillnumberId);
            }
        }

        /// <summary>
        /// 停止或释放明细
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod]
        public string StopOrFreeDetails(IHashObject obj) 
        {
            string messsageInfo = "";
            IHashObject param = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                int returnValue=0;
                try
                {
                    // Maps the page's field names billnumberid, orderid, orderbilltype and
                    // exectype to the procedure's parameter names.
                    param["OrderBillNumberID"] = obj["billnumberid"];
                    param["OrderID"] = obj["orderid"];
                    param["OrderBilltype"] = obj["orderbilltype"];
                    param["chvExcType"] = obj["exectype"];
                    // The procedure's return value lands in returnValue. Codes 0 to 6 map to
                    // specific messages, with 0 (stopped) and 5 (released) the success cases; any
                    // other code gives the generic failure text.
                    dbHelper.ExecuteProcedureAndReturnValue("Gp_StopOrderBillDetails", ref returnValue,param);
                    switch (returnValue)
                    {
                        case 0:
                            messsageInfo = "中止成功";
                            break;
                        case 1:
                            messsageInfo = "该订单已属于中止过的订单,不能中止!";
                            break;
                        case 2:
                            messsageInfo = "该订单已经完成,不能中止!";
                            break;
                        case 3:
                            messsageInfo = "该明细已中止，不用再次中止!";
                            break;
                        case 4:
                            messsageInfo = "该明细未被中止,无需解除中止";
                            break;
                        case 5:
                            messsageInfo = "解除中止成功";
                            break;
                        case 6:
                            messsageInfo = "该明细已完成，不能中止！";
                            break;
                        default:
                            messsageInfo = "中止失败！";
                            break;
                    }
                }
                catch (Exception)
                {
                    // Any exception yields the same generic failure message instead of
                    // propagating.
                    messsageInfo = "中止失败！";
                }
                return messsageInfo;
            }
        }

    }

    #endregion

}
