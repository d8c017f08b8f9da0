/*
 * Looks up the credit and balance figures for a business unit by full name. The result is bound to
 * the page as a plain table, not a paged source.
 */
using Galbenia.Web.Script;
using System.Data;
using System.Collections.Generic;

namespace CarpaServer.Sale
{
    [NeedLogin]
    public class BTypeArLimitService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["caption"] = "信用额度查询";

            DataTable obj = GetData(base.PageParams);

            base.Context["BTypeArLimitDataSource"] = obj;
        }

        private DataTable GetData(IDictionary<string, object> Params)
        {
            // An empty sfullname is replaced with the user's StypeID. Despite its name, this value
            // is then compared with STypeId, not with a name.
            Params["sfullname"] = string.IsNullOrEmpty(Params["sfullname"].ToString()) ? UserInfo.StypeID : Params["sfullname"].ToString();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The left join keeps the BType row even when vWeb_BtypeAR has nothing for it
                // under this stype and these prefixes; ISNULL then reports every amount as 0.
                // Several BType rows with the same full name each appear.
                string sql = @" SELECT  B.typeId, B.FullName,ISNULL(M.ARLimit,0) AS ArLimit,ISNULL(M.Artotal,0) AS Artotal,ISNULL(M.ystotal,0) AS ystotal,ISNULL(M.Aptotal,0) AS aptotal,
                                ISNULL(M.yftotal,0) AS yftotal,ISNULL(M.fhje,0) AS fhje
                                FROM BType B LEFT JOIN (
                                                        SELECT * FROM vWeb_BtypeAR 
                                                        WHERE   FullName=@bfullname 
                                                                AND STypeId = @sfullname
                                                                AND (TypeID LIKE @PublicManBty OR TypeID LIKE @PublicManBty2)
                                                        )M ON B.TypeId = M.TypeId
                                WHERE B.FullName = @bfullname";

                dbHelper.AddParameter("@bfullname", Params["bfullname"]);
                dbHelper.AddParameter("@sfullname", Params["sfullname"]);
                // Appending '%' turns both values into prefix patterns for LIKE. For example, "00"
                // matches every type id that starts with 00.
                dbHelper.AddParameter("@PublicManBty", UserInfo.PublicManBty + '%');
                dbHelper.AddParameter("@PublicManBty2", UserInfo.PublicManBty2 + '%');
                return dbHelper.ExecuteSQL(sql);
            }
        }
    }
}
