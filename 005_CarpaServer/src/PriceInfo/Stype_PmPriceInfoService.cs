/*
 * Maintains per-store product prices. Stype_PmPriceInfoService puts a paged data source into
 * Context. It also turns the user's Limit permissions into page flags for each price column:
 * masking text, read-only state and button visibility. Its web methods run stored procedures to
 * import, copy and update prices, and a SQL delete to remove them. StypePmPriceInfoDataSource
 * fills default query parameters and runs Web_QueryStypePmInfo.
 * Stype_PmPriceInfoBatchUpdateService sets the scope text and applies a batch price update in one
 * transaction.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.XiWa;

namespace CarpaServer.PriceInfo
{
    #region Services

    #region 维护门店商品价格
    [NeedLogin]
    public class Stype_PmPriceInfoService : PageService
    {
        #region Initialize

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The data source stores the same PageParams object as its query hash. The OperatorId
            // and defaults it adds are therefore also visible through PageParams.
            Context["StypePmPriceInfoDataSource"] = new StypePmPriceInfoDataSource(PageParams);
            SetColReplaceText();
            SetTextIsReadOnly();
            SetButtonIsVisible();
        }

        #region SetColReplaceText 把需要特殊处理的列进行文字替换

        /// <summary>
        /// 把需要特殊处理的列进行文字替换
        /// </summary>
        private void SetColReplaceText()
        {
            // A user without a price permission sees "****" as the replacement text for that
            // column. A user with the permission gets an empty string, meaning no replacement.
            Context["prebuyprice1Text"] = Limit.LIMIT_DEFAULT_BUYPRICE1 ? "" : "****";
            Context["prebuyprice2Text"] = Limit.LIMIT_DEFAULT_BUYPRICE2 ? "" : "****";
            Context["prebuyprice3Text"] = Limit.LIMIT_DEFAULT_BUYPRICE3 ? "" : "****";
            Context["prebuyprice4Text"] = Limit.LIMIT_DEFAULT_BUYPRICE4 ? "" : "****";
            Context["prebuyprice5Text"] = Limit.LIMIT_DEFAULT_BUYPRICE5 ? "" : "****";

            Context["presaleprice1Text"] = Limit.LIMIT_DEFAULT_SALEPRICE1 ? "" : "****";
            Context["presaleprice2Text"] = Limit.LIMIT_DEFAULT_SALEPRICE2 ? "" : "****";
            Context["presaleprice3Text"] = Limit.LIMIT_DEFAULT_SALEPRICE3 ? "" : "****";
            Context["presaleprice4Text"] = Limit.LIMIT_DEFAULT_SALEPRICE4 ? "" : "****";
            Context["presaleprice5Text"] = Limit.LIMIT_DEFAULT_SALEPRICE5 ? "" : "****";
            Context["presaleprice6Text"] = Limit.LIMIT_DEFAULT_SALEPRICE6 ? "" : "****";
            Context["presaleprice7Text"] = Limit.LIMIT_DEFAULT_SALEPRICE7 ? "" : "****";
            Context["presaleprice8Text"] = Limit.LIMIT_DEFAULT_SALEPRICE8 ? "" : "****";
            Context["presaleprice9Text"] = Limit.LIMIT_DEFAULT_SALEPRICE9 ? "" : "****";
            Context["presaleprice10Text"] = Limit.LIMIT_DEFAULT_SALEPRICE10 ? "" : "****"; 

            Context["retailpriceText"] = Limit.LIMIT_DEFAULT_RETAILPRICE ? "" : "****";
            Context["topsalepriceText"] = Limit.LIMIT_DEFAULT_TOPSALEPRICE ? "" : "****";
            Context["lowsalepriceText"] = Limit.LIMIT_DEFAULT_LOWSALEPRICE ? "" : "****";
            Context["topbuypriceText"] = Limit.LIMIT_DEFAULT_TOPBUYPRICE ? "" : "****";
            // Cost price and gross profit are both masked by the same LIMIT_CHECKCOSTPRICE flag.
            Context["costpriceText"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Context["gprofitText"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Context["recpriceText"] = Limit.LIMIT_CHECKRECPRICE ? "" : "****";
        }
        #endregion

        #region SetTextIsReadOnly 设置价格是否可编辑

        /// <summary>
        /// 设置价格是否可编辑
        /// </summary>
        private void SetTextIsReadOnly()
        {
            // Each flag is true, meaning read-only, when the user lacks the matching permission.
            // These are the same permissions used for masking, so a masked price is also
            // read-only.
            Context["br1"] = !Limit.LIMIT_DEFAULT_BUYPRICE1;
            Context["br2"] = !Limit.LIMIT_DEFAULT_BUYPRICE2;
            Context["br3"] = !Limit.LIMIT_DEFAULT_BUYPRICE3;
            Context["br4"] = !Limit.LIMIT_DEFAULT_BUYPRICE4;
            Context["br5"] = !Limit.LIMIT_DEFAULT_BUYPRICE5;

            Context["bs1"] = !Limit.LIMIT_DEFAULT_SALEPRICE1;
            Context["bs2"] = !Limit.LIMIT_DEFAULT_SALEPRICE2;
            Context["bs3"] = !Limit.LIMIT_DEFAULT_SALEPRICE3;
            Context["bs4"] = !Limit.LIMIT_DEFAULT_SALEPRICE4;
            Context["bs5"] = !Limit.LIMIT_DEFAULT_SALEPRICE5;
            Context["bs6"] = !Limit.LIMIT_DEFAULT_SALEPRICE6;
            Context["bs7"] = !Limit.LIMIT_DEFAULT_SALEPRICE7;
            Context["bs8"] = !Limit.LIMIT_DEFAULT_SALEPRICE8;
            Context["bs9"] = !Limit.LIMIT_DEFAULT_SALEPRICE9;
            Context["bs10"] = !Limit.LIMIT_DEFAULT_SALEPRICE10;

            Context["bl1"] = !Limit.LIMIT_DEFAULT_RETAILPRICE;
            Context["bl2"] = !Limit.LIMIT_DEFAULT_TOPSALEPRICE;
            Context["bl3"] = !Limit.LIMIT_DEFAULT_LOWSALEPRICE;
            Context["bl4"] = !Limit.LIMIT_DEFAULT_TOPBUYPRICE;
            Context["brec"] = !Limit.LIMIT_CHECKRECPRICE;
        }
        #endregion

        #region SetButtonIsVisible 设置按钮的显示状态

        /// <summary>
        /// 设置按钮的显示状态
        /// </summary>
        private void SetButtonIsVisible()
        {
            bool buyprice1 = Limit.LIMIT_DEFAULT_BUYPRICE1; //进价1修改权限
            bool buyprice2 = Limit.LIMIT_DEFAULT_BUYPRICE2; //进价2修改权限
            bool buyprice3 = Limit.LIMIT_DEFAULT_BUYPRICE3; //进价3修改权限
            bool buyprice4 = Limit.LIMIT_DEFAULT_BUYPRICE4; //进价4修改权限
            bool buyprice5 = Limit.LIMIT_DEFAULT_BUYPRICE5; //进价5修改权限
            bool topbuyprice = Limit.LIMIT_DEFAULT_TOPBUYPRICE;  //最高进价修改权限

            bool saleprice1 = Limit.LIMIT_DEFAULT_SALEPRICE1; //售价1修改权限
            bool saleprice2 = Limit.LIMIT_DEFAULT_SALEPRICE2; //售价2修改权限
            bool saleprice3 = Limit.LIMIT_DEFAULT_SALEPRICE3; //售价3修改权限  
            bool saleprice4 = Limit.LIMIT_DEFAULT_SALEPRICE4; //售价4修改权限
            bool saleprice5 = Limit.LIMIT_DEFAULT_SALEPRICE5; //售价5修改权限   
            bool saleprice6 = Limit.LIMIT_DEFAULT_SALEPRICE6; //售价6修改权限
            bool saleprice7 = Limit.LIMIT_DEFAULT_SALEPRICE7; //售价7修改权限  
            bool saleprice8 = Limit.LIMIT_DEFAULT_SALEPRICE8; //售价8修改权限
            bool saleprice9 = Limit.LIMIT_DEFAULT_SALEPRICE9; //售价9修改权限
            bool saleprice10 = Limit.LIMIT_DEFAULT_SALEPRICE10; //售价10修改权限

            bool retailprice = Limit.LIMIT_DEFAULT_RETAILPRICE; //经销价修改权限
            bool topsaleprice = Limit.LIMIT_DEFAULT_TOPSALEPRICE; //最高售价修改权限
            bool lowsaleprice = Limit.LIMIT_DEFAULT_LOWSALEPRICE; //最低售价修改权限

            // The reference price here uses LIMIT_GOODS_BASE_RECPRICE, while masking and read-only
            // state use LIMIT_CHECKRECPRICE.
            bool lrec = Limit.LIMIT_GOODS_BASE_RECPRICE; //参考价修改权限

            bool bgen = Limit.LIMIT_PRICEINFO_GENERATE; //报价单生成权限
            bool bmod = Limit.LIMIT_GOODS_BASE_EDIT; //商品资料修改权限

            // Without permission to edit product records, both buttons are hidden whatever the
            // price permissions. Otherwise, the modify button needs at least one price permission.
            // Example: bmod true with only saleprice3 true gives showmod true. sbgen follows the
            // generate permission.
            if (!bmod)
            {
                Context["showmod"] = false;
                Context["sbgen"] = false;
            }
            else
            {
                Context["showmod"] = buyprice1 || buyprice2 || buyprice3 || buyprice4 || buyprice5 || topbuyprice
                    || saleprice1 || saleprice2 || saleprice3 || saleprice4 || saleprice5
                    || saleprice6 || saleprice7 || saleprice8 || saleprice9 || saleprice10
                    || retailprice || topsaleprice || lowsaleprice || lrec ? true : false;
                Context["sbgen"] = bgen;
            }
        }
        #endregion 
        #endregion

        #region WebMethods
        /// <summary>
        ///  从商品资料导入商品价格信息 
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public int ImportPriceInfo(IHashObject data)
        {
            // OperatorID is filled through CheckSetValue with the logged-in user's id before the
            // hash becomes the procedure's parameters. The procedure's return value is passed
            // back.
            data.CheckSetValue("OperatorID", UserInfo.UserID);
            return AppUtilsFunction.ExecuteProcedureAndReturnValue("Gp_CopyPTypePrice", data);
        }

        /// <summary>
        ///  从门店商品价格导入商品价格信息 
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public int CopyPriceInfoToOther(IHashObject data)
        {
            data.CheckSetValue("OperatorID", UserInfo.UserID);
            // Same pattern as ImportPriceInfo, with the copy-to-other-store procedure.
            return AppUtilsFunction.ExecuteProcedureAndReturnValue("Gp_CopyPriceInfoToOtherStype", data);
        }

        /// <summary>
        ///  更新门店商品价格 
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public int SavePriceInfo(IHashObject data)
        {
            data.CheckSetValue("OperatorID", UserInfo.UserID);
            // Same pattern again, with the update procedure.
            return AppUtilsFunction.ExecuteProcedureAndReturnValue(@"Gp_UpdateStypePriceInfo", data);

        }
        /// <summary>
        ///  删除门店商品价格 
        /// </summary>
        /// <param name="stypeid"></param>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public int DeletePriceInfo(String stypeid)
        {
            // Deletes every price row for one store. A null stypeid becomes an empty string, and
            // single quotes are doubled before the value goes into the literal.
            return AppUtilsFunction.ExecuteNonQuerySQL(String.Format(@"DELETE FROM PType_STypePrice WHERE Stypeid='{0}' ", (stypeid ?? String.Empty).Replace("'", "''")));
        }
        #endregion

    }
    #endregion

    #region 维护门店商品价格数据源
    [Serializable]
    public class StypePmPriceInfoDataSource : XWDbPagerDataSource
    {
        public StypePmPriceInfoDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // Through CheckSetValue, the filter and update keys get empty-string defaults and
            // ifupdate gets 0, so the procedure receives each of them.
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams.CheckSetValue("ptypeid", "");
            queryParams.CheckSetValue("usercode", "");
            queryParams.CheckSetValue("fullname", "");
            queryParams.CheckSetValue("ifupdate", 0);
            queryParams.CheckSetValue("updatesql", "");
            queryParams.CheckSetValue("updatezerosql", "");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The query goes through AppUtilsFunction and does not use the dbHelper passed in.
            return AppUtilsFunction.ExecuteProcedure("Web_QueryStypePmInfo", queryParams);
        }
    }
    #endregion


    #region 门店商品批量修改价格
    [NeedLogin]
    public class Stype_PmPriceInfoBatchUpdateService : PageService
    {
        #region Initialize

        /// <summary>
        /// Initial the service
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "商品";
            Context["scope"] = "系统中";
            // The scope text is "selected" when iscomb is "1"; otherwise it refers to the whole
            // system.
            if (PageParams.GetValue<string>("iscomb") == "1")
            {
                Context["scope"] = "选中";
            }
        }
        #endregion

        #region Web Methods

        /// <summary>
        /// 保存修改结果
        /// </summary>
        /// <param name="data">修改条件及修改内容</param>
        [WebMethod]
        public bool Save(IHashObject data)
        {
            // Every parameter is null-coalesced to an empty string. Any exception rolls back and
            // returns false. The commit runs after the try, only when the procedure completed.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.BeginTransaction();
                    dbHelper.AddParameter("@OperatorID", UserInfo.UserID);
                    dbHelper.AddParameter("@STypeId", data.GetValue<string>("stypeid") ?? string.Empty);
                    dbHelper.AddParameter("@ptypeidfilter", data.GetValue<string>("ptypeidfilter") ?? string.Empty);
                    dbHelper.AddParameter("@ptypefilter", data.GetValue<string>("ptypefilter") ?? string.Empty);
                    dbHelper.AddParameter("@platformfilters", data.GetValue<string>("platformfilters") ?? string.Empty);
                    dbHelper.AddParameter("@updatesql", data.GetValue<string>("updatesql") ?? string.Empty);
                    dbHelper.AddParameter("@updatezerosql", data.GetValue<string>("updatezerosql") ?? string.Empty);
                    dbHelper.ExecuteNonQueryProcedure("GP_ProductStypePriceUpdate");
                }
                catch
                {
                    dbHelper.RollbackTransaction();
                    return false;
                }
                dbHelper.CommitTransaction();
            }

            return true;
        }
        #endregion
    }
    #endregion

    #endregion
}
