/*
 * Serves a quantity detail page backed by a DistributingDbPagerDataSource that is keyed on
 * pctypeid, distributes on pstypeid, shows qty and has sorting turned off. Each query goes through
 * ZalbenixQuantityDetailDataSourceHelper, which chooses one of two procedures depending on whether
 * the page parameters contain a selptypeid key. Without the key it runs FN_FZGoodsQtyCSdetail with
 * mostly fixed arguments. With the key it runs FN_QtyColorSize_SaleStatus, using filters for sale
 * method, price type, customer type and quantity type. Both paths add the current user's id and
 * return the procedure's table without changes.
 */
using System;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer.DbPage;

namespace CarpaServer.SaleSystem
{
    public class ZalbenixQuantityDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["ZalbenixQuantityDetailDataSource"] = new ZalbenixQuantityDetailDataSource(PageParams);
        }
    }
    [Serializable]
    public class ZalbenixQuantityDetailDataSource : DistributingDbPagerDataSource
    {
        /// <summary>
        /// Besides the key, distributing and shown fields, the constructor sets DistributingExpand
        /// as the expand column name and pstype as the distributing base type name.
        /// </summary>
        public ZalbenixQuantityDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString) { this.queryParams = pageParams; this.KeyField = "pctypeid"; this.DistributingField = "pstypeid"; this.ShowFields.Add("qty"); this.AllowSort = false; this.DistributingExpandColumnName = "DistributingExpand"; this.DistributingBaseTypeName = "pstype"; }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            ZalbenixQuantityDetailDataSourceHelper helper = new ZalbenixQuantityDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
    }
     
    public class ZalbenixQuantityDetailDataSourceHelper
    {
        private DbHelper dbHelper;
        public ZalbenixQuantityDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // The path is chosen by key presence only: a selptypeid key whose value is null or
            // empty still takes the second path.
            if (!queryParams.ContainsKey("selptypeid"))
            {
                // This path always sends cMode S and a fixed AtypeId, together with empty Inputno,
                // period, KtypeIdOut and Goodsorder and an ifjs of 0.
                this.dbHelper.AddParameter("@cMode", "S");
                this.dbHelper.AddParameter("@AtypeId", "0000100001");
                this.dbHelper.AddParameter("@PtypeId", queryParams["ptypeid"]);
                this.dbHelper.AddParameter("@BtypeId", queryParams["btypeid"]);
                this.dbHelper.AddParameter("@EtypeId", queryParams["etypeid"]);
                this.dbHelper.AddParameter("@KtypeId", queryParams["ktypeid"]);
                this.dbHelper.AddParameter("@BranchId", queryParams["ctypeid"]);
                this.dbHelper.AddParameter("@Inputno", "");
                this.dbHelper.AddParameter("@BeginData", queryParams["startdate"]);
                this.dbHelper.AddParameter("@EndData", queryParams["enddate"]);
                this.dbHelper.AddParameter("@period", string.Empty);
                this.dbHelper.AddParameter("@KtypeIdOut", string.Empty);
                this.dbHelper.AddParameter("@Goodsorder", string.Empty);
                this.dbHelper.AddParameter("@ifjs", 0);
                dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
                return this.dbHelper.ExecuteProcedure("FN_FZGoodsQtyCSdetail");
            }
            else 
            {
                

                // Same default as in the discount list helper: a missing, null or empty
                // ochildfullname becomes 全部 and is stored back into queryParams.
                if (!queryParams.ContainsKey("ochildfullname"))
                {
                    queryParams["ochildfullname"] = "全部";
                }
                else
                {
                    if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                    { queryParams["ochildfullname"] = "全部"; }
                }

                this.dbHelper.AddParameter("@szPtypeId", queryParams["selptypeid"]);
                this.dbHelper.AddParameter("@szBeginData", queryParams["startdate"]);
                this.dbHelper.AddParameter("@szEndData", queryParams["enddate"]);

                //销售方式筛选按名称对接老系统,因为老系统销售方式不唯一
                this.dbHelper.AddParameter("@SaleTraitname", queryParams["ochildfullname"]);
                // Price type, customer type, department and quantity type come from iPriceType,
                // oparenttypeid, dtypeid and qtytype, and are passed without defaults.
                this.dbHelper.AddParameter("@pricetype", queryParams["iPriceType"]);
                this.dbHelper.AddParameter("@CustType", queryParams["oparenttypeid"]);
                this.dbHelper.AddParameter("@szBtypeId", queryParams["btypeid"]);
                this.dbHelper.AddParameter("@szEtypeId", queryParams["etypeid"]);
                this.dbHelper.AddParameter("@szKtypeId", queryParams["ktypeid"]);
                this.dbHelper.AddParameter("@szDtypeId", queryParams["dtypeid"]);
                this.dbHelper.AddParameter("@qtytype", queryParams["qtytype"]);
                this.dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
                dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
                // OpID falls back to 0 when opid is missing or empty.
                this.dbHelper.AddParameter("@OpID", string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) ? "0" : queryParams.GetValue<string>("opid", "0"));
                return this.dbHelper.ExecuteProcedure("FN_QtyColorSize_SaleStatus");
            }

        }
    }
}
