/*
 * Sets up the repair-item selector page and answers single-item lookups. Initialize puts a
 * RITypeSelectorPagerSource and display flags into the page context. The title and the search box
 * depend on whether the list is linear (isMult), and the add button needs both the add permission
 * and an empty filter. Query calls the same stored procedure as the pager through GetRITypeInfo
 * and reduces the result to one row or a marker.
 */
using System;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.Web.Ajax;
using Galbenia.Web;

namespace CarpaServer.QP.Base
{
    [NeedLogin]
    public class RITypeSelectorService : QP_Selector_Service
    {

        public override void Initialize()
        {
            base.Initialize();
            Context["sysCount"] = 5;//此选择表出了新增按钮默认有5个默认按钮
            Context["riTypeDataSource"] = new RITypeSelectorPagerSource(PageParams);
            // True when no filter text was passed; it is overwritten with false below for linear
            // lists.
            Context["filterQuery"] = string.IsNullOrEmpty(Convert.ToString(PageParams.GetValue<string>("filter")));
            // Read before the isMult branch, so a linear list with an empty filter can still show
            // the add button even though filterQuery later becomes false.
            Context["AddRItypeVisible"] = Limit.LIMIT_QP_REPAIRITEMS_ADDNEW && (bool)(Context["filterQuery"]);

            // Direct casts: isMult must be present in the page parameters as a bool, or the cast
            // throws.
            Context["isMult"] = (bool)PageParams["isMult"];//记录这个选择表是否是线性选择表
            if ((bool)PageParams["isMult"])
            {
                Context["rititle"] = "【维修项目线性选择表】";
                Context["filterQuery"] = false;//设置为线性表时不显示搜索框
            }
            else
            {
                Context["rititle"] = "【维修项目树型选择表】";//设置显示标题
            }
        }

        /// <summary>
        /// 不输入的时候双击输入框时带出最近的工时费
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod()]
        public override IHashObject Query(HashObject info)
        {
            IHashObject result = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList r = GetRITypeInfo(dbHelper, info);
                // Zero rows give usercode "0", one row is returned as is, and more rows give
                // usercode "*". The procedure is asked for at most two rows, which is enough to
                // tell one match from several.
                if (r.Count == 0)
                {
                    result["usercode"] = "0";
                }
                else if (r.Count == 1)
                {
                    result = r[0];
                }
                else
                {
                    result["usercode"] = "*";
                }
                return result;
            }

        }


        private IHashObjectList GetRITypeInfo(DbHelper dbHelper, HashObject info)
        {
            // Unlike the pager source, which checks only for null, empty strings here also keep
            // these defaults.
            string vipcardid = "";
            string pagediscount = "1";
            string pricerate = "0";
            IHashObject otherparams = info.GetValue<IHashObject>("otherparams");
            if (otherparams != null)
            {
                if (!string.IsNullOrEmpty(otherparams.GetValue<string>("vipcardid")))
                {
                    vipcardid = otherparams.GetValue<string>("vipcardid");
                }

                if (!string.IsNullOrEmpty(otherparams.GetValue<string>("pagediscount")))
                {
                    pagediscount = otherparams.GetValue<string>("pagediscount");
                }

                if (!string.IsNullOrEmpty(otherparams.GetValue<string>("pricerate")))
                {
                    pricerate = otherparams.GetValue<string>("pricerate");
                }
            }
            dbHelper.AddParameter("chvQueryType", info.GetValue<string>("type", ""));
            dbHelper.AddParameter("chvParid", info.GetValue<string>("parid", ""));
            dbHelper.AddParameter("chvPOS", info.GetValue<string>("filter", ""));
            dbHelper.AddParameter("intPageNo", 1);
            dbHelper.AddParameter("intPageSize", 2);
            dbHelper.AddParameter("chvVipCardID", vipcardid);
            dbHelper.AddParameter("chvPageDiscount", pagediscount);
            dbHelper.AddParameter("decManhouresrate", pricerate);
            dbHelper.AddParameter("chvOperatorID", UserInfo.UserID);
            IHashObjectList r = dbHelper.ProcedureSelect("QP_Web_SearchOneRiCarpa");
            return r;
        }
    }
}
