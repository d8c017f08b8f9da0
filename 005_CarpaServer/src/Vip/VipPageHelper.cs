/*
 * Saves, deletes, stops and starts VIP card types and single VIP cards, checks whether a card's
 * points may be turned into stored value, scrambles voucher passwords, and serves an import page.
 * Each helper method opens its own DbHelper, and the multi-step saves run inside one transaction
 * that is rolled back when any step reports failure. Saving a card type first calls a type
 * procedure, then rewrites its top-up discount rules and product point rules, then calls the
 * points-settings procedure, and commits only after all of them succeed. Stopping a card or card
 * type takes a fresh UpdateTag from XW_GetUpdateTag before touching VipCards. The import service
 * and its paging source share one static file field, which the source clears on construction and
 * UploadData fills.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;



namespace CarpaServer.Vip
{
    /// <summary>
    /// 储值优惠
    /// </summary>
    public static class VipPageHelper
    {
        /// <summary>
        /// 保存数据到SQL Server 数据库
        /// </summary>
        /// <param name="data">客户端提交的数据对象</param>
        /// <returns>执行结果代码</returns>
        public static int SaveDataType(IHashObject data, IList moneyList, IList ptypeList, System.Collections.ArrayList SelPermitsBranchId, System.Collections.ArrayList EditSelBranchId)
        {
            int ReVal = 0;//返回值
            int CardTypeId = 0;//类型id
            IHashObject ExecProcReVal = new HashObject();//接收 执行存储过程 的 返回值

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Everything up to the points-settings procedure runs in this one transaction, so
                // the rule deletes and inserts below are undone together with the card type
                // change.
                dbHelper.BeginTransaction();

                //保存授权机构
                string SelBranchId = "";
                string EditSelBranchIds = "";
                // Each branch id gets a trailing comma, so ids 1 and 2 give "1,2," and an empty
                // list gives "". Both strings go to FN_FZSetVipType as text.
                for (int i = 0; i < SelPermitsBranchId.Count; i++)
                {
                    SelBranchId += SelPermitsBranchId[i].ToString() + ",";
                }
                for (int i = 0; i < EditSelBranchId.Count; i++)
                {
                    EditSelBranchIds += EditSelBranchId[i].ToString() + ",";
                }

                //执行卡类型存储过程
                ReVal = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FN_FZSetVipType",
                    out ExecProcReVal, data["mode"].ToString(), data["name"].ToString(),
                     Convert.ToInt32(data["orderid"]), Convert.ToInt16(data["type"]),
                     "1900-01-01", "2099-01-01",
                     Convert.ToBoolean(data["isstop"].ToString() == "1"),
                     data["comment"].ToString(), data["pricetypeid"].ToString(),
                    false, data.GetValue<bool>("isallowadd", false),
                    data.GetValue<int>("defaultscore", 0),
                    data.GetValue<int>("defaultstartscore", 0),
                                data.GetValue<string>("defaultmoney", "0"),
                data.GetValue<string>("atypeid", ""),
                data.GetValue<string>("ctypeid", ""), SelBranchId, EditSelBranchIds, 0,
                data.GetValue<string>("atypeid2"),
                data.GetValue<bool>("ticketflag"),//储值抵扣券
                data.GetValue<bool>("birthdayflag"),//生日当天充值
                data.GetValue<int>("integraltype"),//会员积分类型
                data.GetValue<int>("mustinputpw", 0)//储值是否输入密码
                , data.GetValue<int>("discountmode", 0));//折扣方式


                // ReVal is the return value of FN_FZSetVipType. A value of 0 or more means the
                // type row was written; negative codes are turned into messages in the else
                // branch. The rule tables are rewritten only when the mode is not "D".
                if (ReVal >= 0)
                {
                    #region 设置此类型其它信息
                    if (data["mode"].ToString() != "D")
                    {
                        // In mode "M" the existing id is taken from orderid. Otherwise the new id
                        // comes from the procedure's output parameter "outPut". Convert.ToInt16
                        // throws OverflowException above 32767.
                        if (data["mode"].ToString() == "M")
                        {
                            CardTypeId = Convert.ToInt16(data["orderid"]);
                        }
                        else
                        {
                            CardTypeId = Convert.ToInt16(ExecProcReVal["outPut"]);
                        }

                        //先删除当前卡类型对应储值优惠
                        dbHelper.ExecuteNonQuerySQL(" DELETE FROM dbo.VipFillMoneyRule WHERE OrderId = "
                            + Convert.ToInt32(data["orderid"]));
                        //保存储值优惠
                        if (moneyList != null && moneyList.Count > 0)
                        {
                            // The INSERT statements are joined into one batch and sent in a single
                            // call. Three ranges give three INSERTs, and a success is a total
                            // affected count above 0.
                            string sql = " ";
                            foreach (IHashObject o in moneyList)
                            {
                                sql += string.Format(
                                    @" INSERT INTO dbo.VipFillMoneyRule (OrderID,BeginMoney,EndMoney,GiveMoney) VALUES ({0},{1},{2},{3}) ",
                                 CardTypeId,
                                o.GetValue<int>("beginmoney"), o.GetValue<int>("endmoney"), o.GetValue<int>("givemoney"));
                            }
                            int returnVal = dbHelper.ExecuteNonQuerySQL(sql);
                            // A count of 0 or less is treated as a failed save. The transaction is
                            // rolled back before the error is raised.
                            if (returnVal <= 0)
                            {
                                dbHelper.RollbackTransaction();
                                AppUtils.CheckError(true, "储值优惠保存失败，请重新设置");
                            }
                        }

                        //先删除当前卡类型对应商品积分
                        dbHelper.ExecuteNonQuerySQL(" DELETE FROM dbo.VipPtypeRule WHERE OrderId = "
                            + Convert.ToInt32(data["orderid"]));
                        //保存商品积分
                        if (ptypeList != null && ptypeList.Count > 0)
                        {
                            string sql = " ";
                            foreach (IHashObject o in ptypeList)
                            {
                                // selectptype 1 stores fid as the product id, with single quotes
                                // doubled, and AttributeId 0. selectptype 2 stores an empty
                                // product id and fid parsed as an integer in AttributeId, so fid
                                // "15" gives ('', 15). A non-numeric fid in mode 2 makes
                                // Convert.ToInt32 throw.
                                sql += string.Format(
                                    @" INSERT INTO dbo.VipPtypeRule (OrderID,PtypeId,AttributeId ,ConsumeMoney,Integral) VALUES ({0}, '{1}',{2},{3} , {4}) ",
                                 CardTypeId,
                                 data.GetValue<int>("selectptype", 1) == 1 ? (o.GetValue<string>("fid") ?? "").Replace("'", "''") : "",
                                 data.GetValue<int>("selectptype", 1) == 2 ? Convert.ToInt32(o.GetValue<string>("fid")).ToString() : "0",
                                 o.GetValue<int>("consumemoney"),
                                 o.GetValue<decimal>("integral"));
                            }
                            int returnVal = dbHelper.ExecuteNonQuerySQL(sql);
                            if (returnVal <= 0)
                            {
                                dbHelper.RollbackTransaction();
                                AppUtils.CheckError(true, "商品积分保存失败，请重新设置");
                            }
                        }

                        #region 积分设置存储过程
                        // The argument 2 tells FZSetVipExpandNew to set card-type parameters. The
                        // arguments are positional, so their order must match the procedure's
                        // parameter list. integral2 and otherintegral are read as decimals with a
                        // default of 0.
                        int executeValue = dbHelper.ExecuteReturnValueProcedure("FZSetVipExpandNew",
                            (object)CardTypeId,
                            2,//类型参数  2：对会员卡类型参数 进行设置
                            (object)0, (object)0,
                            (object)Convert.ToInt32(data["allconsume"]),
                            (object)data.GetValue<decimal>("integral2", 0),
                            (object)Convert.ToInt32(data["base"]), // 积分基数
                            (object)0,
                            (object)0, (object)0, //折扣率设置
                            (object)Convert.ToBoolean(data["ishint"]), //提示
                            (object)Convert.ToInt16(data["isadd"]),//允许会员卡手动调节
                            "",
                            (object)data.GetValue<int>("birthdaynum", 1),//生日当天充值次数限制
                            (object)data.GetValue<int>("selectptype", 1),//选择商品属性标识
                            (object)data.GetValue<int>("otherallconsume", 0),
                            (object)data.GetValue<decimal>("otherintegral", 0)
                        );

                        // Only a return value of exactly 0 commits. Any other value undoes the
                        // type change and both rule tables.
                        if (executeValue != 0)
                        {
                            dbHelper.RollbackTransaction();
                            AppUtils.CheckError(true, "积分设置保存失败，请重新设置");
                        }
                        else
                        {
                            dbHelper.CommitTransaction();
                        }
                        #endregion
                    }
                    #endregion 

                }
                else
                {
                    // The transaction is rolled back before the messages are checked. Codes -2,
                    // -5, -6 and -7 each map to one message, and any other negative code produces
                    // no message here.
                    dbHelper.RollbackTransaction();

                    AppUtils.CheckError(ReVal == -2, "有相同卡类型名称的记录，不能保存");//是同一类型品牌
                    AppUtils.CheckError(ReVal == -5, "您所选择的创建机构不存在或已被删除，不能保存");
                    AppUtils.CheckError(ReVal == -6, "您所选择的积分转储值对应科目不存在或已被删除，不能保存");
                    AppUtils.CheckError(ReVal == -7, "您所选择的充值优惠科目不存在或已被删除，不能保存");
                }
            }
            // Returns the result of FN_FZSetVipType, not of the later steps.
            return ReVal;
        }
        /// <summary>
        /// 从SQL Server 数据库删除数据
        /// </summary>
        /// <param name="data">客户端提交的上下文数据</param>
        /// <returns>执行结果的返回值</returns>
        public static int DelDataType(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject ExecProcReVal = new HashObject();//接收 执行存储过程 的 返回值
                int ReVal = 0;//返回值
                // Calls FZSetVipType with the client's mode and orderid and blank values in the
                // remaining positional arguments. No transaction is opened here.
                ReVal = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FZSetVipType", out ExecProcReVal,
                    data["mode"].ToString(), "", Convert.ToInt32(data["orderid"]), 0,
                "1900-01-01", "2099-01-01", true, "", "", false, 0);

                // -3 means cards still use this type, so the delete is refused with a message.
                if (ReVal == -3)
                {
                    AppUtils.CheckError(true, "该卡类型已经被其它会员卡使用，不能删除");
                }
                return ReVal; ;
            }
        }

        /// <summary>
        /// 停用卡类型
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static int StopDataType(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.BeginTransaction();

                int retVal = 0;
                //停用卡类型
                retVal = dbHelper.ExecuteNonQuerySQL("Update VipCardTypes set Isstop=0 where  orderid="
                   + Convert.ToInt32(data["orderid"]).ToString());

                // ExecuteNonQuerySQL returns 0 when no row matches, and that case still passes
                // this check, so the card update also runs for an unknown orderid.
                if (retVal >= 0)
                {
                    //更新VIP卡状态
                    object updateTag = 0;
                    // XW_GetUpdateTag is called with BaseType "VipCards" and hands back a new tag
                    // in its @UpdateTag output parameter. That tag is stamped on every card
                    // changed below.
                    dbHelper.AddParameter("@BaseType", "VipCards");
                    dbHelper.AddOutputParameter("@UpdateTag", updateTag);
                    IHashObject reObject = dbHelper.ExecuteOutputParameterProcedure("XW_GetUpdateTag");

                    // Only cards in state 1 of this type are switched to state 0. Cards already in
                    // another state keep their UpdateTag.
                    string vipcardsql = "update vipcards set cardstate = 0, UpdateTag = "
                        + Convert.ToInt32(reObject["@UpdateTag"]) + " where cardstate=1 AND cardtypeid ="
                        + Convert.ToInt32(data["orderid"]).ToString() + " ";
                    retVal = dbHelper.ExecuteNonQuerySQL(vipcardsql);

                    dbHelper.CommitTransaction();
                }
                else
                {
                    dbHelper.RollbackTransaction();
                    AppUtils.CheckError(true, "停用不成功");
                }

                // Always returns 0, whatever the row counts were.
                return 0;
            }
        }

        /// <summary>
        /// 启用卡类型
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static int StartDataType(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.BeginTransaction();
                int retVal = 0;

                //启用卡类型
                retVal = dbHelper.ExecuteNonQuerySQL("Update VipCardTypes set Isstop=1 where orderid="
                    + Convert.ToInt32(data["orderid"]).ToString());

                // As in StopDataType, a count of 0 is also treated as success, and only cards are
                // not touched; starting a type does not re-enable its cards.
                if (retVal >= 0)
                {
                    dbHelper.CommitTransaction();
                }
                else
                {
                    dbHelper.RollbackTransaction();
                    AppUtils.CheckError(true, "启用不成功");
                }

                return 0;
            }
        }


        /// <summary>
        /// 取出 DataType 信息
        /// </summary>
        /// <returns></returns>
        public static IHashObject GetDataType(int CardTypeID)
        {
            IHashObject row = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns the first row of VipCardTypes with this OrderID, read through SELECT *.
                row = dbHelper.SelectFirstRow("SELECT * FROM dbo.VipCardTypes WHERE OrderID = " + CardTypeID);

            }
            return row;
        }

        /// <summary>
        /// 保存数据到SQL Server 数据库
        /// </summary>
        /// <param name="data">客户端提交的数据对象</param>
        /// <returns>执行结果代码</returns>
        public static int SaveDataCard(IHashObject data)
        {
            int ReVal = 0;//返回值 
            int CardTypeId = 0;
            IHashObject ExecProcReVal = new HashObject();//接收 执行存储过程 的 返回值

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.BeginTransaction();
                //执行卡类型存储过程
                ReVal = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FZSetVipType", out ExecProcReVal,
                    data["mode"].ToString(), data["name"].ToString(), Convert.ToInt16(data["orderid"]),
                    Convert.ToInt16(data["type"]), "1900-01-01", "2099-01-01",
                    Convert.ToBoolean(data["isstop"].ToString() == "1"), data["comment"].ToString(), data["pricetypeid"].ToString(), false, 0);
                // ReVal is reused below, so on the non-delete path the method returns the points
                // procedure's result, where 0 means success, rather than the type procedure's
                // result.
                if (ReVal >= 0)
                {
                    /****设置此类型其它信息*********/
                    if (data["mode"].ToString() != "D")
                    {
                        if (data["mode"].ToString() == "M")
                        {
                            CardTypeId = Convert.ToInt16(data["orderid"]);
                        }
                        else
                        {
                            CardTypeId = Convert.ToInt16(ExecProcReVal["outPut"]);
                        }

                        //执行档案扩展存储过程
                        ReVal = dbHelper.ExecuteReturnValueProcedure("FZSetVipExpandNew", CardTypeId, 2,
                            0, 0,
                        Convert.ToInt16(data["allconsume"]), Convert.ToInt16(data["integral2"]), Convert.ToInt16(data["base"]),
                        0, 0, 0, Convert.ToBoolean(data["ishint"]), Convert.ToInt16(data["isadd"]), "");

                        if (ReVal != 0)
                        {
                            dbHelper.RollbackTransaction();
                            AppUtils.CheckError(true, "积分设置保存失败，请重新设置");
                        }
                        else
                        {
                            dbHelper.CommitTransaction();
                        }
                    }
                }
                else
                {
                    // Only -2 rolls back and raises a message. Other negative codes return ReVal
                    // with the transaction still open.
                    if (ReVal == -2)//是同一类型品牌
                    {
                        dbHelper.RollbackTransaction();
                        AppUtils.CheckError(true, "有相同卡类型名称的记录，不能保存");
                    }
                }
                return ReVal;
            }
        }

        #region VipCards
        /// <summary>
        /// 从SQL Server 数据库删除数据
        /// </summary>
        /// <param name="data">客户端提交的上下文数据</param>
        /// <returns>执行结果的返回值</returns>
        public static int DelDataCard(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject ExecProcReVal = new HashObject();//接收 执行存储过程 的 返回值
                int ReVal = 0;//返回值
                // FZSetMakeCardInfo takes the operation from tag and the card id from vctypeid.
                // Its other arguments are blanks and zeros.
                ReVal = dbHelper.ExecuteReturnValueProcedure("FZSetMakeCardInfo", data["tag"].ToString(),
                    Convert.ToInt32(data["vctypeid"]), "", 0, "", "", 0, "", "", 0);
                // -3 means the card still has a balance and -4 means its restricted-store list is
                // not empty. Any other code is returned to the caller without a message.
                AppUtils.CheckError(ReVal == -3, "该卡上尚有余额，不能进行此操作");
                AppUtils.CheckError(ReVal == -4, "此卡受限门店不为空，不能删除");
                return ReVal; ;
            }
        }

        /// <summary>
        /// 停用卡
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static int StopDataCard(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                object updateTag = 0;
                dbHelper.AddParameter("@BaseType", "VipCards");
                dbHelper.AddOutputParameter("@UpdateTag", updateTag);
                // Each stop takes a fresh UpdateTag first, so the changed card row carries a new
                // tag.
                IHashObject reObject = dbHelper.ExecuteOutputParameterProcedure("XW_GetUpdateTag");
                int result = 0;
                // Here vctypeid holds the card's CardID, not a type id. The returned value is the
                // number of rows updated, 0 when the id matches no card.
                result = dbHelper.ExecuteNonQuerySQL("update vipcards set cardstate = 0, UpdateTag = "
                    + Convert.ToInt32(reObject["@UpdateTag"]) + " where cardid=" + Convert.ToInt32(data["vctypeid"]).ToString());


                return result;
            }
        }

        /// <summary>
        /// 启用卡
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static int StartDataCard(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                int result = 0;
                // Looks for an enabled card type (isStop = 1) with the given typeid. A result of 0
                // is read as the type being stopped.
                result = dbHelper.ExecuteIntSQL("select 1 from vipcardtypes  where isStop = 1 and orderid="
                    + Convert.ToInt32(data["typeid"]).ToString());
                if (result == 0)
                {
                    AppUtils.CheckError(true, "卡类型也被停用，不能启用该卡");

                }
                else
                {
                    //更新VIP卡状态
                    object updateTag = 0;
                    dbHelper.AddParameter("@BaseType", "VipCards");
                    dbHelper.AddOutputParameter("@UpdateTag", updateTag);
                    IHashObject reObject = dbHelper.ExecuteOutputParameterProcedure("XW_GetUpdateTag");

                    // Sets the card to state 1 and stamps the new UpdateTag. Returns the row
                    // count, or 0 from the type check.
                    result = dbHelper.ExecuteNonQuerySQL("update vipcards set cardstate = 1,UpdateTag = "
                        + Convert.ToInt32(reObject["@UpdateTag"]) + " where cardid="
                        + Convert.ToInt32(data["vctypeid"]).ToString());
                }



                return result;
            }
        }

        /// <summary>
        /// 判断积分是否可转储值
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool IsAllowScoreToMoney(int cardId, ref string msg)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The permission check runs before any query, so a user without it gets a message
                // and no database work is done.
                if (!UserLimit.VIPKGL_JFZCZ)
                {
                    msg = "当前操作者没有权限操作积分转储值功能";
                    return false;
                }
                // The joins only return a card whose type allows top-up (IsAllowAdd=1) and has
                // non-zero defaultscore and DefaultMoney. DATEDIFF(DAY, getdate(), ValidDate) >= 0
                // keeps cards valid through today.
                string vipRowSql = @" SELECT vc.CardID,vc.CardNo,vc.CardTypeID,vc.CardState,vc.UndoIntegral  ,vt.BranchID ,ve.[base] ,
                                    vt.defaultstartscore, vt.defaultscore,vt.defaultmoney FROM dbo.VipCards vc
                                     INNER JOIN dbo.VipCardTypes vt ON vt.OrderID=vc.CardTypeID AND vt.IsAllowAdd=1  AND vt.defaultscore <> 0 AND vt.DefaultMoney <> 0 
                                     INNER JOIN dbo.VipCardExpand ve ON vt.OrderID=ve.CardID 
                                     WHERE vc.CardID= " + cardId
                                        + @" AND DATEDIFF( DAY , getdate() , vc.ValidDate ) >= 0 ";//使用状态/卡类型允许储值
                IHashObject vipRow = dbHelper.SelectFirstRow(vipRowSql);

                // No row covers several cases at once: the card does not exist, it has expired, or
                // its type does not allow top-up. That is why the message lists all three.
                if (vipRow == null || vipRow.Count == 0)
                {
                    msg = "你输入的VIP卡不存在，或已过有效期，或该VIP卡所属卡类型不允许储值";
                    return false;
                }

                // Only cardstate 1 counts as in use.
                if (!(vipRow.GetValue<int>("cardstate") == 1))
                {
                    msg = vipRow.GetValue<string>("cardno") + "卡状态不是使用状态，无法储值";
                    return false;
                }

                string vipBranchId = vipRow.GetValue<string>("branchid", "");
                string currentBranchId = AppUtils.UserInfo.BranchID;

                // Branches are compared on their first five characters. The check is skipped when
                // either id is shorter than five characters, so a short id never blocks.
                if (vipBranchId.Length >= 5 && currentBranchId.Length >= 5)
                {
                    if (vipBranchId.Substring(0, 5) != currentBranchId.Substring(0, 5))
                    {
                        msg = "你输入的VIP卡的卡类型，当前操作者无权限操作";
                        return false;
                    }
                }

                int defMoneyToScore = vipRow.GetValue<int>("defaultscore", 0);
                int base1 = vipRow.GetValue<int>("base", 0);
                decimal UndoIntegral = vipRow.GetValue<decimal>("undointegral", 0);

                if (defMoneyToScore == 0)
                {
                    msg = vipRow.GetValue<string>("cardno") + "卡类型的积分转储值中转换积分为0，无法进行转换";
                    return false;
                }

                // base is the minimum number of points before any conversion. For example, base
                // 100 and UndoIntegral 80 is refused here.
                if ((decimal)base1 > UndoIntegral)
                {
                    msg = vipRow.GetValue<string>("cardno") + "卡未处理积分小于积分处理基数，无法储值";
                    return false;
                }

                // defaultscore is the lower limit of points for one conversion. With base 100,
                // defaultscore 500 and UndoIntegral 300, the base check passes but this one
                // refuses.
                if (UndoIntegral < defMoneyToScore)
                {
                    msg = vipRow.GetValue<string>("cardno") + "卡未处理积分小于积分转储值的积分下限，无法储值";
                    return false;
                }

                // The decimal is shown without trailing zeros, so 12.50 becomes "12.5" and 300.00
                // becomes "300". On success msg holds a confirmation question rather than an
                // error.
                msg = vipRow.GetValue<string>("cardno") + "卡现有积分" + UndoIntegral.ToString().TrimEnd('0').TrimEnd('.')
                    + "，可转换为储值，是否现在进行转换";
                return true;
            }
        }

        /// <summary>
        /// 代金券密码加密解密
        /// </summary>
        /// <param name="str">原密码</param>
        /// <param name="encodeType">0加密 -1解密</param>
        /// <returns></returns>
        public static string SysPassWord(string str, int encodeType)
        {
            string mainKey = "MAIN_KEY_PLACEHOLDER"; //产生的主密匙(用于加密字符串)
            string work = "WORK_KEY_PLACEHOLDER";
            // The key is the two key strings joined, and it repeats over the input by index modulo
            // keyL.
            string keyWord = mainKey + work;
            int keyL = keyWord.Length;
            string outStr = "";
            // An empty string is returned unchanged in both directions.
            if (str == "")
            {
                return str;
            }


            // Only -1 decodes. Any other value of encodeType encodes.
            if (encodeType == -1)
            {
                //解密
                string strDes = str.Substring(1, str.Length - 2);
                for (int i = 0; i < strDes.Length; ++i)
                {
                    char c1 = strDes[i];
                    char c2 = keyWord[i % keyL];
                    int n1 = c1 - c2;
                    // Decoding subtracts the key character and adds 128 when the result is
                    // negative. For example, 22 with key character 50 gives -28 and then 100.
                    if (n1 < 0)
                    {
                        outStr += (char)(n1 + 128);
                    }
                    else
                    {
                        outStr += (char)(n1);
                    }

                }

            }
            else
            {
                for (int i = 0; i < str.Length; ++i)
                {
                    char c1 = str[i];
                    char c2 = keyWord[i % keyL];
                    int n1 = c1 + c2;
                    // Encoding adds the key character and subtracts 128 above 127, so 100 with key
                    // character 50 gives 150 and then 22. For 7-bit input and key, the output
                    // stays within 0 to 127.
                    if (n1 > 127)
                    {
                        outStr += (char)(n1 - 128);
                    }
                    else
                    {
                        outStr += (char)(n1);
                    }

                }
                // The '|' delimiters mark the value as encoded, and decoding strips them again.
                outStr = '|' + outStr + '|';
            }

            return outStr;
        }

        /// <summary>
        /// 判断VIP卡是否失效
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public static bool VIPCardUnUseful(int cardId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Counts the card only when its ValidDate is before today. True therefore means
                // expired, and an unknown CardID gives false.
                string vipRowSql = @" SELECT COUNT(1) FROM dbo.VipCards WHERE DATEDIFF( DAY , getdate() , ValidDate ) < 0 AND  CardID=" + cardId;

                return (dbHelper.ExecuteIntSQL(vipRowSql) == 1);
            }

        }

        /// <summary>
        ///  判断卡类型是否允许储值 /卡类型允许储值
        /// </summary>
        /// <param name="cardId"></param>
        /// <returns></returns>
        public static bool VIPCardIsAllowAdd(string cardId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The cardId argument is matched against CardNo, not CardID, with single quotes
                // doubled. It returns true only when the card's type has IsAllowAdd = 1.
                string strSql = string.Format("SELECT 1 FROM dbo.VipCards vc INNER JOIN dbo.VipCardTypes vt ON vc.CardTypeID=vt.OrderID WHERE vt.IsAllowAdd='1' AND vc.CardNo='{0}'", (cardId ?? "").Replace("'", "''"));

                return (dbHelper.ExecuteIntSQL(strSql) == 1);
            }
        }

        #endregion

    }

    /// <summary>
    /// 会员卡导入服务器端代码
    /// </summary>
    public class VipCardImportService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //初始化上下文中的代码表数据集，使能够物理分页处理
            this.Context["dataSource4"] = new VipCardImportServiceSource(this.PageParams);
        }


        //导入数据需要的变量
        public static ImportHelper.FileInfo importFileInfo = null;

        /// <summary>
        /// Only stores the uploaded file description. Parsing happens later, when the data source
        /// queries.
        /// </summary>
        [WebMethod]
        public void UploadData(ImportHelper.FileInfo fileInfo)
        {
            importFileInfo = fileInfo;
        }


    }


    /// <summary>
    /// The source is marked serializable because it is stored in the page context.
    /// </summary>
    [global::System.Serializable]
    public class VipCardImportServiceSource : global::Galbenia.Web.Script.DbPagerDataSource
    {
        public VipCardImportServiceSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // Clears any file left over from an earlier upload, so a query before the next
            // UploadData sees null.
            VipCardImportService.importFileInfo = null;
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            ImportHelper helper = new ImportHelper();
            // ImportHelper.UploadData receives the stored file and the isImp flag, which defaults
            // to false when the page sends none. Its table becomes the paged result.
            DataTable result = helper.UploadData(VipCardImportService.importFileInfo, queryParams.GetValue<bool>("isImp", false));
            return result;
        }
    }
    

}
