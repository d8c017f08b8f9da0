/*
 * Backs a login-only goods price information page and its save action. Initialize decides which
 * price groups and buttons show, from the bill type, the branch's price mode, the costsale flag
 * and user limits, and puts a Web_ShowPriceinfo data source in Context. SavePTypeInfo checks
 * rights again and builds one SQL batch that updates only the price columns the user may set, in
 * the branch price table or the shared one. It then runs the batch and clears cached goods base
 * info.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class ShowPmPriceInfoService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            PageParams["useprice"] = "商品物价信息";

            // Recprice shows by default only when branch mode IfSType is off. A branch whose
            // pricetype is "1" switches the label to branch prices and shows Recprice either way.
            Context["ifshowRecprice"] = !SysData.IfSType;
            if (IsUserStypePrice(PageParams.GetValue<string>("stypeid")))
            {
                PageParams["useprice"] = "本分支机构物价信息";
                Context["ifshowRecprice"] = true;
            }

            // Bill types 11 and 45 hide buy prices and 34 and 6 hide sale prices; any other bill
            // type shows both.
            Context["ifshowBuyprice"] = true;
            Context["ifshowSaleprice"] = true;
            //根据业务类型不同，显示不同的价格节点
            if (PageParams.GetValue<int>("billtype") == 11 || PageParams.GetValue<int>("billtype") == 45)
            {
                Context["ifshowBuyprice"] = false;
            }
            if (PageParams.GetValue<int>("billtype") == 34 || PageParams.GetValue<int>("billtype") == 6)
            {
                Context["ifshowSaleprice"] = false;
            }

            Context["useprice"] = PageParams["useprice"];
            Context["PmPriceInfoDataSource"] = new ShowPmPriceDataSource(PageParams);
            //成本过账的时候 进价不能修改
            bool costsale = PageParams.GetValue<bool>("costsale", false);
            // costsale is kept in page state so that SavePTypeInfo can refuse a save even when the
            // call arrives with the modify button hidden.
            this["costsale"] = costsale;
            // The modify button needs costsale off and CheckAllLimit true.
            Context["modifyBtn"] = !costsale && CheckAllLimit();//检查是否有限权可修改
            Context["selectprice"] = SelectPriceisVisible(PageParams.GetValue<int>("billtype"));
            // The update-price option is hidden when _auditFlag is true; it defaults to false,
            // which shows it.
            Context["showupdateprice"] = !PageParams.GetValue<bool>("_auditFlag", false);
        }


        /// <summary>
        /// 检查是否显示选择历史价选项按钮
        /// </summary>
        /// <param name="billtype"></param>
        /// <returns></returns>
        private bool SelectPriceisVisible(int billtype)
        {
            // True only for the 18 listed bill types; every other value, including 0, hides the
            // history price option.
            if (billtype == 305 
                || billtype == 11 
                || billtype == 184
                || billtype == 300 
                || billtype == 45 
                || billtype == 160 
                || billtype == 140 
                || billtype == 142 
                || billtype == 141 
                || billtype == 185 
                || billtype == 301 
                || billtype == 34 
                || billtype == 6 
                || billtype == 161 
                || billtype == 144 
                || billtype == 146 
                || billtype == 145 
                || billtype == 204)
                return true;
            else
                return false;
        }

        private bool CheckAllLimit()
        {
            // True when the user holds at least one of the 19 default price limits and also
            // LIMIT_GOODS_BASE_EDIT. The same price limits decide which columns stbReturn writes.
            return (Limit.LIMIT_DEFAULT_BUYPRICE1 || Limit.LIMIT_DEFAULT_BUYPRICE2 || Limit.LIMIT_DEFAULT_BUYPRICE3 || Limit.LIMIT_DEFAULT_BUYPRICE4 || Limit.LIMIT_DEFAULT_BUYPRICE5
                                                  || Limit.LIMIT_DEFAULT_SALEPRICE1 || Limit.LIMIT_DEFAULT_SALEPRICE2 || Limit.LIMIT_DEFAULT_SALEPRICE3 || Limit.LIMIT_DEFAULT_SALEPRICE4 || Limit.LIMIT_DEFAULT_SALEPRICE5
                                                  || Limit.LIMIT_DEFAULT_SALEPRICE6 || Limit.LIMIT_DEFAULT_SALEPRICE7 || Limit.LIMIT_DEFAULT_SALEPRICE8 || Limit.LIMIT_DEFAULT_SALEPRICE9 || Limit.LIMIT_DEFAULT_SALEPRICE10
                                                  || Limit.LIMIT_DEFAULT_RETAILPRICE || Limit.LIMIT_DEFAULT_TOPSALEPRICE || Limit.LIMIT_DEFAULT_TOPBUYPRICE || Limit.LIMIT_DEFAULT_LOWSALEPRICE)
                                                  && Limit.LIMIT_GOODS_BASE_EDIT;
        }

        [Galbenia.Web.Ajax.WebMethod]
        public int SavePTypeInfo(Galbenia.Web.Script.HashObject obj)
        {
            // Repeats the rights check on the server. No goods edit limit, or costsale stored as
            // true by Initialize, stops the save before any parameter is added.
            if (!Limit.LIMIT_GOODS_BASE_EDIT || true.Equals(this["costsale"]))
                throw new Exception("没有权限修改商品价格！");
            int rtnValue = 0;
            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Every price goes in as a parameter whether or not the user may change it, and
                // the SQL below uses only the allowed ones. A missing price converts to 0.
                // Non-numeric text throws here, before the try block, so it is not turned into the
                // fixed message.
                dbHelper.AddParameter("@ptypeid", obj["ptypeid"].ToString());
                dbHelper.AddParameter("@stypeid", obj["stypeid"].ToString());
                dbHelper.AddParameter("@prebuyprice1", Convert.ToDecimal(obj["prebuyprice1"]));
                dbHelper.AddParameter("@prebuyprice2", Convert.ToDecimal(obj["prebuyprice2"]));
                dbHelper.AddParameter("@prebuyprice3", Convert.ToDecimal(obj["prebuyprice3"]));
                dbHelper.AddParameter("@prebuyprice4", Convert.ToDecimal(obj["prebuyprice4"]));
                dbHelper.AddParameter("@prebuyprice5", Convert.ToDecimal(obj["prebuyprice5"]));
                dbHelper.AddParameter("@presaleprice1", Convert.ToDecimal(obj["presaleprice1"]));
                dbHelper.AddParameter("@presaleprice2", Convert.ToDecimal(obj["presaleprice2"]));
                dbHelper.AddParameter("@presaleprice3", Convert.ToDecimal(obj["presaleprice3"]));
                dbHelper.AddParameter("@presaleprice4", Convert.ToDecimal(obj["presaleprice4"]));
                dbHelper.AddParameter("@presaleprice5", Convert.ToDecimal(obj["presaleprice5"]));
                dbHelper.AddParameter("@presaleprice6", Convert.ToDecimal(obj["presaleprice6"]));
                dbHelper.AddParameter("@presaleprice7", Convert.ToDecimal(obj["presaleprice7"]));
                dbHelper.AddParameter("@presaleprice8", Convert.ToDecimal(obj["presaleprice8"]));
                dbHelper.AddParameter("@presaleprice9", Convert.ToDecimal(obj["presaleprice9"]));
                dbHelper.AddParameter("@presaleprice10", Convert.ToDecimal(obj["presaleprice10"]));
                dbHelper.AddParameter("@retailprice", Convert.ToDecimal(obj["retailprice"]));
                dbHelper.AddParameter("@lowsaleprice", Convert.ToDecimal(obj["lowsaleprice"]));
                dbHelper.AddParameter("@topsaleprice", Convert.ToDecimal(obj["topsaleprice"]));
                dbHelper.AddParameter("@recprice", Convert.ToDecimal(obj["recprice"]));
                dbHelper.AddParameter("@topbuyprice", Convert.ToDecimal(obj["topbuyprice"]));
                try
                {
                    bool isAll = false;
                    // isAll comes back true when at least one default price limit is held, and sb
                    // then holds a comma-terminated list of the allowed assignments.
                    StringBuilder sb = stbReturn(out isAll);

                    // With no price limit and no cost-price limit, the method returns 1 without
                    // touching the database or the goods cache.
                    if (!isAll && !Limit.LIMIT_CHECKCOSTPRICE)//除成本批准价外 都没限权
                        return 1;
                    StringBuilder newSb = new StringBuilder();
                    // The statements are wrapped in BEGIN TRAN and COMMIT TRAN, so they are sent
                    // as one batch and commit together.
                    newSb.AppendLine("BEGIN TRAN");

                    //判断有设置限权时 再更新对应的价格
                    if (isAll)
                    {
                        // Creates the branch price row first when it is missing, so that the
                        // branch UPDATE below has a row to change.
                        newSb.AppendLine(" if not exists(select 1 from PType_STypePrice where PTypeID=@ptypeid and STypeID=@stypeid) ");
                        newSb.AppendLine(" insert into PType_STypePrice(STypeID,PTypeID) values(@stypeid,@ptypeid)");
                        //根据分支机构价格以及商品编号来确定修改商品价格信息
                        if (SysData.IfSType && IsUserStypePrice(obj["stypeid"].ToString()))
                        {
                            // The branch table is used only when branch mode is on and this
                            // branch's pricetype is "1"; otherwise the shared PType_Price row for
                            // the goods is updated.
                            newSb.AppendLine(" UPDATE dbo.PType_STypePrice  Set ");
                            // Trim drops the leading space and Substring removes the final comma.
                            // For example, "PreBuyPrice1=@prebuyprice1,RetailPrice=@retailprice,"
                            // becomes the same list without its last comma. sb is never empty
                            // here, because isAll is true.
                            newSb.AppendLine(sb.ToString().Trim().Substring(0, sb.ToString().Trim().Length - 1));
                            newSb.AppendLine(" WHERE PTypeID=@ptypeid and stypeid=@stypeid");
                        }
                        else
                        {
                            newSb.AppendLine(" UPDATE dbo.PType_Price  Set ");
                            newSb.AppendLine(sb.ToString().Trim().Substring(0, sb.ToString().Trim().Length - 1));
                            newSb.AppendLine(" WHERE PTypeID=@ptypeid ");
                        }
                    }
                    // Recprice is written to the branch price row whenever LIMIT_CHECKRECPRICE is
                    // held, even if no other price was allowed.
                    if (Limit.LIMIT_CHECKRECPRICE)
                        newSb.AppendLine(@"Update PType_STypePrice Set Recprice=@recprice WHERE pTypeID=@ptypeid and stypeid=@stypeid");
                    if (Limit.LIMIT_CHECKRECPRICE && !SysData.IfSType)
                        newSb.AppendLine(@"UPDATE PType Set Recprice=@recprice WHERE TypeID=@ptypeid"); //关闭分支机构价格时,同步更新商品档案进价

                    newSb.AppendLine("COMMIT TRAN");
                    // Values reach the database only as @ parameters; only column names chosen by
                    // the limits are joined into the SQL text.
                    rtnValue = dbHelper.ExecuteNonQuerySQL(newSb.ToString());
                }
                catch (Exception)
                {
                    // Any database error is rethrown with one fixed message.
                    throw new Exception("执行算法出错！");
                }
            }
            // Reached only after the batch has run, so the goods base cache is cleared only when
            // an update was sent. The early return and all exceptions skip it.
            XWProfileCache.Current.ClearBaseInfoCache("ptype");
            return rtnValue;
        }

        private StringBuilder stbReturn(out bool isAll)
        {
            StringBuilder sb = new StringBuilder();
            isAll = false;
            if (Limit.LIMIT_DEFAULT_BUYPRICE1)
            {
                isAll = true;
                sb.Append(" PreBuyPrice1=@prebuyprice1,");
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE2)
            {
                isAll = true;
                sb.Append("PreBuyPrice2=@prebuyprice2,");
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE3)
            {
                isAll = true;
                sb.Append("PreBuyPrice3=@prebuyprice3,");
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE4)
            {
                isAll = true;
                sb.Append("PreBuyPrice4=@prebuyprice4,");
            }
            if (Limit.LIMIT_DEFAULT_BUYPRICE5)
            {
                isAll = true;
                sb.Append("PreBuyPrice5=@prebuyprice5,");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE1)
            {
                isAll = true;
                sb.Append("PreSalePrice1=@presaleprice1,");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE2)
            {
                isAll = true;
                sb.Append("PreSalePrice2=@presaleprice2,");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE3)
            {
                isAll = true;
                sb.Append("PreSalePrice3=@presaleprice3,");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE4)
            {
                isAll = true;
                sb.Append("PreSalePrice4=@presaleprice4,");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE5)
            {
                isAll = true;
                sb.Append("PreSalePrice5=@presaleprice5,");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE6)
            {
                isAll = true;
                sb.Append("PreSalePrice6=@presaleprice6,");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE7)
            {
                isAll = true;
                sb.Append("PreSalePrice7=@presaleprice7,");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE8)
            {
                isAll = true;
                sb.Append("PreSalePrice8=@presaleprice8,");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE9)
            {
                isAll = true;
                sb.Append("PreSalePrice9=@presaleprice9,");
            }
            if (Limit.LIMIT_DEFAULT_SALEPRICE10)
            {
                isAll = true;
                sb.Append("PreSalePrice10=@presaleprice10,");
            }
            if (Limit.LIMIT_DEFAULT_RETAILPRICE)
            {
                isAll = true;
                sb.Append("RetailPrice=@retailprice,");
            }
            if (Limit.LIMIT_DEFAULT_TOPSALEPRICE)
            {
                isAll = true;
                sb.Append("TopSalePrice=@topsaleprice,");
            }
            if (Limit.LIMIT_DEFAULT_LOWSALEPRICE)
            {
                isAll = true;
                sb.Append("LowSalePrice=@lowsaleprice,");
            }
            if (Limit.LIMIT_DEFAULT_TOPBUYPRICE)
            {
                isAll = true;
                sb.Append("TopBuyPrice=@topbuyprice,");
            }
            return sb;
        }

        /// <summary>
        /// 判断是否具有权限
        /// </summary>
        /// <param name="stypeid"></param>
        /// <returns></returns>
        private bool IsUserStypePrice(string stypeid)
        {
            // Returns true only when the branch's pricetype reads as "1". A null id is queried as
            // an empty string, and no matching row or a NULL value converts to "", which gives
            // false.
            string sql = "select top 1 pricetype from stype where typeid=@stypeid";
            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@stypeid", stypeid ?? string.Empty);
                object pricetype = dbHelper.ExecuteScalerSQL(sql);
                return Convert.ToString(pricetype) == "1";
            }
        }
    }

    [Serializable]
    public class ShowPmPriceDataSource : XWDbPagerDataSource
    {
        public ShowPmPriceDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // Adds the current user id as OperatorID before the parameters go to
            // Web_ShowPriceinfo.
            this.queryParams = pageParams;
            this.queryParams["OperatorID"] = UserInfo.UserID;
        }
        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_ShowPriceinfo", queryParams);
        }
    }
}
