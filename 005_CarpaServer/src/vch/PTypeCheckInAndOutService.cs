/*
 * Backs the goods check page. Initialize puts the page's data into Context: today's date, the
 * operator, the paged item source, the unique codes already checked, whether manual unique-code
 * checking applies, the voucher header when unique management is on, a permission flag and the
 * enabled extra barcode types. CheckData turns the summed quantity difference and the branch's
 * business config into an allow-or-block code. SaveData first confirms the voucher still exists,
 * is unposted and has an audit record. It then rewrites the voucher's checked quantities and
 * unique codes in one transaction. SqlText doubles single quotes in most text values spliced into
 * the SQL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.vch
{

    #region *** 收发业务服务类 PTypeCheckInAndOutService ***
    /// <summary>
    /// 收发业务窗口服务类
    /// </summary>
    public class PTypeCheckInAndOutService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Server local time, written as year-month-day text.
            Context["opdate"] = DateTime.Now.ToString("yyyy-MM-dd");
            Context["operator"] = PageParams.GetValue<string>("inputnoname");

            // The source keeps PageParams itself, so the grid query reads VchCode and IsOrder from
            // the same page parameters as the rest of this method.
            Context["PTypeData"] = new PTypeCheckInAndOutDataSource(PageParams);
         
            //已复核的唯一码列表
            Context["UniqeList"] = GetHasCheckUniqueCodeList(PageParams);

            //调配单、收发业务单是否需要手工复核
            Context["uniquesetting"] = CheckUniqueSetting(PageParams.GetValue<int>("VchType", 0));


            // DlyNdxObj is set only when unique management is on; otherwise the key is never added
            // to Context.
            bool useUniqueManage = VchServiceUtils.UseUniqueManageType;
            Context["UseUniqueManage"] = useUniqueManage;
            if (useUniqueManage)
            {
                Context["DlyNdxObj"] = GetDlyNdx(PageParams);
            }

            //当前已复核的条码
            Context["CurUniqueList"] = GetUniqueCodeList(PageParams);

            // Both VchType reads default to 0. No case in GetPower or CheckUniqueSetting matches
            // 0, so a missing type gives false for both.
            Context["HasJHPower"] = GetPower(PageParams.GetValue<int>("VchType", 0));

            //当前启用的多条码
            Context["MultiBarInfo"] = GetMultiBarInfo();
        }

        /// <summary>
        /// 是否具有权限。
        /// </summary>
        /// <param name="vchType">单据类型。</param>
        /// <returns>是，否。</returns>
        private bool GetPower(int vchType)
        {
            // Maps a voucher type to the current user's matching UserLimit flag. Types 232 and 224
            // share one flag, and any unlisted type returns false.
            bool power = false;
            switch (vchType)
            {
                case 34: //采购入库 
                    power = UserLimit.CGRKD_JH;
                    break;
                case 6:
                    power = UserLimit.CGTHD_JH;
                    break;
                case 11: //销售出库
                    power = UserLimit.XSCKD_JH;
                    break;
                case 45: //销售退货
                    power = UserLimit.XSTHD_JH;
                    break;
                case 17://调配单
                    power = UserLimit.TJDBD_JH;
                    break;
                case 21:
                    power = UserLimit.BJDBD_JH;
                    break;
                case 218: //调配单（调拨）配货
                    power = UserLimit.TJPHD_JH;
                    break;
                case 212://调拨单退货
                    power = UserLimit.BJPHD_JH;
                    break;
                case 222: //进门收配货单
                    power = UserLimit.JMSPHD_JH;
                    break;
                case 234: //进门收退货单
                    power = UserLimit.JMSTHD_JH;
                    break;
                case 232://盘点出库
                case 224://盘点入库
                    power = UserLimit.PHYS_JH;
                    break;
                case 251://其他出库单
                    power = UserLimit.QTCKD_JH;
                    break;
                case 252://其他入库单
                    power = UserLimit.QTRKD_JH;
                    break;

            }
            return power;
        }

        /// <summary>
        /// 多条码资料
        /// </summary>
        /// <returns>多条码资料</returns>
        private IHashObjectList GetMultiBarInfo()
        {
            // Lists the display name of every barcode type except BarTypeID 1. The helper is
            // disposed when the using block exits.
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                string strSql = "SELECT DisplayBarName,BarTypeID FROM PtypeBarType WHERE BarTypeID <> 1";
                return dbhelper.Select(strSql);
            }
        }


        /// <summary>
        /// 收发业务，调配单是否需要手工输入复核。
        /// </summary>
        /// <param name="vchType">单据类型。</param>
        /// <returns>单据是否需要手工复核的参数值。</returns>
        private bool CheckUniqueSetting(int vchType)
        {
            // Two gates apply. The type must be one of the eight listed, and then the global
            // UseUnique setting must also be on. For example, type 11 with UseUnique false gives
            // false, and type 17 gives false without reading the setting.
            bool needCheckUnique = false;
            switch (vchType)
            {
                //以下单据需要输入复核。
                case 11://销售出库单
                case 45://销售入库（退货）单
                case 212://调拨入库单
                case 218://调拨出库单
                case 222://进门收配货单
                case 224://盘点入库单
                case 232://盘点出库单
                case 234://进门收退货单
                    needCheckUnique = true;
                    break;
                default:
                    needCheckUnique = false;
                    break;
            }

            //如果需要复核，还需判断参数是否设置为：不需要复核！
            if (needCheckUnique)
            {
                needCheckUnique = VchServiceUtils.UseUnique;
            }

            return needCheckUnique;
        }



        /// <summary>
        /// 检查数据是否允许保存
        /// </summary>
        /// <param name="diffNum">相差量之和</param>
        /// <param name="param">参数</param>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public int CheckData(decimal diffNum, IHashObject param)
        {
            // Returns 0 to allow saving. It returns 2 when items are under-scanned (diffNum > 0)
            // and the config blocks that, or 1 when over-scanned (diffNum < 0) and the config
            // blocks that. For example, diffNum 3 with the less flag set gives 2, and diffNum -1
            // with the more flag unset gives 0.
            int retValue = 0;
            // The config row is chosen by branch id and by getBusinessType applied to VchType read
            // as text. A type that getBusinessType does not list maps to BusinessType 0.
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                //获取业务参数
                IHashObject bizParams = dbhelper.SelectFirstRow(string.Format(@"SELECT MoreUnallowedSave,LessUnallowedSave FROM dbo.BusinessConfig WHERE BranchID = '{0}' AND BusinessType = {1} ",
                    SqlText(param.GetValue<string>("branchid", "")), getBusinessType(param.GetValue<string>("VchType", ""))));
                // When no config row matches, the flag lookups below read from an empty object
                // rather than null.
                if (bizParams == null)
                {
                    bizParams = new HashObject();
                }

                IHashObject bizParm = bizParams;

                //还有多少量未处理，若diffNum>0则为少扫，大于：少扫，小于：多扫
                if (diffNum > 0)
                {
                    retValue = (bizParm.GetValue<bool>("lessunallowedsave")) ? 2 : 0;
                }
                else if (diffNum < 0)
                {
                    retValue = (bizParm.GetValue<bool>("moreunallowedsave")) ? 1 : 0;
                }
                else
                {
                    retValue = 0;
                }
            }

            return retValue;
        }

        [WebMethod]
        public bool SaveData(IList list, IHashObject pageParams, IList uniqueList)
        {
            // CheckBillStateBeforeSave runs before the try block, so only errors from the
            // statements inside the transaction become a false return.
            bool ret = true;
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                //第一步：保存前检查单据状态以及是否进入审核流向情况。
                CheckBillStateBeforeSave(dbhelper, pageParams.GetValue<bool>("IsOrder"), pageParams["VchCode"].ToString());

                //1.先删除已可能存在的相应单据数据；
                //2.保存数据。
                string sqlstr = "delete ptypeuniquecheck where vchcode='" + SqlText(pageParams["VchCode"]) + "' and isorder=" + pageParams.GetValue<int>("IsOrder").ToString() + ";";
                // The delete and all inserts are sent as one batch, so the voucher's old check
                // rows are replaced, not added to. For example, rows with checknum 5, 0 and 2
                // produce two inserts.
                string insertsql = "";
                foreach (IHashObject rw in list)
                {
                    // Rows with zero or negative counts are skipped, so after the delete they have
                    // no record at all.
                    if (rw.GetValue<float>("checknum") > 0)
                    {
                        insertsql = insertsql + "insert into ptypeuniquecheck(vchcode,ptypeid,colorid,sizeid,checknum,isorder) ";
                        insertsql = insertsql + "values('" + SqlText(pageParams["VchCode"]) + "'";
                        insertsql = insertsql + ", '" + SqlText(rw["ptypeid"]) + "'";
                        insertsql = insertsql + ",'" + SqlText(rw["colorid"]) + "'";
                        insertsql = insertsql + ",'" + SqlText(rw["sizeid"]) + "'";
                        // checknum is written as a quoted text literal, and IsOrder is written as
                        // the integer 0 or 1.
                        insertsql = insertsql + ",'" + SqlText(rw["checknum"]) + "'";
                        insertsql = insertsql + "," + pageParams.GetValue<int>("IsOrder").ToString() + ");";
                    }
                }

                // The batch, the unique-code delete and the re-save share one transaction, so a
                // failure in any of them rolls all of them back.
                dbhelper.BeginTransaction();
                try
                {
                    dbhelper.ExecuteNonQuerySQL(sqlstr+insertsql);//执行

                    //删除对应的唯一码信息
                    dbhelper.ExecuteNonQuerySQL(string.Format("delete ptypeuniquecode where vchcode = '{0}'", SqlText(pageParams["VchCode"])));
                    // The unique-code delete above ignores the order flag, but codes are written
                    // back only when IsOrder is false. Saving an order therefore leaves the
                    // voucher with no unique codes.
                    if (!pageParams.GetValue<bool>("IsOrder"))
                    {
                        //保存唯一码信息
                        UpdateUniqueCode(dbhelper, pageParams["VchCode"].ToString(), uniqueList);
                    }
                    dbhelper.CommitTransaction();
                }
                catch
                {
                    // The exception is swallowed; callers see only the false return.
                    dbhelper.RollbackTransaction();
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// 检查条码是否已复核
        /// </summary>
        [NeedSyncProxy, WebMethod]
        public void CheckUniqueHasOut(string uniqueCode, IHashObject DlyNdxObj, IHashObject PtypeObj)
        {
            // Checks one scanned code for the item in PtypeObj against the voucher header fields
            // in DlyNdxObj, the shape GetDlyNdx loads. The product id is read from key typeid. The
            // result and message go to VchServiceUtils.CheckError, since this method returns
            // nothing.
            string infoMsg = "";
            string ptypeid = PtypeObj.GetValue<string>("typeid");
            int colorid = PtypeObj.GetValue<int>("colorid");
            int sizeid = PtypeObj.GetValue<int>("sizeid");

            bool hasOut =
                VchServiceUtils.CheckUniqueHasOut(DlyNdxObj.GetValue<string>("vchcode"),//要检查的出入库单据的vchcode
                                                  DlyNdxObj.GetValue<string>("vchtype"),//单据类型
                                                  DlyNdxObj.GetValue<string>("branchid"),//单据的branchid
                                                  DlyNdxObj.GetValue<string>("branchid2"),//单据的branchid2
                                                  DlyNdxObj.GetValue<string>("btypeid"),//往来单位
                                                  ptypeid,//商品
                                                  colorid,//颜色
                                                  sizeid,//尺码
                                                  uniqueCode,//条码
                                                  out infoMsg);

            VchServiceUtils.CheckError(hasOut, infoMsg);

        }

        /// <summary>
        /// 获取当前单据业务类型 配货,退货,调配,销售，采购，批发，配送，调拨，盘点，返利
        /// </summary>
        /// <param name="vchType">单据编号</param>
        /// <returns></returns>
        private int getBusinessType(string vchType)
        {
            //盘点单时加入更改哪个机构的盘点账册类型权限
            int businessType = 0;
            // Maps a voucher type given as text to a BusinessConfig business type: 1 to 5 for the
            // listed groups, and 0 for anything else, including an empty string. The switch
            // compares whole strings, so "011" or " 11" also give 0.
            switch (vchType)
            {
                case "6"://采购入库
                case "7"://采购退货
                case "34"://采购入库退货单
                    businessType = 1;
                    break;
                case "8"://销售出库
                case "11"://销售出库
                case "24"://销售退货
                case "45":
                    businessType = 2;
                    break;
                case "12"://调价单
                case "100"://调价单
                    businessType = 5;
                    break;
                case "9"://批发出库汇总单
                case "14":
                case "16"://批发出库
                case "17":
                case "21":
                case "57"://配货单/配送单/退货单
                case "70":
                case "126"://销售出库
                case "139"://批发出库
                case "150":
                case "251"://其他出库单
                case "252"://其他入库单
                    businessType = 3;
                    break;
                case "211"://入库调拨单
                case "212":
                case "218"://调配/调拨单
                case "221"://采购入库单
                case "222"://采购退货单
                case "223"://卖场订货单
                case "234"://卖场退货
                case "230":
                case "232"://零售系统出库跟盘点出库共用盘点出库账册权限
                    businessType = 4;
                    break;
            }
            return businessType;
        }

        /// <summary>
        /// 保存前检查单据状态。
        /// </summary>
        /// <param name="dbhelper">数据访问辅助对象。</param>
        /// <param name="isOrder">是否订货。</param>
        /// <param name="vchcode">单号id。</param>
        private void CheckBillStateBeforeSave(DbHelper dbhelper, bool isOrder, string vchcode)
        {
            // Orders are looked up in DlyNdxOrder and other vouchers in DlyNdx. The checks run in
            // order: the header row exists, its draft value is not 2, and an auditingbill row
            // exists. For that last check, BillIndexType is 0 for orders and 1 otherwise.
            string tableName = isOrder ? "DlyNdxOrder" : "DlyNdx";
            //单据是否已经过账、删除。
            IHashObject dlyNdxObj = dbhelper.SelectFirstRow(string.Format("Select * From {1} Where vchcode='{0}'", SqlText(vchcode), tableName));
            //单据不存在时，返回 错误。
            VchServiceUtils.CheckError(dlyNdxObj == null, "单据已被删除，无法继续处理！");
            //单据已经过账时，返回 错误。
            VchServiceUtils.CheckError(dlyNdxObj.GetValue<int>("draft") == 2, "单据已经过账，无法继续处理！");

            //第二步：单据是否进入审核流向。
            IHashObject auditingbillObj = dbhelper.SelectFirstRow(string.Format("select * from auditingbill where VchCode = '{0}' AND BillIndexType = {1}", SqlText(vchcode), isOrder ? "0" : "1"));
            //单据没有进入审核流程时，返回错误。
            VchServiceUtils.CheckError(auditingbillObj == null, "单据未进入审核流程，无法继续处理！");




        }

        /// <summary>
        /// 删除复核数量数据
        /// </summary>
        /// <param name="vchcode">单据ID</param>
        /// <param name="isorder">是否订单</param>
        public static void DeleteUniqueCheck(int vchcode, bool isorder)
        {
            // Removes the check counts for one voucher and order flag, using its own helper
            // outside any transaction. The flag is written as 1 or 0, the same integer form
            // SaveData stores.
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                string forder = isorder ? "1" : "0";
                string sqlstr = "delete ptypeuniquecheck where vchcode='" + vchcode.ToString() + "' and isorder=" + forder + ";";
                dbhelper.ExecuteNonQuerySQL(sqlstr);
            }
        }

        /// <summary>
        /// 判断单据是否存在未复核商品
        /// </summary>
        /// <param name="vchcode">单据ID</param>
        /// <returns></returns>
        public static bool GetPtypeExistForCheckInOrOut(int vchcode, bool isorder)
        {
            // Returns true when the grid's detail procedure returns at least one row for this
            // voucher. A null or empty table gives false, so the result depends entirely on what
            // that procedure returns.
            bool retviewed = false;
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                string forder = isorder ? "1" : "0";
                dbhelper.AddParameter("@VchCode", vchcode);
                dbhelper.AddParameter("@IsOrder", isorder);
                DataTable dt = dbhelper.ExecuteProcedure("FN_GetNdxDetailForCheckInAndOut");
                if (dt != null && dt.Rows.Count > 0)
                {
                    retviewed = true;
                }
            }
            return retviewed;
        }

        #region 获取唯一码信息

        /// <summary>
        /// 已复核的唯一码列表。
        /// </summary>
        /// <param name="queryParams">传入查询参数。</param>
        /// <returns></returns>
        private IList GetHasCheckUniqueCodeList(IHashObject queryParams)
        {
            // Wraps each returned row in its own object keyed by the row's uniquecode. For
            // example, a row with code A1 becomes a one-entry map of A1 to that row. This is the
            // same key-per-code layout that UpdateUniqueCode walks when saving.
            IList resultList = new HashObjectList();
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList hasCheckUniques = dbhelper.Select(
                    string.Format(@"exec FN_GetHasCheckUniqueCodeList '{0}',{1}", SqlText(queryParams["VchCode"]), queryParams.GetValue<int>("IsOrder").ToString()));
                IHashObject onePtypeUnique;
                foreach (IHashObject ieOne in hasCheckUniques)
                {
                    onePtypeUnique = new HashObject();
                    onePtypeUnique.Add(ieOne["uniquecode"].ToString(), ieOne);
                    resultList.Add(onePtypeUnique);
                }

            }
            return resultList;
        }

        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <param name="pageParams">参数集</param>
        /// <returns></returns>
        private IHashObject GetDlyNdx(IHashObject pageParams)
        {
            // Reads only the non-order header table. The five columns are the ones
            // CheckUniqueHasOut reads from DlyNdxObj.
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                return dbhelper.SelectFirstRow(string.Format(@"select vchcode,vchtype,branchid,branchid2,btypeid from dlyndx where vchcode='{0}'",
                    SqlText(pageParams["VchCode"])));
            }
        }

        /// <summary>
        /// 唯一码列表数据
        /// </summary>
        /// <param name="pageParams">参数集</param>
        /// <returns></returns>
        private IHashObjectList GetUniqueCodeList(IHashObject pageParams)
        {
            // Unlike GetHasCheckUniqueCodeList, this returns the raw product-id and code rows
            // saved for the voucher, with no order-flag filter.
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList unique = dbhelper.Select(string.Format(@"select ptypeid,uniquecode from ptypeuniquecode where vchcode='{0}'",
                    SqlText(pageParams["VchCode"])));

                return unique;
            }
        }

        /// <summary>
        /// 保存唯一码信息。
        /// </summary>
        /// <param name="dbhelper">访问数据库帮助对象。</param>
        /// <param name="vchcode">单据ID</param>
        /// <param name="uniqueList">唯一码列表</param>
        private void UpdateUniqueCode(DbHelper dbhelper, string vchcode, IList uniqueList)
        {
            // A null or empty list does nothing. Each entry maps unique codes to detail objects,
            // and values that are not a HashObject are skipped. Each code is saved by one
            // procedure call on the caller's helper, so it runs inside SaveData's transaction.
            if (uniqueList != null && uniqueList.Count > 0)
            {
                foreach (IHashObject obj in uniqueList)
                {
                    foreach (KeyValuePair<string, object> kvp in obj)
                    {
                        HashObject proDetail = kvp.Value as HashObject;
                        if (proDetail != null)
                        {
                            string ptypeid = proDetail.GetValue<string>("ptypeid");
                            int colorid = proDetail.GetValue<int>("colorid");
                            int sizeid = proDetail.GetValue<int>("sizeid");
                            string uniquecode = kvp.Key;
                            dbhelper.ExecuteReturnValueProcedure("FN_UpdatePtypeUniqueCode", vchcode, ptypeid, colorid, sizeid, uniquecode);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // Doubles single quotes so a value stays inside its quoted literal; for example, a'b
            // becomes a''b. A null value becomes an empty string.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

    }
    #endregion
}
