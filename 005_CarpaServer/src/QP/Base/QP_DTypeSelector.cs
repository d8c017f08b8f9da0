/*
 * Supports a department selector column. Query resolves a typed code to one department.
 * DTypeColumnPagerSource pages the full list through the same procedure Web_SearchOneEKDA. The
 * pager source reads the total row count from an output parameter of its last DoQuery call.
 */
using Carpa;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.UI;
using System;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Base
{
    /// <summary>
    /// 类别选择器获取行业信息的服务
    /// </summary>
    [NeedLogin]
    public class DTypeSelectorColumnService : QP_Selector_Service
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["sysCount"] = 5;//系统数,暂时硬编码
            Context["dTypeDataSource"] = new DTypeColumnPagerSource(PageParams);
            // This flag is true when no filter text was passed in.
            Context["filterQuery"] = string.IsNullOrEmpty(Convert.ToString(PageParams.GetValue<string>("filter")));
            // The direct cast requires isMult to be present and boolean.
            Context["isMult"] = (bool)PageParams["isMult"];
        }

        [NeedSyncProxy, WebMethod]
        public override IHashObject Query(HashObject info)
        {
            IHashObject result = new HashObject();

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList data = GetDTypeInfo(dbHelper, info);

                // No match gives usercode "0", one match returns that row itself, and two or more
                // give usercode "*" so the caller can tell a unique hit from an ambiguous one.
                if (data.Count == 0)
                {
                    result["usercode"] = "0";
                }
                else if (data.Count == 1)
                {
                    result = data[0];
                }
                else
                {
                    result["usercode"] = "*";
                }

                return result;
            }
        }

        private IHashObjectList GetDTypeInfo(DbHelper dbHelper, HashObject info)
        {
            dbHelper.AddParameter("chvDBName", "department");
            dbHelper.AddParameter("chvParid", info.GetValue<string>("parid", ""));
            dbHelper.AddParameter("chvPOS", info.GetValue<string>("filter", ""));

            // A non-empty filter switches the procedure into full-name-or-code matching, and an
            // empty filter sends an empty mode.
            if (!string.IsNullOrEmpty(info.GetValue<string>("filter", "")))
            {
                dbHelper.AddParameter("chvMode", "FullNameOrUserCode");
            }
            else
            {
                dbHelper.AddParameter("chvMode", "");
            }

            dbHelper.AddParameter("intPageNo", 1);
            // A page size of 2 is enough to tell one match from several without fetching every
            // row.
            dbHelper.AddParameter("intPageSize", 2);
            dbHelper.AddParameter("chvOperatorID", UserInfo.UserID);

            return dbHelper.ProcedureSelect("Web_SearchOneEKDA");
        }
    }

    /// <summary>
    /// 提供类别的Pager数据
    /// </summary>
    [Serializable]
    public class DTypeColumnPagerSource : XWSpPagerDataSource
    {
        /// <summary>
        /// This holds the output parameters of the last DoQuery. It is not serialized, so it is
        /// null until DoQuery runs again.
        /// </summary>
        [NonSerialized]
        IHashObject data;

        public DTypeColumnPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            // DoQuery must run first, because the count comes from its intRowCount output.
            itemCount = (int)data["intRowCount"];
            return new HashObject();
        }

        protected override DataTable DoQuery(DbHelper dbHelper,int first, int count)
        {
            dbHelper.AddParameter("chvDBName", "department");
            dbHelper.AddParameter("chvParid", queryParams["parid"]);
            dbHelper.AddParameter("chvPOS", queryParams["filter"]);

            if (!string.IsNullOrEmpty(Convert.ToString(queryParams["filter"])))
            {
                dbHelper.AddParameter("chvMode", "FullNameOrUserCode");
            }
            else
            {
                dbHelper.AddParameter("chvMode", "");
            }

            // Converts the zero-based first row into a one-based page number. With first 20 and
            // count 10 this gives ceil(21/10) = 3, and with first 0 it gives 1.
            dbHelper.AddParameter("intPageNo", Math.Ceiling(((decimal)first + 1) / count));
            dbHelper.AddParameter("intPageSize", count);
            dbHelper.AddParameter("chvOperatorID", UserInfo.UserID);
            dbHelper.AddOutputParameter("intRowCount", 0);

            return dbHelper.ExecuteProcedureAndOutputParameter("Web_SearchOneEKDA", out data);
        }
    }
}
