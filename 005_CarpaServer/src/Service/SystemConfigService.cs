/*
 * Server-side methods for the system settings page: Initialize gathers settings from
 * SystemConfigPageHelper, AppUtils user config and the database into Context entries for the page,
 * and the [WebMethod] members then read or write sysdata, ChangeGoodsSetting, back points, decimal
 * digits, product units and warehouse mode. Each database step opens its own helper from
 * AppUtils.CreateDbHelper inside a using block, so no connection is shared between methods. The
 * default ChangeGoodsSetting row (OpID 0, empty BtypeId) is inserted when missing, both in
 * Initialize and before every SetSystemBack update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Collections;
using System.Data.SqlClient;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
    /// <summary>
    /// 系统设置页面的服务端方法
    /// </summary>
    public class SystemConfigService : PageService
    {
        /// <summary>
        /// Whitelist for SetSystemBack: the column name is formatted into the SQL text, so only
        /// these five names can reach the query.
        /// </summary>
        private static readonly string[] ChangeGoodsColumns = { "Days", "InRate", "OutRate", "MaxDays", "Comment" };

        /// <summary>
        /// 页面加载时直接调用此方法
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // 结业自动提示消息的时间
            string oaMessageTime = AppUtils.CheckUserConfig("sysdata", "OaMessageTime", "180");
            decimal oaMessageTime0 = 180;
            decimal.TryParse(oaMessageTime, out oaMessageTime0);

            // 今天系统使用了几次
            string userNumber = AppUtils.CheckUserConfig("sysdata", "UserNumber", "0");
            // Same pattern as OaMessageTime: both the "0" default from CheckUserConfig and a
            // failed parse leave userNumberx at 0.
            int userNumberx = 0;
            int.TryParse(userNumber, out userNumberx);

            #region 可换货设置
            //可换货周期等设置
            string UpdateSql;
            using (var db = AppUtils.CreateDbHelper())
            {
                // Creates the default change-goods row (Days 1, InRate 0, OutRate 0, MaxDays 1) if
                // it is missing, so the UPDATE in SetSystemBack always has a row to hit;
                // string.Format has no arguments here and only yields the literal.
                UpdateSql = string.Format(" IF NOT EXISTS( SELECT 1 FROM ChangeGoodsSetting WHERE OpID = 0 AND BtypeId = '') \r\n\t" +
                                          "                                                INSERT ChangeGoodsSetting(OpID , BtypeId , Days , InRate , OutRate , MaxDays , Comment ) VALUES( 0 , '' , 1 , 0 , 0 , 1 , '换货周期,周期内换货率,周期外换货率，最大可换货天数' ) "
                                            );
                db.CommandTimeout = 2000;
                db.ExecuteNonQuerySQL(UpdateSql);
            }
            #endregion

            // 组装结果
            IHashObject result = SystemConfigPageHelper.GetUnit();

            IHashObject obj1 = SystemConfigPageHelper.GetSys();

            IHashObject obj2 = SystemConfigPageHelper.GetNumberDigits();

            Context["posconfigs"] = AppUtils.GetPosConfig();

            // obj merges the four helper results; OaMessageTime, UserNumber and CPName are
            // assigned after the CopyTo calls, so they win over any same-named key copied in.
            IHashObject obj = new HashObject();

            result.CopyTo(obj);
            obj1.CopyTo(obj);
            obj2.CopyTo(obj);
            SystemConfigPageHelper.GetBack().CopyTo(obj);

            // The value parsed by the TryParse above is used, so a non-numeric config value shows
            // as 0 instead of failing the page.
            obj["OaMessageTime"] = oaMessageTime0;
            obj["UserNumber"] = userNumberx;

            obj["CPName"] = AppUtils.CheckUserConfig("sysdata", "CPName", "");

            Context["obj"] = obj;
            // Read from obj1 (the GetSys result) rather than obj, with false and -1 used when the
            // key is absent.
            Context["vipcardmachine"] = (bool)obj1.GetValue<bool>("chkVipIC", false);
            Context["posconfigid"] = (int)obj1.GetValue<int>("posconfigid", -1);

            // Modes 1, 2 and 3 of DoQuery feed three separate grids; dataSource4 is the same
            // back-setting list that GetBackSetting returns later.
            Context["dataSource1"] = SystemConfigPageHelper.DoQuery(1);
            Context["dataSource2"] = SystemConfigPageHelper.DoQuery(2);
            Context["dataSource3"] = SystemConfigPageHelper.DoQuery(3);
            Context["dataSource4"] = SystemConfigPageHelper.GetBackSetting("");
            Context["isIniOver"] = AppUtils.GetBranchIniOver(AppUtils.UserInfo.BranchID);
            // The || short-circuits, so IsExistsPOS queries the database only when usepos is "1".
            Context["NotExistsPOS"] = obj["usepos"].ToString() != "1" || !IsExistsPOS();
        }

        private bool IsExistsPOS()
        {
            using (var db = AppUtils.CreateDbHelper())
            {
                // Rows whose deleted is NULL are not counted, because NULL <> 1 is not true in
                // SQL.
                return db.ExecuteIntSQL("SELECT COUNT(1) FROM tpx_posinfo WHERE deleted <> 1") > 0;
            }
        }
        /// <summary>
        /// 保存参数设置的信息到系统表
        /// </summary>
        /// <param name="data">参数数据</param>
        [WebMethod]
        public int Save(IHashObject data)
        {
            // Only the SetSys result is returned; SetUnit and SetNumberDigits still run after it
            // whatever n is.
            int n = 0;
            n = SystemConfigPageHelper.SetSys(data);
            SystemConfigPageHelper.SetUnit(data);

            // 单据小数位数设置
            SystemConfigPageHelper.SetNumberDigits(data);

            return n;
        }

        [WebMethod]
        public int Update(IHashObject data)
        {
            // Returns the helper's result unchanged.
            return SystemConfigPageHelper.UpdateSyscon(data);
        }

        [WebMethod]
        public void SetPrintNo()
        {
            // Resets the isprintno flag in sysdata to '0'; the affected-row count from
            // ExecuteIntSQL is discarded.
            string strSql = "update sysdata set subvalue = '0' where subname ='isprintno'";
            using (var db = AppUtils.CreateDbHelper())
            {
                db.ExecuteIntSQL(strSql);
            }
        }

        /// <summary>
        /// 删除回退点
        /// </summary>
        /// <param name="SubNo"></param>
        /// <returns></returns>
        [WebMethod]
        public bool DeleteBackSetting(int SubNo)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Mode 3 is passed to BackSettingIUD; the method reports true only when the
                // procedure's return value is 0.
                db.AddParameter("@cMode", 3);
                db.AddParameter("@SubNo", SubNo);
                return db.ExecuteReturnValueProcedure("BackSettingIUD") == 0;
            }
        }

        [WebMethod]
        public IList GetBackSetting()
        {
            return SystemConfigPageHelper.GetBackSetting("");
        }

        /// <summary>
        /// 设置默认回退点
        /// </summary>
        /// <param name="backKey"></param>
        /// <param name="backValue"></param>
        [WebMethod]
        public void SetBack(string backKey, string backValue)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Both values are parameters, and null arguments become empty strings; when no row
                // has that SubName the UPDATE changes nothing and no row is added.
                string update = " UPDATE dbo.SysData SET SubValue = @backValue WHERE SubName = @backKey ";
                db.AddParameter("@backValue", backValue ?? "");
                db.AddParameter("@backKey", backKey ?? "");
                db.CommandTimeout = 2000;
                db.ExecuteNonQuerySQL(update);
            }
        }

        /// <summary>
        /// 设置可换货周期
        /// </summary>
        /// <param name="colName"></param>
        /// <param name="colValue"></param>
        [WebMethod]
        public void SetSystemBack(string colName, string colValue)
        {
            // Case-insensitive lookup that returns the whitelisted spelling, e.g. "maxdays"
            // becomes "MaxDays"; an unknown name returns silently without touching the database.
            string column = ChangeGoodsColumns.FirstOrDefault(c => string.Equals(c, colName, StringComparison.OrdinalIgnoreCase));
            if (column == null)
            {
                return;
            }

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Insert-if-missing and UPDATE run in one batch, so the first call ever made still
                // updates a row; the value travels as @colValue and only the checked column name
                // is formatted in.
                string update = string.Format(" IF NOT EXISTS( SELECT 1 FROM ChangeGoodsSetting WHERE OpID = 0 AND BtypeId = '') \r\n\t" +
                                              "                                                INSERT ChangeGoodsSetting(OpID , BtypeId , Days , InRate , OutRate , MaxDays , Comment ) VALUES( 0 , '' , 1 , 0 , 0 , 1 , '换货周期,周期内换货率,周期外换货率，最大可换货天数' ) \r\n" +
                                              "                                                UPDATE ChangeGoodsSetting SET {0} = @colValue WHERE OpID = 0 AND BtypeId = '' ", column);
                // The value is sent as a string, and SQL Server converts it to the column's type.
                db.AddParameter("@colValue", colValue ?? "");
                db.CommandTimeout = 2000;
                db.ExecuteNonQuerySQL(update);
            }
        }

        /// <summary>
        /// 是否存在业务数据
        /// </summary>
        /// <param name="data">参数数据</param>
        [WebMethod]
        public int isExistsBill(IHashObject data)
        {
            // Result codes: 0, 1 or 2 as described below; 1 comes straight from the first query, 2
            // only from the rate check.
            int isExistsBill = 0;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                #region isExistsBill
                //0 ==> 未结业不存在业务数据,该店允许修改相关设置
                //1 ==> 未结业存在业务数据,该店不允许修改相关设置
                //2 ==> 未结业不存在业务数据,可能存在价格位数精度大于单价位数设置的情况,询问店家是否修改

                string strSql = @"SELECT 1 WHERE EXISTS(SELECT 1 FROM Branch WHERE iniover = 1)
                                OR EXISTS(SELECT 1 FROM DlyNdx) 
                                OR EXISTS(SELECT 1 FROM DlyNdxOrder) 
                                OR EXISTS(SELECT 1 FROM dbo.IniGoodsStocks) 
                                OR EXISTS(SELECT 1 FROM dbo.BranchBtype WHERE ARTotal00 <> 0
                                          OR APTotal00<> 0 OR prepayment00 <> 0 OR deposit00 <> 0) 
                                OR EXISTS(SELECT 1 FROM dbo.Atype WHERE Total00>0)";
                // The first query yields 1 when Branch has a row with iniover = 1, DlyNdx,
                // DlyNdxOrder or IniGoodsStocks has any row, a BranchBtype row has a nonzero
                // ARTotal00, APTotal00, prepayment00 or deposit00, or an Atype row has Total00
                // above 0.
                isExistsBill = db.ExecuteIntSQL(strSql);

                if (isExistsBill == 0)   //只有未进行结业处理时才继续执行下面的sql语句
                {
                    // Counts the decimal places of each rate: zeros become spaces and RTRIM drops
                    // the trailing ones, then the position of '.' is subtracted from the length.
                    // Example: 0.1300 gives " .13", length 4 minus CHARINDEX 2 = 2; 5.0000 gives
                    // "5.", 2 - 2 = 0.
                    strSql = @"SELECT MAX(LEN(RTRIM(REPLACE(CAST(rate AS VARCHAR(100)),'0',' '))) - CHARINDEX('.',RTRIM(REPLACE(CAST(rate AS VARCHAR(100)),'0',' '))))  lenth
                              FROM dbo.tpx_PosCashMain";
                    isExistsBill = db.ExecuteIntSQL(strSql);

                    // Example: a largest rate scale of 2 with taxdig 1 returns 2, while taxdig 2
                    // or more returns 0.
                    isExistsBill = isExistsBill > data.GetValue<int>("taxdig", 0) ? 2 : 0; //判断税率精度是否大于单价精度
                }
                #endregion
                return isExistsBill;
            }
        }

        /// <summary>
        /// 参数设置中是否更新网店小数位数表
        /// </summary>
        /// <param name="isUpdateIniDigitInfo"></param>
        [WebMethod]
        public void UpdateIniDigitInfo(bool isUpdateIniDigitInfo)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                #region UpdateIniDigitInfo
                if (isUpdateIniDigitInfo)
                {
                    // Placeholders: {0} Pub_Price for price types R, B and S, {1} Pub_Discount for
                    // K and D, {2} Pub_Rate for M, {3} Pub_Qty for the warning limits in GoodsWar
                    // and Ptype, {4} Pub_Total for the AR/AP warnings in Btype.
                    string strSql = string.Format(@"UPDATE dbo.GoodsWar SET WarnUp = ROUND(WarnUp,{3}),WarnDown = ROUND(WarnDown,{3});
                                  UPDATE dbo.Ptype SET BREAKWARN = ROUND(BREAKWARN,{3}),warnup = ROUND(warnup,{3}),warndown = ROUND(warndown,{3});
                                  UPDATE dbo.Btype SET ARWarnUp = ROUND(ARWarnUp,{4}),APWarnUp = ROUND(APWarnUp,{4});
                                  UPDATE dbo.PtypePrice SET Price = ROUND(Price,{0}) WHERE EXISTS(SELECT 1 FROM dbo.PriceType WHERE PtypePrice.PriceTypeid = PriceType.PriceTypeID AND PriceType.[Type] IN('R','B','S'))
                                  UPDATE dbo.PtypePrice SET Price = ROUND(Price,{1}) WHERE EXISTS(SELECT 1 FROM dbo.PriceType WHERE PtypePrice.PriceTypeid = PriceType.PriceTypeID AND PriceType.[Type] IN('K','D'))
                                  UPDATE dbo.PtypePrice SET Price = ROUND(Price,{2}) WHERE EXISTS(SELECT 1 FROM dbo.PriceType WHERE PtypePrice.PriceTypeid = PriceType.PriceTypeID AND PriceType.[Type] IN('M'))
                    ", AppUtils.ConfigNum.Pub_Price, AppUtils.ConfigNum.Pub_Discount, AppUtils.ConfigNum.Pub_Rate, AppUtils.ConfigNum.Pub_Qty, AppUtils.ConfigNum.Pub_Total);
                    db.ExecuteNonQuerySQL(strSql);
                }
                #endregion
            }

            // Runs even when isUpdateIniDigitInfo is false, so the cached number type info for all
            // six types is dropped after every call.
            XWNumberConfig.InvalidateNumberTypeInfo("qty");
            XWNumberConfig.InvalidateNumberTypeInfo("total");
            XWNumberConfig.InvalidateNumberTypeInfo("price");
            XWNumberConfig.InvalidateNumberTypeInfo("discount");
            XWNumberConfig.InvalidateNumberTypeInfo("rate");
            XWNumberConfig.InvalidateNumberTypeInfo("tax");
        }

        /// <summary>
        /// 将商品的单位信息重置为单一单位
        /// </summary>
        [WebMethod]
        public void UpdatePtypeInfo()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                #region UpdatePtypeInfo
                // Gets a new UpdateTag for 'Ptype' and stamps it on every Ptype row (there is no
                // WHERE) together with the reset unit fields, Unit2 cleared and UnitRate1 set to
                // 1.
                string strSql = @"DECLARE @UpdateTag INT
                                  EXEC [dbo].[XW_GetUpdateTag] 'Ptype',@UpdateTag OUTPUT
                                  UPDATE dbo.Ptype SET BuyUnit = 1,SaleUnit =1,PhUnit=1,GoodsUnit=1,SingleUnit=0,UnitRate1=1,Unit2 = '',UpdateTag = @UpdateTag";
                db.ExecuteNonQuerySQL(strSql);

                // Cleared after the UPDATE so the ptype base info cache no longer holds the old
                // multi-unit values.
                XWProfileCache.Current.InvalidateBaseInfoCache("ptype");
                #endregion
            }
        }

        /// <summary>
        /// 设置仓库的使用模式
        /// </summary>
        /// <param name="i_self">参数设置模式</param>
        [WebMethod]
        public void SetEntry(int i_self)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // i_self is passed unchanged as varMode to FZSetEntry; nothing from the procedure
                // is returned or checked.
                db.AddParameter("varMode", i_self);
                db.ExecuteNonQueryProcedure("FZSetEntry");
            }
        }
    }
}
