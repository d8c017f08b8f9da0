/*
 * Serves a VIP card management page. Initialize puts default dates, the card list data source and
 * per-user permission flags into Context, and the web methods act on batches of selected card
 * rows. Each batch operation (disable, enable, report loss, restore, cancel, delete, clear
 * password) walks the rows and runs its guard checks in a fixed order. A row that passes gets a
 * fresh UpdateTag from XW_GetUpdateTag and then has its change written into vipcards. A row that
 * fails is skipped and described by one line of the returned message, so an empty string means
 * every row was written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vip
{
    /// <summary>
    /// Paged data source whose query is delegated to ZalbenixQryFocusClientForListDataSourceHelper,
    /// using the connection string of the current user.
    /// </summary>
    [Serializable]
    [Galbenia.Web.Script.DelayQueryAttribute]
    public class ZalbenixQryFocusClientForListDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Keeps the caller's parameter object as queryParams, which DoQuery later passes unchanged
        /// to the helper.
        /// </summary>
        public ZalbenixQryFocusClientForListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        /// <summary>
        /// Builds a helper on the pager's DbHelper on every query, so no state is carried between
        /// pages.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            var helper = new ZalbenixQryFocusClientForListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// Registers qty, Salemoney and RetailTotal as the summary columns of this source; the
        /// names must match columns returned by the helper's query.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Salemoney");
            items.Add("RetailTotal");
        }
    }

    /// <summary>
    /// Page service for VIP cards. Every web method here opens its own DbHelper, so a guard check
    /// and the update that follows it run on separate connections.
    /// </summary>
    public class ZalbenixCardManageService : PageService
    {
        /// <summary>
        /// Fills Context once per page load; base.Initialize runs first so the page parameters and
        /// Context are ready before they are read below.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // These are the same fallbacks VipCardManageDS uses when the page parameters carry no
            // BeginDate or EndDate.
            Context["BeginDate"] = AppUtils.CheckMonthProcDate();
            Context["EndDate"] = AppUtils.GetCruDate();

            #region 初始化vipcardmanage 数据=

            // VipCardManageDS is given PageParams itself, not a copy, so its constructor's writes
            // to the filter keys also change PageParams.
            Context["VipCardManageDS"] = new VipCardManageDS(PageParams);
            // IsHavePLFC runs a database query here, so every page load costs one EmployeePower
            // lookup unless the user ID is 00000.
            Context["VIPPLFK"] = IsHavePLFC();
            Context["VIPFK"] = UserLimit.VIPFKGL_FK;
            Context["VIPFKGL_XG"] = UserLimit.VIPKGL_XG;
            Context["VIPFKGL_TY"] = UserLimit.VIPKGL_TY;
            Context["VIPFKGL_QY"] = UserLimit.VIPFKGL_QY;
            Context["VIPFKGL_GS"] = UserLimit.VIPFKGL_GS;
            Context["VIPFKGL_HF"] = UserLimit.VIPFKGL_HF;
            Context["VIPFKGL_ZF"] = UserLimit.VIPKGL_ZF;
            Context["VIPFKGL_DELETE"] = UserLimit.VIPKGL_SC;
            Context["VIPFKGL_XGJF"] = UserLimit.VIPKGL_XGJF;
            Context["VIPFKGL_JFZCZ"] = UserLimit.VIPKGL_JFZCZ;
            Context["VIPFKGL_QKVIPMM"] = UserLimit.VIPKGL_QKVIPMM;
            Context["VIPCZ"] = UserLimit.VIPFKGL_CZ;
            Context["VIPFKGL_XGVIPMM"] = UserLimit.VIPFKGL_XGVIPMM;
            Context["enablePrint"] = UserLimit.VIPFKGL_DY;
            Context["VIPFKGL_VIPKDR"] = UserLimit.VIPFKGL_VIPDR;
            Context["VIPFLGL_Excel"] = UserLimit.VIPFLGL_Excel;
            // The card-machine flag is true only when the installation uses IC cards and the user
            // also holds UserLimit.VIPFKGL_XRICK.
            Context["vipcardmachine"] = AppUtils.IsVipICCard && UserLimit.VIPFKGL_XRICK;
            #endregion
        }

        #region 判断VIP卡刷卡显示
        /// <summary>
        /// 判断VIP卡刷卡显示
        /// </summary>
        /// <param name="vipCardNo"></param>
        /// <returns></returns>
        [WebMethod]
        [Galbenia.Web.Ajax.NeedSyncProxy]
        public string VipCardId(string vipCardNo)
        {
            // Looks up a card ID by card number; a null number is sent as an empty string, so the
            // query still runs.
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@CardNo", vipCardNo ?? "");
                var result = dbHelper.ExecuteScalerSQL("select cardid from vipcards where cardno=@CardNo");
                // A card number with no matching row yields an empty string instead of null, so
                // callers only need to test for "".
                if (result == null)
                    return "";

                return result.ToString();
            }
        }
        #endregion

        #region IsHavePLFC
        /// <summary>
        /// IsHavePLFC
        /// </summary>
        /// <returns></returns>
        private bool IsHavePLFC()
        {
            // The user ID 00000 gets true without any query.
            if (AppUtils.UserInfo.UserID == "00000")
            {
                return true;
            }

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Any EmployeePower row for this user with ModuleId 1009 and ActionId 000 grants
                // the permission; a count of 2 or more also returns true.
                string dbSql = "SELECT COUNT(1) FROM dbo.EmployeePower WHERE EtypeId='" + AppUtils.UserInfo.UserID + "' AND ModuleId='1009' AND ActionId='000'";
                return dbHelper.ExecuteIntSQL(dbSql) > 0;
            }
        }
        #endregion

        #region 验证是否被草稿箱和单据使用
        [WebMethod]
        public bool IsUsedInDanju(IHashObject data)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Builds one T-SQL batch that adds the row counts of three tables into @VipCount
                // and selects the total, so the whole check costs a single round trip.
                string count = "DECLARE @VipCount INT ";
                count += "SET @VipCount = 0 ";
                count += "DECLARE @count INT ";

                // The "vctypeid" key carries the card ID here, as it does in every update in this
                // class; a missing key becomes 0.
                count += "SELECT @count=COUNT(1) FROM dbo.DlyData WHERE VipCardID = " + data.GetValue<int>("vctypeid", 0) + " ";
                count += "SET @VipCount = @VipCount + @count ";

                count += "SELECT @count=COUNT(1) FROM dbo.BakDly WHERE VipCardID = " + data.GetValue<int>("vctypeid", 0) + " ";
                count += "SET @VipCount = @VipCount + @count ";

                count += "SELECT @count=COUNT(1) FROM dbo.DlyNdx WHERE VipCardID = " + data.GetValue<int>("vctypeid", 0) + " ";
                count += "SET @VipCount = @VipCount + @count ";

                // The final SELECT is the scalar that ExecuteIntSQL reads; for example counts of
                // 0, 2 and 1 give 3, which returns true.
                count += "SELECT @VipCount ";

                return db.ExecuteIntSQL(count) > 0;
            }
        }
        #endregion
        #region 停用方法
        /// <summary>
        /// 停用
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [WebMethod]
        public string TYData(IList list)
        {
            // Checks each row in order: the client-side stateid, then database status Cancelled,
            // then Dapository, then expiry. The first failing check adds a message line and skips
            // the row, so a row yields at most one message.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                var messageString = "";
                foreach (IHashObject i in list)
                {
                    // The stateid sent by the client is tested before any query, so a row already
                    // marked Cancelled costs no database call.
                    if (i.GetValue<int>("stateid") == (int)FzCharType.CardStatus.Cancelled)
                    {
                        messageString += "卡号“" + i.GetValue<string>("cardno").ToString() + "”的VIP卡已作废，无法进行停用操作" + "\n";
                        continue;
                    }
                    // The database state is re-read because the client row may be stale; both
                    // checks produce the same message.
                    if (this.VIPCardStatus(i.GetValue<int>("vctypeid"), (int)FzCharType.CardStatus.Cancelled))
                    {
                        messageString += "卡号“" + i.GetValue<string>("cardno").ToString() + "”的VIP卡已作废，无法进行停用操作" + "\n";
                        continue;
                    }
                    if (this.VIPCardStatus(i.GetValue<int>("vctypeid"), (int)FzCharType.CardStatus.Dapository))
                    {
                        messageString += "卡号“" + i.GetValue<string>("cardno").ToString() + "”的VIP卡已挂失，无法进行停用操作" + "\n";
                        continue;
                    }
                    if (this.VIPCardUnUseful(i.GetValue<int>("vctypeid")))
                    {
                        messageString += "卡号“" + i.GetValue<string>("cardno").ToString() + "”的VIP卡已过期，无法进行停用操作" + "\n";
                        continue;
                    }
                
                    object dwMaxDocid = 0;
                    // @BaseType selects the vipcards counter, and the output parameter's starting
                    // value is 0 before XW_GetUpdateTag fills it.
                    db.AddParameter("@BaseType", "VipCards");
                    db.AddOutputParameter("@UpdateTag", dwMaxDocid);
                    //执行
                    IHashObject result = db.ExecuteOutputParameterProcedure("XW_GetUpdateTag");
                    // Writes cardstate 0 together with the new tag; each row updated takes its own
                    // tag from a separate procedure call.
                    string countBillNdx = "update vipcards set cardstate = 0,UpdateTag = " + Convert.ToInt32(result["@UpdateTag"]) + " where cardid =" + i.GetValue<int>("vctypeid");
                    int count = 0;
                    count = db.ExecuteNonQuerySQL(countBillNdx);
                }
                // Holds one newline-terminated line per skipped row, in list order; an empty list
                // returns "".
                return messageString;
            }
        }
        #endregion
        #region 启用方法
        /// <summary>
        /// 启用
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [WebMethod]
        public string QYData(IList list, string HandOutDept, int isModifyAll)
        {
            // Same guards as TYData plus a card-type check at the end; a row that passes gets
            // cardstate 1 and its HandOutDept may be set as well.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                var messageString = "";
                foreach (IHashObject i in list)
                {
                    if (i.GetValue<int>("stateid") == (int)FzCharType.CardStatus.Cancelled)
                    {
                        messageString += "卡号“" + i.GetValue<string>("cardno").ToString() + "”的VIP卡已作废，无法进行启用操作" + "\n";
                        continue;
                    }
                    if (this.VIPCardStatus(i.GetValue<int>("vctypeid"), (int)FzCharType.CardStatus.Cancelled))
                    {
                        messageString += "卡号“" + i.GetValue<string>("cardno").ToString() + "”的VIP卡已作废，无法进行启用操作" + "\n";
                        continue;
                    }
                    if (this.VIPCardStatus(i.GetValue<int>("vctypeid"), (int)FzCharType.CardStatus.Dapository))
                    {
                        messageString += "卡号“" + i.GetValue<string>("cardno").ToString() + "”的VIP卡已挂失，无法进行启用操作" + "\n";
                        continue;
                    }
                    if (this.VIPCardUnUseful(i.GetValue<int>("vctypeid")))
                    {
                        messageString += "卡号“" + i.GetValue<string>("cardno").ToString() + "”的VIP卡已过期，无法进行启用操作" + "\n";
                        continue;
                    }
                    // VIPCardTypeIsStop returns true when exactly one type row with IsStop = 0
                    // matches the row's cardtypeid, and in that case the row is skipped.
                    if (VIPCardTypeIsStop(i))
                    {
                        messageString += "卡号“" + i.GetValue<string>("cardno").ToString() + "”的VIP卡类型已停用，无法进行启用操作" + "\n";
                        continue;
                    }

                    object dwMaxDocid = 0;
                    db.AddParameter("@BaseType", "VipCards");
                    db.AddOutputParameter("@UpdateTag", dwMaxDocid);
                    //执行
                    IHashObject result = db.ExecuteOutputParameterProcedure("XW_GetUpdateTag");
                    // A null HandOutDept is bound as an empty string; it is bound for the update
                    // statement built next.
                    db.AddParameter("@HandOutDept", HandOutDept ?? "");
                    // When isModifyAll is 0, HandOutDept is only filled where it is NULL or empty.
                    // For example, a card in department A keeps A while a card with no department
                    // gets the given value. Any other isModifyAll overwrites every card's
                    // department.
                    string countBillNdx = "update vipcards set HandOutDept = " + (isModifyAll == 0 ? " CASE WHEN ISNULL(HandOutDept,'') = '' THEN @HandOutDept ELSE HandOutDept END" : "@HandOutDept") + ",cardstate = 1,UpdateTag = " + Convert.ToInt32(result["@UpdateTag"]) + " where cardid =" + i.GetValue<int>("vctypeid");
                    int count = 0;
                    count = db.ExecuteNonQuerySQL(countBillNdx);
                }
                return messageString;
            }
        }
        #endregion
        #region 挂失方法
        /// <summary>
        /// 挂失
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [WebMethod]
        public string GSData(IList list)
        {
            // Report-loss variant: it checks for Disabled where TYData checks Dapository, and a
            // row that passes gets cardstate 2.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                var messageString = "";
                foreach (IHashObject i in list)
                {
                    if (i.GetValue<int>("stateid") == (int)FzCharType.CardStatus.Cancelled)
                    {
                        messageString += "卡号“" + i.GetValue<string>("cardno").ToString() + "”的VIP卡已作废，无法进行挂失操作" + "\n";
                        continue;
                    }
                    if (this.VIPCardStatus(i.GetValue<int>("vctypeid"), (int)FzCharType.CardStatus.Cancelled))
                    {
                        messageString += "卡号“" + i.GetValue<string>("cardno").ToString() + "”的VIP卡已作废，无法进行挂失操作" + "\n";
                        continue;
                    }
                    // The status checks are separate queries, so each one that runs costs a
                    // connection and a query before the update.
                    if (this.VIPCardStatus(i.GetValue<int>("vctypeid"), (int)FzCharType.CardStatus.Disabled))
                    {
                        messageString += "卡号“" + i.GetValue<string>("cardno").ToString() + "”的VIP卡已停用，无法进行挂失操作" + "\n";
                        continue;
                    }
                    if (this.VIPCardUnUseful(i.GetValue<int>("vctypeid")))
                    {
                        messageString += "卡号“" + i.GetValue<string>("cardno").ToString() + "”的VIP卡已过期，无法进行挂失操作" + "\n";
                        continue;
                    }
                    object dwMaxDocid = 0;
                    db.AddParameter("@BaseType", "VipCards");
                    db.AddOutputParameter("@UpdateTag", dwMaxDocid);
                    //执行
                    IHashObject result = db.ExecuteOutputParameterProcedure("XW_GetUpdateTag");
                    // Rows reach this update only after all four guards have passed.
                    string countBillNdx = "update vipcards set cardstate = 2,UpdateTag = " + Convert.ToInt32(result["@UpdateTag"]) + " where cardid =" + i.GetValue<int>("vctypeid");
                    int count = 0;
                    count = db.ExecuteNonQuerySQL(countBillNdx);
                }
                return messageString;
            }
        }
        #endregion
        #region 恢复方法
        /// <summary>
        /// 恢复
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [WebMethod]
        public string GFData(IList list)
        {
            // Restore variant that iterates by index and casts each element with "as". It checks
            // Cancelled on the client, then Cancelled, Disabled, card type and expiry in the
            // database, and writes cardstate 1.
            string messageString = "";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // An element that is not an IHashObject becomes null here.
                    var dataRow = (list[i] as IHashObject);
                    if (dataRow.GetValue<int>("stateid") == (int)FzCharType.CardStatus.Cancelled)
                    {
                        messageString += "卡号“" + dataRow.GetValue<string>("cardno").ToString() + "”的VIP卡已作废，无法进行恢复操作" + "\n";
                        continue;
                    }
                    if (this.VIPCardStatus(dataRow.GetValue<int>("vctypeid"), (int)FzCharType.CardStatus.Cancelled))
                    {
                        messageString += "卡号“" + dataRow.GetValue<string>("cardno").ToString() + "”的VIP卡已作废，无法进行恢复操作" + "\n";
                        continue;
                    }
                    if (this.VIPCardStatus(dataRow.GetValue<int>("vctypeid"), (int)FzCharType.CardStatus.Disabled))
                    {
                        messageString += "卡号“" + dataRow.GetValue<string>("cardno").ToString() + "”的VIP卡已停用，无法进行恢复操作" + "\n";
                        continue;
                    }
                    // Unlike QYData, the card-type check here comes before the expiry check, which
                    // changes which message a row that fails both receives.
                    if (this.VIPCardTypeIsStop(dataRow))
                    {
                        messageString += "卡号“" + dataRow.GetValue<string>("cardno").ToString() + "”的VIP卡类型已停用，无法进行恢复操作" + "\n";
                        continue;
                    }
                    if (this.VIPCardUnUseful(dataRow.GetValue<int>("vctypeid")))
                    {
                        messageString += "卡号“" + dataRow.GetValue<string>("cardno").ToString() + "”的VIP卡已过期，无法进行恢复操作" + "\n";
                        continue;
                    }
                    object dwMaxDocid = 0;
                    db.AddParameter("@BaseType", "VipCards");
                    db.AddOutputParameter("@UpdateTag", dwMaxDocid);
                    //执行
                    IHashObject result = db.ExecuteOutputParameterProcedure("XW_GetUpdateTag");
                    string countBillNdx = "update vipcards set cardstate = 1,UpdateTag = " + Convert.ToInt32(result["@UpdateTag"]) + " where cardid =" + dataRow.GetValue<int>("vctypeid");
                    int count = 0;
                    count = db.ExecuteNonQuerySQL(countBillNdx);
                }
            }
            return messageString;
        }
        #endregion
        #region 作废方法
        /// <summary>
        /// 作废
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [WebMethod]
        public string ZFData(IList list)
        {
            // Cancel variant: it checks only balance and expiry, with no state checks, and writes
            // cardstate 3 to rows that pass.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                var messageString = "";
                foreach (IHashObject i in list)
                {
                    // VIPCardIsSaveMoney is true unless the card counts as having a zero balance,
                    // so a card with money on it is never cancelled here.
                    if (VIPCardIsSaveMoney(i))
                    {
                        messageString += "卡号“" + i.GetValue<string>("cardno").ToString() + "”的VIP卡存有余额,无法进行作废操作" + "\n";
                        continue;
                    }
                    if (this.VIPCardUnUseful(i.GetValue<int>("vctypeid")))
                    {
                        messageString += "卡号“" + i.GetValue<string>("cardno").ToString() + "”的VIP卡已过期，无法进行作废操作" + "\n";
                        continue;
                    }
                    object dwMaxDocid = 0;
                    db.AddParameter("@BaseType", "VipCards");
                    db.AddOutputParameter("@UpdateTag", dwMaxDocid);
                    //执行
                    IHashObject result = db.ExecuteOutputParameterProcedure("XW_GetUpdateTag");
                    // Every row that passes both checks gets cardstate 3, whatever its state was
                    // before.
                    string countBillNdx = "update vipcards set cardstate = 3,UpdateTag = " + Convert.ToInt32(result["@UpdateTag"]) + " where cardid =" + i.GetValue<int>("vctypeid");
                    int count = 0;
                    count = db.ExecuteNonQuerySQL(countBillNdx);
                }
                return messageString;
            }
        }
        #endregion
        #region 删除方法
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [WebMethod]
        public string DeleteData(IList list)
        {
            // Marks cards as deleted instead of removing rows. A card is skipped if it holds a
            // balance or if IsUsedInDanju finds it in any of the three document tables.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                var messageString = "";
                foreach (IHashObject i in list)
                {
                    if (VIPCardIsSaveMoney(i))
                    {
                        messageString += "卡号“" + i.GetValue<string>("cardno").ToString() + "”的VIP卡存有余额,无法进行删除操作" + "\n";
                        continue;
                    }
                    // IsUsedInDanju is called in-process with the whole row, and it reads only the
                    // "vctypeid" key.
                    if (this.IsUsedInDanju(i))
                    {
                        messageString += "卡号“" + i.GetValue<string>("cardno").ToString() + "”的VIP卡已经在单据或草稿中使用,无法进行删除操作" + "\n";
                        continue;
                    }

                    object dwMaxDocid = 0;
                    db.AddParameter("@BaseType", "VipCards");
                    db.AddOutputParameter("@UpdateTag", dwMaxDocid);
                    //执行
                    IHashObject result = db.ExecuteOutputParameterProcedure("XW_GetUpdateTag");
                    // Sets Deleted = 1 and bumps UpdateTag; the row stays in vipcards.
                    string countBillNdx = "update vipcards set Deleted = 1,UpdateTag = " + Convert.ToInt32(result["@UpdateTag"]) + " where cardid =" + i.GetValue<int>("vctypeid");
                    int count = 0;
                    count = db.ExecuteNonQuerySQL(countBillNdx);
                }
                return messageString;
            }
        }
        #endregion
        #region 清空密码
        /// <summary>
        /// 清空密码
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        [WebMethod]
        public string UpdatePwdEmpty(IList list)
        {
            // Clears the password only for rows whose client-side stateid equals CardStatus.Using
            // and that are not expired. This state is not re-read from the database.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                var messageString = "";
                foreach (IHashObject i in list)
                {
                    // Any state other than Using, including a missing stateid, is rejected by this
                    // check.
                    if (i.GetValue<int>("stateid") != (int)FzCharType.CardStatus.Using)
                    {
                        messageString += "卡号“" + i.GetValue<string>("cardno").ToString() + "”的VIP卡为非使用状态，无法进行清空密码操作" + "\n";
                        continue;
                    }
                    if (this.VIPCardUnUseful(i.GetValue<int>("vctypeid")))
                    {
                        messageString += "卡号“" + i.GetValue<string>("cardno").ToString() + "”的VIP卡已过期，无法进行清空密码操作" + "\n";
                        continue;
                    }
                    object dwMaxDocid = 0;
                    db.AddParameter("@BaseType", "VipCards");
                    db.AddOutputParameter("@UpdateTag", dwMaxDocid);
                    //执行
                    IHashObject result = db.ExecuteOutputParameterProcedure("XW_GetUpdateTag");
                    // The password becomes an empty string rather than NULL.
                    string countBillNdx = "update vipcards set [PassWord] = '',UpdateTag = " + Convert.ToInt32(result["@UpdateTag"]) + " where cardid =" + i.GetValue<int>("vctypeid");
                    int count = 0;
                    count = db.ExecuteNonQuerySQL(countBillNdx);
                }
                return messageString;
            }
        }
        #endregion
        #region 验证VIP卡类型是否禁用
        /// <summary>
        /// 验证VIP卡类型是否禁用
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod]
        public bool VIPCardTypeIsStop(IHashObject data)
        {
            // Reads only cardtypeid from the row; a missing key is sent as the string "0".
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The value is bound as a parameter, so the card-type ID is not spliced into the
                // SQL text.
                dbHelper.AddParameter("@OrderID", data.GetValue<string>("cardtypeid", "0"));
                string str = "SELECT COUNT(1) FROM dbo.VipCardTypes WHERE IsStop=0 AND OrderID=@OrderID";
                int result = dbHelper.ExecuteIntSQL(str);
                // Returns true only for a count of exactly 1; zero matching types returns false.
                return result == 1 ? true : false;
            }
        }
        #endregion

        #region 方法：VIPCardStatus
        /// <summary>
        /// 方法：VIPCardStatus
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="cardStatus"></param>
        /// <returns></returns>
        [WebMethod]
        public bool VIPCardStatus(int cardId, int cardStatus)
        {
            // True when exactly one VipCards row has this ID and this cardstate; the other
            // overload returns the raw state instead.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string dbSql = "SELECT COUNT(1) FROM dbo.VipCards WHERE cardstate=" + cardStatus.ToString() + " AND CardID=" + cardId.ToString();
                // Both values are ints formatted into the SQL text, so only digits and a sign can
                // enter the query.
                return dbHelper.ExecuteIntSQL(dbSql) == 1 ? true : false;
            }
        }
        #endregion
        #region 方法：VIPCardStatus
        /// <summary>
        /// 方法：VIPCardStatus
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        [WebMethod]
        public int VIPCardStatus(int cardId)
        {
            // Returns the cardstate of the card as read by ExecuteIntSQL.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string dbSql = "SELECT cardstate FROM dbo.VipCards WHERE CardID=" + cardId.ToString();
                return dbHelper.ExecuteIntSQL(dbSql);
            }
        }
        #endregion
        #region 方法：VIPCardManage_VIPCardUnUseful
        /// <summary>
        /// 方法：VIPCardManage_VIPCardUnUseful
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        [WebMethod]
        public bool VIPCardUnUseful(int cardId)
        {
            // Delegates the expiry decision to VipPageHelper.VIPCardUnUseful; a DbHelper is
            // created and disposed around the call but is not passed in.
            using (AppUtils.CreateDbHelper())
            {
                return VipPageHelper.VIPCardUnUseful(cardId);
            }
        }
        #endregion
        #region 方法：VIPCardManage_VIPCardDeptIsNull
        /// <summary>
        /// 方法：VIPCardManage_VIPCardDeptIsNull
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        [WebMethod]
        public bool VIPCardDeptIsNull(int cardId)
        {
            // True when the card's HandOutDept reads back as an empty string; QYData's isModifyAll
            // = 0 branch applies the same empty test inside SQL.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string dbSql = "SELECT HandOutDept FROM dbo.VipCards WHERE CardID=" + cardId.ToString();
                return string.IsNullOrEmpty(dbHelper.ExecuteScalerSQL(dbSql).ToString()) ? true : false;
            }
        }
        #endregion
        #region 方法：VIPCardManage_VIPCardIsSaveMoney
        /// <summary>
        /// 方法：VIPCardManage_VIPCardIsSaveMoney
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod]
        public bool VIPCardIsSaveMoney(IHashObject data)
        {
            // Binds "vctypeid" as a string parameter, defaulting to "0", and reuses it as @CardID
            // in every subquery of the batch.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@CardID", data.GetValue<string>("vctypeid", "0"));
                // If the branch of the card's type exists with iniover = 0, the card needs both
                // SaveMoney and YearIniMoney equal to 0 to count as empty. Otherwise only
                // SaveMoney = 0 is required.
                string dbSql = @" IF( EXISTS(SELECT BranchID FROM dbo.Branch AS b WHERE b.BranchID = (SELECT vt.BranchID FROM dbo.VipCards AS vc LEFT JOIN dbo.VipCardTypes AS vt ON vt.OrderID=vc.CardTypeID WHERE CardID=@CardID ) AND b.iniover=0 ) )
                                                 BEGIN
	                                                 SELECT COUNT(1) AS c FROM dbo.VipCards WHERE SaveMoney=0 AND CardID=@CardID AND YearIniMoney=0
                                                 END
                                                 ELSE
                                                 BEGIN
 	                                                SELECT COUNT(1) FROM dbo.VipCards WHERE SaveMoney=0 AND CardID=@CardID
                                                 END";
                // The result is inverted, so a count of 1 (empty card) gives false. A count of 0,
                // which includes a card ID with no row, gives true and blocks cancel and delete.
                return dbHelper.ExecuteIntSQL(dbSql) == 1 ? false : true;
            }
        }
        #endregion
        #region XGMMData
        /// <summary>
        /// Sets a new VIP password. It takes a fresh UpdateTag and writes it to the card first,
        /// then calls FZChangeVipPassWord with the new password and the card number and returns
        /// that procedure's return value.
        /// </summary>
        [Galbenia.Web.Ajax.WebMethod]
        public int XGMMData(IHashObject data)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                object dwMaxDocid = 0;
                db.AddParameter("@BaseType", "VipCards");
                db.AddOutputParameter("@UpdateTag", dwMaxDocid);
                //执行
                IHashObject result = db.ExecuteOutputParameterProcedure("XW_GetUpdateTag");
                // The tag update runs before the password procedure and is not undone by anything
                // here, so the tag changes whatever value the procedure returns.
                string countBillNdx = "update vipcards set UpdateTag = " + Convert.ToInt32(result["@UpdateTag"]) + " where cardid =" + data.GetValue<int>("vctypeid");
                db.ExecuteNonQuerySQL(countBillNdx);
                var ret = 0;
                // The card is identified by "cardno" here, while the tag update above uses
                // "vctypeid"; both keys must describe the same card.
                ret = db.ExecuteReturnValueProcedure("FZChangeVipPassWord", data["password"].ToString(), data["cardno"].ToString());

                return ret;
            }
        }
        #endregion
        #region 充值

        /// <summary>
        /// 充值
        /// </summary>
        [WebMethod]
        public int DYCZ(IHashObject data)
        {
            //充值日期	Czrq
            //充值类型	Yhtype
            //充值卡	Cardid
            //经手人	Jsrid
            //结算方式	Atypeid
            //充值金额	Je
            //充值赠送	Czzs
            //备注	Bz
            int ret = 0;
            // Tops up a card through FZCardsFillMoneyPro and returns the procedure's return value,
            // or 0 if the call never sets it.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string yhtype = "";
                // Arguments are passed in the procedure's positional order. The amount goes
                // through its string form, so "100.5" becomes 100.5, and the recharge type is sent
                // as an empty string.
                ret = dbHelper.ExecuteReturnValueProcedure("FZCardsFillMoneyPro", data["czrq"].ToString(), data["cardid"].ToString(), data["jsrid"].ToString(), data["atypeid"].ToString(), yhtype, Convert.ToDouble(data["je"].ToString()), 0, data["bz"].ToString(), 0);

            }
            return ret;
        }


        #endregion


        #region 更新基本数据
        [Galbenia.Web.Ajax.WebMethod]
        public void UpdateBaseInfo()
        {
        }

        #endregion
    }

    #region VipCardManageDataSource
    /// <summary>
    /// 组成 VipCardManageDataSource 的摘要说明
    /// </summary>
    [Serializable]
    public class VipCardManageDS : XWDbPagerDataSource
    {
        /// <summary>
        /// Default source for the card list. It reuses the page parameter object and resets its
        /// filter keys, so the first query always starts unfiltered.
        /// </summary>
        public VipCardManageDS(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // BeginDate and EndDate supplied by the caller are kept; only missing keys get the
            // month-processing date and the current date.
            this.queryParams["BeginDate"] = queryParams.ContainsKey("BeginDate") ? queryParams["BeginDate"] : AppUtils.CheckMonthProcDate();
            this.queryParams["EndDate"] = queryParams.ContainsKey("EndDate") ? queryParams["EndDate"] : AppUtils.GetCruDate();
            // These filters are always overwritten with "", even when the caller supplied values,
            // because later filtering is expected to set them again.
            this.queryParams["cardno"] = "";

            this.queryParams["cardid"] = "";
            this.queryParams["CardType"] = "";
            this.queryParams["StateId"] = "";
            this.queryParams["BCtypeid"] = "";
            this.queryParams["HolderName"] = "";
            this.queryParams["HolderTel"] = "";
            // Operators marked IsJmOperator are limited to their own branch through handoutdept;
            // everyone else starts with no department filter.
            this.queryParams["handoutdept"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID : "";
        }

        /// <summary>
        /// Maps queryParams onto the parameters of FN_FZGetVipCard, which returns the page's data
        /// table.
        /// </summary>
        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            string temp = "";

            temp = AppUtils.UserInfo.BranchID.ToString().Substring(0, 5) == "00004" ? AppUtils.UserInfo.BranchID.ToString() : "";

            // Also sends @isJms = 1 for IsJmOperator users, alongside the handoutdept filter set
            // in the constructor.
            dbHelper.AddParameter("@isJms", AppUtils.UserInfo.IsJmOperator ? 1 : 0);
            dbHelper.AddParameter("@BeginDate", queryParams["BeginDate"].ToString());
            dbHelper.AddParameter("@EndDate", queryParams["EndDate"].ToString());
            dbHelper.AddParameter("@Typeid", queryParams["CardType"]);
            // Only cardno is guarded with a key test; the other keys are assumed present because
            // the constructor sets them.
            dbHelper.AddParameter("@CardNo", queryParams.Keys.Contains("cardno") ? queryParams["cardno"] : "");
            dbHelper.AddParameter("@State", queryParams["StateId"]);
            dbHelper.AddParameter("@BranchId", queryParams["handoutdept"]);
            dbHelper.AddParameter("@HolderName", queryParams["HolderName"]);
            dbHelper.AddParameter("@Phone", queryParams["HolderTel"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);
            // The current user ID is passed as @OperatorId, so the procedure receives the operator
            // along with the filters.
            DataTable myDataTable = dbHelper.ExecuteProcedure("FN_FZGetVipCard");
            return myDataTable;
        }
    }
    #endregion
}
