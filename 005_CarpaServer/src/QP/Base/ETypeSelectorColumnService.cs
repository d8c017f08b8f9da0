/*
 * Lets the user pick employees for a grid column in a selector popup. Initialize places
 * ETypeColumnPagerSource and display flags into Context. Query resolves typed text to a single
 * employee. ETypeColumnPagerSource pages through Web_SearchOneEKDA and takes the total row count
 * from the procedure's intRowCount output.
 */
using System;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.NewOA;

namespace CarpaServer.QP.Base
{
    /// <summary>
    ///  修理员弹出窗口等级选择服务
    ///  
    /// 选择修理工弹出窗口目前有两种展现方式：分级（列表式）与无级（网格式）
    /// 修理工管理采用类目错进码制度，且层级建立的越多，修理工的分类越多，
    /// 对修理工的管理就更加方便，则采用无级式弹出窗弹出式展现，以方便管理修理工档案；
    /// 若修理工建立的层级过少，则采用在分级式弹出窗口展现方式，以方便多级选择。
    /// 
    /// 只易使用在fillgrid中，因为目前没有对grid支持LevelDataSource
    /// </summary>
    [NeedLogin]
    public class ETypeSelectorColumnService : QP_Selector_Service
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["sysCount"] = 5;
            Context["eTypeDataSource"] = new ETypeColumnPagerSource(PageParams);
            // filterQuery is true when no filter text was passed.
            Context["filterQuery"] = String.IsNullOrEmpty(Convert.ToString(PageParams.GetValue<string>("filter")));
            // isMult must be present and boxed as a bool; the cast throws on null or on any other
            // type.
            Context["isMult"] = (bool)PageParams["isMult"];
        }

        [WebMethod, NeedSyncProxy]
        public override IHashObject Query(HashObject info)
        {
            IHashObject entity = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList tables = GetETypeInfo(dbHelper, info);
                if (tables.Count == 0)
                {
                    entity["usercode"] = "0";
                }
                else if (tables.Count == 1)
                {
                    entity = tables[0];
                }
                else
                {
                    entity["usercode"] = "*";
                }
                return entity;
            }
        }

        /// <summary>
        /// Asks for page 1 with a page size of 2. Two rows are enough for Query to tell zero, one
        /// and many matches apart without loading the whole list.
        /// </summary>
        IHashObjectList GetETypeInfo(DbHelper dbHelper, HashObject info)
        {
            dbHelper.AddParameter("chvDBName", "employee");
            dbHelper.AddParameter("chvParid", info.GetValue<string>("parid",""));
            dbHelper.AddParameter("chvPOS", info.GetValue<string>("filter", ""));

            // With filter text, the procedure is told to match on full name or user code; with
            // none, the mode is empty.
            if (!string.IsNullOrEmpty(info.GetValue<string>("filter","")))
                dbHelper.AddParameter("chvMode", "FullNameOrUserCode");
            else
                dbHelper.AddParameter("chvMode", "");

            dbHelper.AddParameter("intPageNo", 1);
            dbHelper.AddParameter("intPageSize", 2);
            dbHelper.AddParameter("chvOperatorID", UserInfo.UserID);

            return dbHelper.ProcedureSelect("Web_SearchOneEKDA");
        }
    }

    [Serializable]
    public class ETypeColumnPagerSource : XWSpPagerDataSource
    {
        [NonSerialized]
        private IHashObject data;

        public ETypeColumnPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            // DoSum depends on DoQuery having run first on this instance, since intRowCount is
            // read from the output it stored.
            itemCount = (int)data["intRowCount"];
            return new HashObject();
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            dbHelper.AddParameter("chvDBName", "employee");
            dbHelper.AddParameter("chvParid", queryParams["parid"]);
            dbHelper.AddParameter("chvPOS", queryParams["filter"]);

            if (!string.IsNullOrEmpty(Convert.ToString(queryParams["filter"])))
                dbHelper.AddParameter("chvMode", "FullNameOrUserCode");
            else
                dbHelper.AddParameter("chvMode", "");

            // This turns a zero-based row offset into a one-based page number. For example, first
            // 20 and count 10 give 21/10 = 2.1, rounded up to page 3, which covers rows 20 to 29.
            dbHelper.AddParameter("intPageNo", Math.Ceiling((decimal)(first + 1) / count));
            dbHelper.AddParameter("intPageSize", count);
            dbHelper.AddParameter("chvOperatorID", UserInfo.UserID);
            // The procedure fills this output with the total row count. DoSum later returns it as
            // itemCount.
            dbHelper.AddOutputParameter("intRowCount", 0);

            return dbHelper.ExecuteProcedureAndOutputParameter("Web_SearchOneEKDA", out data);
        }
    }
}
