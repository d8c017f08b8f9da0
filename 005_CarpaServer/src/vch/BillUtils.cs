/*
 * Builds default header records for new goods and money bills and runs product, price, stock and
 * draft-status lookups for bill entry. NewGoodsBill and NewMoneyBill fill a fresh HashObject from
 * the static UserInfo, UserConfig and SysData settings, then ask GetBillCode for a code and
 * GetAtypeId1 for the bill's account. Most query methods add parameters to a DbHelper passed in by
 * the caller and then run one stored procedure or SQL statement, so parameters must be added
 * before the select. GetAtypeId1, the one-argument QueryBaseInfo and the VIP price helpers open
 * and dispose their own DbHelper instead.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 单据服务
    /// </summary>
    [NeedLogin]
    public static partial class BillUtils
    {

        public static IHashObject NewGoodsBill(DbHelper dbHelper, int billType)
        {
            // Creates the header for a new goods bill. The bill code and account are filled last
            // because both calls receive the bill after its other fields are set.
            IHashObject goodsBill = new HashObject();
            goodsBill["checke"] = UserInfo.UserName;
            goodsBill["checker"] = "";

            // Employee, department and store default to the current user only when the bill type
            // is not 305, the BillEditEmployee setting is on and the user ID differs from "00001".
            if (billType != 305 && UserConfig.BillEditEmployee && UserInfo.UserID != "00001")
            {
                goodsBill["etypeid"] = UserInfo.UserID;
                goodsBill["efullname"] = UserInfo.UserName;
                goodsBill["dtypeid"] = UserInfo.DepartmentID;
                goodsBill["dfullname"] = UserInfo.DepartmentName;
                goodsBill["stypeid"] = UserInfo.StypeID;
                goodsBill["sfullname"] = UserInfo.SFullName;
            }
            // When SysData.IfSType is off, the store fields are set to the user's store whatever
            // the condition above decided.
            if (!SysData.IfSType)
            {
                goodsBill["stypeid"] = UserInfo.StypeID;
                goodsBill["sfullname"] = UserInfo.SFullName;
            }

            goodsBill["pricetype"] = "1";
            goodsBill["billdate"] = DateTime.Now.Date;
            // A configured grid type of 0 or less falls back to 1, so the branches below always
            // see a positive value.
            goodsBill["gridtype"] = UserConfig.Gridtype > 0 ? UserConfig.Gridtype : 1;
            // Grid type picks tax and discount: 1 uses the configured tax rate with discount 1.0,
            // 2 uses tax 0 with the configured discount, 3 uses tax 0 and discount 1.0, and any
            // other value, such as 4, uses both configured values.
            if (Convert.ToString(goodsBill["gridtype"]) == "1")
            {
                goodsBill["tax"] = Convert.ToDecimal(UserConfig.Alltaxrate);
                goodsBill["discount"] = 1.0m;
            }
            else if (Convert.ToString(goodsBill["gridtype"]) == "2")
            {
                goodsBill["tax"] = 0.0m;
                goodsBill["discount"] = UserConfig.ZekouValue;
            }
            else if (Convert.ToString(goodsBill["gridtype"]) == "3")
            {//商超模式
                goodsBill["tax"] = 0.0m;
                goodsBill["discount"] = 1.0m;
            }
            else
            {
                goodsBill["tax"] = Convert.ToDecimal(UserConfig.Alltaxrate);
                goodsBill["discount"] = UserConfig.ZekouValue;
            }
            goodsBill["billtype"] = billType;
            goodsBill["gridtype"] = UserConfig.Gridtype > 0 ? UserConfig.Gridtype : 1;
            goodsBill["pricetrack"] = UserConfig.PriceTrack;
            // With SaleBillNum on, new rows default to a quantity of 1; otherwise the default
            // quantity is null and the rows get none.
            if (UserConfig.SaleBillNum)
            {
                goodsBill["defaultqty"] = 1m;
            }
            else
            {
                goodsBill["defaultqty"] = null;
            }

            // A billnumberid of -1 marks a bill that has not been saved; IfDraftBill treats any
            // value of 0 or less as unsaved.
            goodsBill["billnumberid"] = -1;
            goodsBill["checkindex"] = -1;
            //选择运输方式  进出货方式
            if (billType == 193)
                goodsBill["inouttype"] = 0;
            else if (billType == 194)
                goodsBill["inouttype"] = 2;
            // Each price type list is read as text starting with a number followed by "="; the
            // number before the first "=" becomes the default price type, e.g. "3=..." gives 3. An
            // empty or null list gives 1.
            string priceTypelist = GetPriceTypeList();
            string buyPricetypelist = GetBuyPriceTypeList();
            goodsBill["saleprice"] = !string.IsNullOrEmpty(priceTypelist) ? Convert.ToInt16(priceTypelist.Substring(0, priceTypelist.IndexOf("="))) : 1;
            goodsBill["buyprice"] = !string.IsNullOrEmpty(buyPricetypelist) ? Convert.ToInt16(buyPricetypelist.Substring(0, buyPricetypelist.IndexOf("="))) : 1;
            // GetBillCode receives the whole bill, after bill type, date and store have been set.
            goodsBill["billcode"] = GetBillCode(dbHelper, goodsBill);

            // Goods bills always look up their account; money bills do so only when
            // SysData.isuseacsystem is on.
            GetAtypeId1(goodsBill);

            return goodsBill;
        }

        public static IHashObject NewMoneyBill(DbHelper dbHelper, int billType)
        {
            // Creates the header for a new money bill, with the same user and store defaults as
            // goods bills except that no bill type is excluded from the employee defaults.
            IHashObject moneyBill = new HashObject();
            moneyBill["checke"] = UserInfo.UserName;
            moneyBill["checker"] = "";

            if (UserConfig.BillEditEmployee && UserInfo.UserID != "00001")
            {
                moneyBill["etypeid"] = UserInfo.UserID;
                moneyBill["efullname"] = UserInfo.UserName;
                moneyBill["dtypeid"] = UserInfo.DepartmentID;
                moneyBill["dfullname"] = UserInfo.DepartmentName;
                moneyBill["stypeid"] = UserInfo.StypeID;
                moneyBill["sfullname"] = UserInfo.SFullName;
            }
            if (!SysData.IfSType)
            {
                moneyBill["stypeid"] = UserInfo.StypeID;
                moneyBill["sfullname"] = UserInfo.SFullName;
            }

            moneyBill["billdate"] = System.DateTime.Now.Date;
            moneyBill["billtype"] = billType;

            moneyBill["billnumberid"] = -1;
            moneyBill["checkindex"] = -1;

            // The code is requested after billtype and billdate are set, as in NewGoodsBill.
            moneyBill["billcode"] = GetBillCode(dbHelper, moneyBill);

            //换绑帐套
            if (SysData.isuseacsystem)
            {
                GetAtypeId1(moneyBill);
            }

            return moneyBill;
        }

        //可以直接调用ServerVchEntry.cs中的GetAtypeId1，但如果用不到加载的其他内容就占资源了
        public static void GetAtypeId1(IHashObject bill)
        {
            HashObject ResultObj = new HashObject();
            // Uses its own helper, so its parameters never mix with those already added to a
            // caller's helper; the using block disposes it on the early return too.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                int retval = 0;
                // A null bill or one without a store returns without writing any field, so
                // Isatypeid1 stays unset in that case.
                if (bill == null || string.IsNullOrEmpty(bill.GetValue<string>("stypeid"))) return;
                dbHelper.AddParameter("stypeid", bill["stypeid"]);
                dbHelper.AddParameter("billtypeid", bill["billtype"]);
                // Web_GetAtype is called with the bill's store and bill type; retval receives the
                // procedure's return value.
                System.Data.DataTable dt = dbHelper.ExecuteProcedureAndReturnValue("Web_GetAtype", ref retval);
                // Only the first column of the first row is tested; when it is non-empty, the
                // account ID and name are copied from that row and the flag is set to "ohyes",
                // otherwise the flag is "ohno" and no account is copied.
                if (dt.Rows.Count > 0 && dt.Rows[0][0] != null && dt.Rows[0][0].ToString() != "")
                {
                    bill["atypeid1"] = dt.Rows[0]["atypeid1"];
                    bill["atypeid1name"] = dt.Rows[0]["atypeid1name"];
                    bill["Isatypeid1"] = "ohyes";
                }
                else
                {
                    bill["Isatypeid1"] = "ohno";
                }
            }
        }

        #region 查询信息
        /// <summary>
        /// nWInterface2016_1_30
        /// 扫描单一条码调用
        /// </summary>
        /// <param name="dbtype">ptype,ktype,etype,btype,bt,kt,et,stype</param>
        /// <param name="queryCode">查询条件</param>
        /// <returns></returns>
        public static IHashObject QueryBaseInfo(string dbtype, string queryCode)
        {
            // Runs GP_BaseInfoQuery on a helper of its own with allotkflag fixed at "2", and
            // returns a record only when exactly one row matches; zero or several matches give
            // null.
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@dbtype", dbtype);
                dbHelper.AddParameter("@filter", queryCode);//数据串的形式
                dbHelper.AddParameter("@allotkflag", "2");
                dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);

                IHashObjectList data = dbHelper.ProcedureSelect("GP_BaseInfoQuery");
                return data.Count == 1 ? data[0] : null;
            }
        }
        /// <summary>
        /// nWInterface2016_1_30
        /// 扫描多条条码调用
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static IHashObject QueryBaseInfo(DbHelper dbHelper, IHashObject param)
        {

            //应收类单据与应付类单据
            string arBills = ",11,45,160,141,167,168,172,4,93,85,148,149,,181,182,196,195,178,";
            // Each list starts and ends with a comma, and the bill type is wrapped in commas
            // before searching, so "11" matches ",11," but not ",111,". For example, billtype "45"
            // gives pretype "ar" and "34" gives "ap"; the two lists share no code, so at most one
            // prefix applies.
            string apBills = ",34,6,161,145,170,66,128,129,36,84,150,151,";

            var billtype = param.GetValue<string>("billtype", "");
            // The caller's param is modified: any pretype it already held is cleared before the
            // lists are checked.
            param["pretype"] = "";//前缀

            //只有应收才有类型
            if (arBills.Contains("," + billtype + ","))
                param["pretype"] = "ar";

            if (apBills.Contains("," + billtype + ","))
                param["pretype"] = "ap";

            dbHelper.AddParameter("@dbtype", param.GetValue<string>("dbtype"));
            dbHelper.AddParameter("@filter", param.GetValue<string>("filter"));//数据串的形式


            dbHelper.AddParameter("@stypeid", param.GetValue<string>("stypeid", ""));
            dbHelper.AddParameter("@pretype", param.GetValue<string>("pretype", ""));
            dbHelper.AddParameter("@cid", param.GetValue<string>("cid", ""));
            // allotkflag defaults to "2", the value the one-argument overload always sends.
            dbHelper.AddParameter("@allotkflag", param.GetValue<string>("allotkflag", "2"));
            dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);

            // Like the other overload, only a single matching row is returned; ambiguous results
            // give null.
            IHashObjectList data = dbHelper.ProcedureSelect("GP_BaseInfoQuery");
            return data.Count == 1 ? data[0] : null;
        }

        /// <summary>
        /// nWInterface2016_2_22
        /// 多线程更新分单表格方式，查询函数
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="gridQueryInfo"></param>
        /// <returns></returns>
        public static IHashObjectList QueryGridBaseInfo(DbHelper dbHelper, HashObject gridQueryInfo)
        {
            // This call runs before @stid is added, so @stid reads gridQueryInfo["stypeid"] as it
            // stands afterwards.
            gridQueryInfo.CheckSetValue("stypeid", UserInfo.StypeID);//分单ID更换
            dbHelper.AddParameter("@OperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@DBName", gridQueryInfo["dbname"]);
            dbHelper.AddParameter("@UserCode", gridQueryInfo["usercode"]);
            dbHelper.AddParameter("@FullName", gridQueryInfo["fullname"]);
            dbHelper.AddParameter("@GridID", gridQueryInfo["gridid"]);
            dbHelper.AddParameter("@Condition", gridQueryInfo["condition"]);
            dbHelper.AddParameter("@BTypeTrack", gridQueryInfo["btypetrack"]);//起
            dbHelper.AddParameter("@chvDenominated", gridQueryInfo.GetValue<string>("denominated", ""));

            // Tracking is always requested, whatever the caller sends.
            dbHelper.AddParameter("@IfTrack", 1);// iftrack
            dbHelper.AddParameter("@chvBillType", gridQueryInfo["intbilltype"]);
            dbHelper.AddParameter("@chvKTypeName", gridQueryInfo["strktypename"]);
            dbHelper.AddParameter("@chvETypeName", gridQueryInfo["stretypename"]);
            dbHelper.AddParameter("@chvBillDate", gridQueryInfo["strbilldate"]);
            dbHelper.AddParameter("@chvDTypeName", gridQueryInfo["strdtypename"]);
            //微信商品的皮重
            dbHelper.AddParameter("@wxproperty", gridQueryInfo.ContainsKey("wxproperty") ? gridQueryInfo["wxproperty"] : 0);
            //增加门店id
            dbHelper.AddParameter("@stid", gridQueryInfo["stypeid"]);

            //查询条件中如果包括仓位返回那么仓位那么数据库精准返回不做模糊查询
            dbHelper.AddParameter("@chvCargoID", gridQueryInfo.GetValue<string>("cargoid", ""));

            // The cargo-space setting is sent as 1 or 0 so the procedure knows whether cargo
            // spaces are in use.
            dbHelper.AddParameter("@useCargo", UserConfig.mngcargospace ? 1 : 0);

            //增加产品转换
            dbHelper.AddParameter("@cargoktypeid", gridQueryInfo.GetValue<string>("cargoktypeid", ""));//批次调出仓位ID

            dbHelper.AddParameter("@cid", gridQueryInfo.GetValue<string>("cid", ""));
            dbHelper.AddParameter("@mcid", gridQueryInfo.GetValue<string>("mcid", ""));

            // Returns every row the procedure gives back, unlike QueryBaseInfo, which keeps only a
            // single match.
            IHashObjectList data = dbHelper.ProcedureSelect("GP_GridLocalUpdateQueryBaseInfo23");
            return data;
        }
        /// <summary>
        /// nWInterface2016_2_22
        /// 多线程更新分单表格方式，通过商品代码查询
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="gridQueryInfo"></param>
        /// <returns></returns>
        public static IHashObjectList QueryEntryCodeGridBaseInfo(DbHelper dbHelper, HashObject gridQueryInfo)
        {
            // Calls the same procedure as QueryGridBaseInfo but also sends the entry code. It
            // sends no denominated, useCargo, cid or mcid parameters, and the cargo warehouse is
            // always empty.
            gridQueryInfo.CheckSetValue("stypeid", UserInfo.StypeID);//分单ID更换
            dbHelper.AddParameter("@OperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@DBName", gridQueryInfo["dbname"]);
            dbHelper.AddParameter("@UserCode", gridQueryInfo["usercode"]);
            dbHelper.AddParameter("@FullName", gridQueryInfo["fullname"]);
            dbHelper.AddParameter("@GridID", gridQueryInfo["gridid"]);
            dbHelper.AddParameter("@Condition", gridQueryInfo["condition"]);
            dbHelper.AddParameter("@BTypeTrack", gridQueryInfo["btypetrack"]);//起

            dbHelper.AddParameter("@IfTrack", 1);// iftrack
            dbHelper.AddParameter("@chvBillType", gridQueryInfo["intbilltype"]);
            dbHelper.AddParameter("@chvKTypeName", gridQueryInfo["strktypename"]);
            dbHelper.AddParameter("@chvETypeName", gridQueryInfo["stretypename"]);
            dbHelper.AddParameter("@chvBillDate", gridQueryInfo["strbilldate"]);
            dbHelper.AddParameter("@chvDTypeName", gridQueryInfo["strdtypename"]);
            //微信商品的皮重
            dbHelper.AddParameter("@wxproperty", gridQueryInfo.ContainsKey("wxproperty") ? gridQueryInfo["wxproperty"] : 0);

            // The entry code is passed on unchanged; a missing key passes whatever the HashObject
            // indexer returns for it.
            dbHelper.AddParameter("@EntryCode", gridQueryInfo["entrycode"]);
            //增加门店id
            dbHelper.AddParameter("@stid", gridQueryInfo["stypeid"]);

            //查询条件中如果包括仓位返回那么仓位那么数据库精准返回不做模糊查询
            dbHelper.AddParameter("@chvCargoID", gridQueryInfo.GetValue<string>("cargoid", ""));
            dbHelper.AddParameter("@cargoktypeid", "");//增加产品转换，产品代码过来的仓库都是空级

            IHashObjectList data = dbHelper.ProcedureSelect("GP_GridLocalUpdateQueryBaseInfo23");
            return data;
        }
        /// <summary>
        /// nWInterface2016_6_30
        /// 多条输入查询，combox调用GoodsTable中的filterText调用
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="gridQueryInfo"></param>
        /// <returns></returns>
        public static IHashObjectList QueryPtypeEntryCodeAndPtypeExt(DbHelper dbHelper, HashObject gridQueryInfo)
        {
            // The entry code is sent twice, as @Code here and as @EntryCode below.
            dbHelper.AddParameter("@Code", gridQueryInfo["entrycode"]);
            dbHelper.AddParameter("@IfUseMulKtype", gridQueryInfo["IfUseMulKtype"]);
            dbHelper.AddParameter("@Ktypeid", gridQueryInfo["Ktypeid"]);
            dbHelper.AddParameter("@Billtypeid", gridQueryInfo["Billtypeid"]);

            gridQueryInfo.CheckSetValue("stypeid", UserInfo.StypeID);//分单ID更换
            dbHelper.AddParameter("@OperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@DBName", gridQueryInfo["dbname"]);
            dbHelper.AddParameter("@UserCode", gridQueryInfo["usercode"]);
            dbHelper.AddParameter("@FullName", gridQueryInfo["fullname"]);
            dbHelper.AddParameter("@GridID", gridQueryInfo["gridid"]);
            dbHelper.AddParameter("@Condition", gridQueryInfo["condition"]);
            // BTypeTrack is taken from denominatedname here, not from btypetrack as in the grid
            // queries.
            dbHelper.AddParameter("@BTypeTrack", gridQueryInfo["denominatedname"]);

            dbHelper.AddParameter("@IfTrack", 1);// iftrack
            dbHelper.AddParameter("@chvBillType", gridQueryInfo["intbilltype"]);
            dbHelper.AddParameter("@chvKTypeName", gridQueryInfo["strktypename"]);
            dbHelper.AddParameter("@chvETypeName", gridQueryInfo["stretypename"]);
            dbHelper.AddParameter("@chvBillDate", gridQueryInfo["strbilldate"]);
            dbHelper.AddParameter("@chvDTypeName", gridQueryInfo["strdtypename"]);
            //微信商品的皮重
            dbHelper.AddParameter("@wxproperty", gridQueryInfo.ContainsKey("wxproperty") ? gridQueryInfo["wxproperty"] : 0);

            dbHelper.AddParameter("@EntryCode", gridQueryInfo["entrycode"]);
            //增加门店id
            dbHelper.AddParameter("@stid", gridQueryInfo["stypeid"]);

            // Both the batch and the trading-partner IDs are sent so the procedure can return
            // prices for this bill row.
            dbHelper.AddParameter("@denominated", gridQueryInfo["denominated"]); //解决分录上的批次价格
            dbHelper.AddParameter("@BtypeIdData", gridQueryInfo["btypeid"]);//解决分录上的往来单位价格

            dbHelper.AddParameter("@CID", gridQueryInfo["cid"]);

            // Returns every matching product row for the caller to show as a choice list.
            IHashObjectList data = dbHelper.ProcedureSelect("Web_QueryPtypeBaseInfoByUserCode");
            return data; //传回明细商品信息数据
        }
        /// <summary>
        /// nWInterface2016_6_30
        /// 多条输入查询
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="gridQueryInfo"></param>
        /// <returns></returns>
        public static IHashObjectList QueryPtypeBaseInfoByAllData(DbHelper dbHelper, HashObject gridQueryInfo)
        {
            // Same parameters as QueryPtypeEntryCodeAndPtypeExt except @denominated, sent to
            // Web_QueryPtypeBaseInfoByAllData instead.
            dbHelper.AddParameter("@Code", gridQueryInfo["entrycode"]);
            dbHelper.AddParameter("@IfUseMulKtype", gridQueryInfo["IfUseMulKtype"]);
            dbHelper.AddParameter("@Ktypeid", gridQueryInfo["Ktypeid"]);
            dbHelper.AddParameter("@Billtypeid", gridQueryInfo["Billtypeid"]);

            gridQueryInfo.CheckSetValue("stypeid", UserInfo.StypeID);//分单ID更换
            dbHelper.AddParameter("@OperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@DBName", gridQueryInfo["dbname"]);
            dbHelper.AddParameter("@UserCode", gridQueryInfo["usercode"]);
            dbHelper.AddParameter("@FullName", gridQueryInfo["fullname"]);
            dbHelper.AddParameter("@GridID", gridQueryInfo["gridid"]);
            dbHelper.AddParameter("@Condition", gridQueryInfo["condition"]);
            dbHelper.AddParameter("@BTypeTrack", gridQueryInfo["denominatedname"]);

            dbHelper.AddParameter("@IfTrack", 1);// iftrack
            dbHelper.AddParameter("@chvBillType", gridQueryInfo["intbilltype"]);
            dbHelper.AddParameter("@chvKTypeName", gridQueryInfo["strktypename"]);
            dbHelper.AddParameter("@chvETypeName", gridQueryInfo["stretypename"]);
            dbHelper.AddParameter("@chvBillDate", gridQueryInfo["strbilldate"]);
            dbHelper.AddParameter("@chvDTypeName", gridQueryInfo["strdtypename"]);
            //微信商品的皮重
            dbHelper.AddParameter("@wxproperty", gridQueryInfo.ContainsKey("wxproperty") ? gridQueryInfo["wxproperty"] : 0);

            dbHelper.AddParameter("@EntryCode", gridQueryInfo["entrycode"]);
            //增加门店id
            dbHelper.AddParameter("@stid", gridQueryInfo["stypeid"]);

            dbHelper.AddParameter("@BtypeIdData", gridQueryInfo["btypeid"]);//解决分录上的往来单位价格

            dbHelper.AddParameter("@CID", gridQueryInfo["cid"]);

            IHashObjectList data = dbHelper.ProcedureSelect("Web_QueryPtypeBaseInfoByAllData");
            return data; //传回明细商品信息数据
        }

        /// <summary>
        /// 增加 Vip会员商品促销价格
        /// 修改用法，别的功能的促销价不应该也取到
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="gridQueryInfo"></param>
        /// <param name="resultRow"></param>
        public static void QueryPtypeVipPromotePrice(DbHelper dbHelper, HashObject gridQueryInfo, IHashObject resultRow)
        {
            // Only product and serial lookups get prices; for any other dbname, resultRow is left
            // untouched and no price fields are written.
            if (gridQueryInfo["dbname"].ToString() != "ptype" && gridQueryInfo["dbname"].ToString() != "serial") return;

            //促销价
            decimal promoteprice = 0;

            // The promotion price is looked up only for bill types 11, 305, 300 and 140, or for
            // 160 when gridid is 1; every other case keeps 0.
            if (gridQueryInfo["intbilltype"].ToString() == "11" || gridQueryInfo["intbilltype"].ToString() == "305" ||
                 gridQueryInfo["intbilltype"].ToString() == "300" || gridQueryInfo["intbilltype"].ToString() == "140" ||
                 (gridQueryInfo["intbilltype"].ToString() == "160" && Convert.ToInt32(gridQueryInfo["gridid"]) == 1))
            {
                // A bill date is required; with an empty date no procedure call is made and the
                // price stays 0.
                if (gridQueryInfo["strbilldate"].ToString() != "")
                {
                    // The output parameter is seeded with 0 and read back by name from the
                    // returned object after the procedure runs; this uses the caller's helper, so
                    // it adds to any parameters already on it.
                    dbHelper.AddOutputParameter("@intPromotePrice", promoteprice);
                    dbHelper.AddParameter("@chvPTypeID", resultRow["typeid"]);
                    dbHelper.AddParameter("@chvBTypeID", gridQueryInfo["denominated"]);
                    dbHelper.AddParameter("@chvKTypeID", gridQueryInfo["ktypeid"]);
                    dbHelper.AddParameter("@chvETypeID", gridQueryInfo["etypeid"]);
                    dbHelper.AddParameter("@chvBillDate", gridQueryInfo["strbilldate"]);
                    IHashObject result = dbHelper.ExecuteOutputParameterProcedure("Web_CheckPromotePrice");
                    promoteprice = Convert.ToDecimal(result["@intPromotePrice"]);
                }
            }
            // promoteprice is always written, as 0 when no lookup ran.
            resultRow["promoteprice"] = promoteprice;

            //Vip会员价 判断会员价格返回给表格中
            decimal vipdiscount = 0;
            decimal vipprice = 0;
            // The VIP card lookup depends only on strvipcardcode; without a card code it yields an
            // empty list and both VIP fields become 0.
            var _params = NVipCardSignResult(gridQueryInfo);

            if (_params.Count > 0)
            {
                // Only the first card row is used. Discount types 1 to 4 read the matching
                // VipDiscount column into vipdiscount, and 5 reads vipprice; for example, type 3
                // sets vipdiscount from VipDiscount3 and leaves vipprice 0.
                var caseValue = Convert.ToInt32(_params[0]["discounttype"]); //会员类型 1~4=会员折扣1~4 5=会员价格
                vipdiscount = caseValue != 5 ? VipPriceOrDiscount(resultRow, caseValue) : 0;
                vipprice = caseValue == 5 ? VipPriceOrDiscount(resultRow, caseValue) : 0;
            }
            resultRow["vipdiscount"] = vipdiscount;
            resultRow["vipprice"] = vipprice;
        }

        /// <summary>
        /// 获取会员销售价
        /// </summary>
        /// <param name="resultRow"></param>
        /// <param name="caseValue"></param>
        /// <returns></returns>
        private static decimal VipPriceOrDiscount(IHashObject resultRow, int caseValue)
        {
            // Values outside 1 to 5 return 0 without touching the database.
            if (caseValue < 1 || caseValue > 5) return 0;
            using (var helper = AppUtils.CreateDbHelper())
            {
                // Index 0 is blank so that caseValue maps straight to its column: 1 to 4 pick
                // VipDiscount1 to VipDiscount4 and 5 picks vipprice.
                var temp = new[] { "", "VipDiscount1", "VipDiscount2", "VipDiscount3", "VipDiscount4", "vipprice" };
                helper.AddParameter("@typeid", resultRow["typeid"]);
                // The column name is inserted from the fixed array above, never from request data;
                // the product ID goes in as a parameter.
                var sql = string.Format("SELECT {0} FROM nVipGoodsSign WHERE ptypeid = @typeId", temp[caseValue]);

                var list = helper.Select(sql);
                // The value is read from the first row under the lowercased column name; a product
                // with no nVipGoodsSign row gives 0.
                if (list.Count > 0) return list[0].GetValue<decimal>(temp[caseValue].ToLower());
                return 0;
            }
        }

        /// <summary>
        /// 获取会员折扣
        /// </summary>
        /// <param name="_params"></param>
        /// <returns></returns>
        private static IHashObjectList NVipCardSignResult(IHashObject _params)
        {
            // A missing or empty card code returns an empty list without a query.
            if (string.IsNullOrEmpty(_params.GetValue<string>("strvipcardcode", string.Empty))) return new HashObjectList();
            using (var helper = AppUtils.CreateDbHelper())
            {
                // The LEFT JOIN keeps a card row even when its card type has no entry in
                // nVipCardSet.
                var sql = "SELECT a.*,b.DiscountType FROM nVipCardSign a LEFT JOIN nVipCardSet b ON a.VipCardTypeID = b.VipCardTypeID "
                    + " WHERE a.VipCardCode=@vipcardcode";
                helper.AddParameter("@vipcardcode", _params["strvipcardcode"]);
                IHashObjectList list = helper.Select(sql);
                // A null result is replaced by an empty list so callers can test Count directly.
                return list ?? new HashObjectList();
            }
        }

        /// <summary>
        /// 简易盘点时查询商品是否存在，然后再页面自动生成一行
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="queryParma"></param>
        /// <returns></returns>
        public static IHashObject StockCheckQueryPtype(DbHelper dbHelper, HashObject queryParma)
        {
            // Finds one product for a simple stock check by code or by name, with its stock in the
            // chosen warehouse.
            string sql = string.Empty;
            // Type "usercode" matches the input against user code, entry code and pinyin code; any
            // other type matches the full name only.
            if (Convert.ToString(queryParma["type"]) == "usercode")
            {
                // Only products that are not deleted, have sonnum 0, are not typeid '00000' and
                // are allowed for the current user are searched; stock from both stock tables is
                // summed per product, and products with no stock rows get 0.
                sql = "select p.typeid, p.usercode, p.fullname, p.cargospace,p.unit1, p.entrycode, p.standard, p.type, p.area, "
                    + " isnull(sum(g.qty),0) as qty, isnull(sum(w.qty),0) as wxqty "
                    + " from ptype p "
                    + " left join (select ptypeid, sum(qty) as qty from goodsstocks where ktypeid=@ktypeid group by ptypeid) g on p.typeid = g.ptypeid"
                    + " left join (select ptypeid, sum(qty) as qty from wx_goodsstocks where ktypeid=@ktypeid group by ptypeid) w on p.typeid = w.ptypeid "
                    + " where p.deleted=0 and p.sonnum=0 and p.typeid<>'00000' and (p.usercode like @usercode or p.entrycode like @usercode "
                    + " or p.pycode like @usercode)"
                    + " and p.typeid in(select typeid from F_GetManDetailPtype(@userId)) " //增加权限卡控
                    + " group by p.typeid, p.usercode, p.fullname,p.cargospace, p.unit1, p.entrycode, p.standard, p.type, p.area ";
            }
            else
            {
                sql = "select p.typeid, p.usercode, p.fullname, p.cargospace,p.unit1, p.entrycode, p.standard, p.type, p.area, "
                    + " isnull(sum(g.qty),0) as qty, isnull(sum(w.qty),0) as wxqty "
                    + " from ptype p "
                    + " left join (select ptypeid, sum(qty) as qty from goodsstocks where ktypeid=@ktypeid group by ptypeid) g on p.typeid = g.ptypeid"
                    + " left join (select ptypeid, sum(qty) as qty from wx_goodsstocks where ktypeid=@ktypeid group by ptypeid) w on p.typeid = w.ptypeid "
                    + " where p.deleted=0 and p.sonnum=0 and p.typeid<>'00000' and p.fullname like @fullname "
                    + " and p.typeid in(select typeid from F_GetManDetailPtype(@userId)) " //增加权限卡控
                    + " group by p.typeid, p.usercode, p.fullname,p.cargospace, p.unit1, p.entrycode, p.standard, p.type, p.area ";
            }

            dbHelper.AddParameter("@ktypeid", queryParma["ktypeid"]);
            // Both patterns are added whatever the branch, each wrapped as "%value%" for a
            // contains match; "A1" becomes "%A1%", and a null value becomes "%%".
            dbHelper.AddParameter("@usercode", string.Format("{0}{1}{2}", "%", queryParma["usercode"], "%"));
            dbHelper.AddParameter("@fullname", string.Format("{0}{1}{2}", "%", queryParma["fullname"], "%"));
            dbHelper.AddParameter("@userId", UserInfo.UserID);//增加权限卡控
            IHashObjectList data = dbHelper.Select(sql);
            // Zero matches give null and a single match is returned as it is.
            if (data.Count == 0) //没查到记录
            {
                return null;
            }
            else if (data.Count == 1) // 有一个结果，则返回
            {
                return data[0];
            }
            else // 如果超过1个以上结果，则需要进一步判断
            {
                // With several matches, the first row whose user code or full name equals the
                // input exactly wins; e.g. input "A1" picks the row with user code "A1" over
                // "A10".
                foreach (var row in data)
                {
                    if ((string)queryParma["usercode"] == (string)row["usercode"])
                    {
                        return row;
                    }
                    else if ((string)queryParma["fullname"] == (string)row["fullname"])
                    {
                        return row;
                    }
                }
                //输入查询的数据含糊不清  有商品的首位  商品代码   助记符 简易盘点中商品代码和商品助记符放在一起处理
                HashObject returnmore = new HashObject();
                // When no row matches exactly, an object whose usercode is "*" is returned so the
                // caller can tell the result was ambiguous.
                returnmore["usercode"] = "*";//给返回的结构赋值，做采集多条查询使用
                return returnmore;
            }

        }

        #endregion

        /// <summary>
        /// 判断是否用功能重新载入单据
        /// </summary>
        /// <param name="billType"></param>
        /// <returns></returns>
        public static bool IfDraftBill(DbHelper dbHelper, int? billnumberId, int billType)
        {

            Galbenia.Web.Script.IHashObjectList billList;

            // A null billnumberId or one of 0 or less counts as an unsaved bill and returns true;
            // NewGoodsBill and NewMoneyBill start bills at -1.
            if (!((billnumberId ?? -1) > 0)) return true; //防止传入未保存的单据

            billList = new Galbenia.Web.Script.HashObjectList();
            // Bill type 203 reads its draft flag from serialadjustindex; every other type reads it
            // from billindex.
            if (billType == 203)
            {
                dbHelper.AddParameter("@billnumberid", billnumberId);
                dbHelper.AddParameter("@billtype", billType);
                billList = dbHelper.Select("select draft from serialadjustindex where billnumberid=@billnumberid and billtype = @billtype");
            }
            else
            {
                dbHelper.AddParameter("@billnumberid", billnumberId);
                dbHelper.AddParameter("@billtype", billType);
                billList = dbHelper.Select("select draft from billindex where billnumberid=@billnumberid and billtype = @billtype");
            }

            // No matching row, or more than one, also returns true.
            if (!(billList.Count == 1)) return true;
            // The method returns false only when exactly one index row exists and its draft flag
            // is false.
            if ((bool)billList[0]["draft"])
            {
                return true;
            }
            return false;
        }
    }
}
