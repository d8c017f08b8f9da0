/*
 * Builds the color and size grid for one product. Missing parameters get defaults. Missing color
 * or size id lists are read from the product's ptype row. Each list is then turned into a
 * parameterized IN query against the Color or Size table. The two result tables, the CSDetail hash
 * and the read-only flag are placed in Context under fixed keys.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using System.Data.SqlClient;

namespace CarpaServer.Service
{
    /// <summary>
    /// 初始化颜色尺码参照表
    /// </summary>
    public class InitColorSizeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // KtypeId and PtypeId default to "00001" and ReadOnly defaults to "0". CSDetail
            // defaults to an empty HashObject, so Context always gets a non-null detail object.
            string vchType = PageParams.GetValue<string>("VchType", "");
            string warehouseId = PageParams.GetValue<string>("KtypeId", "00001");
            string productId = PageParams.GetValue<string>("PtypeId", "00001");
            string colorIdList = PageParams.GetValue<string>("ColorIdList", "");
            string sizeIdList = PageParams.GetValue<string>("SizeIdList", "");
            string isReadOnly = PageParams.GetValue<string>("ReadOnly", "0");
            IHashObject colorSizeDetail = PageParams.GetValue<IHashObject>("CSDetail", new HashObject());
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // An empty list means the caller gave none, so the product's stored coloridlist is
                // used instead.
                if (colorIdList == "")
                {
                    dbHelper.AddParameter("@typeid", productId);
                    IHashObject dr = dbHelper.SelectFirstRow("select coloridlist from ptype where typeid=@typeid");
                    colorIdList = dr["coloridlist"].ToString();
                }
                if (sizeIdList == "")
                {
                    dbHelper.AddParameter("@typeid", productId);
                    IHashObject dr = dbHelper.SelectFirstRow("select sizeidlist from ptype where typeid=@typeid");
                    sizeIdList = dr["sizeidlist"].ToString();
                }
                string Sql = "";
              
                Sql = "";
                // Each id becomes its own parameter, so ids never go into the SQL text. Rows come
                // back sorted by the table's [order] column, not by their position in the list.
                Sql = "Select colorid,[name] as colorname From Color Where colorid in (" + AddInParameters(dbHelper, "colorid", colorIdList) + ") order by [order]";
                DataTable dtColor = dbHelper.ExecuteSQL(Sql);

                Sql = "";
                Sql = "Select sizeid,[name]  as sizename From Size Where sizeid in (" + AddInParameters(dbHelper, "sizeid", sizeIdList) + ") order by [order]";
                DataTable dtSize = dbHelper.ExecuteSQL(Sql);

                // These keys keep the names of the id-list parameters but now hold DataTables of
                // ids and names.
                Context["ColorIdList"] = dtColor;
                Context["SizeIdList"] = dtSize;
                Context["CSDetail"] = colorSizeDetail;
                Context["IsReadOnly"] = isReadOnly;
            }
        }

        /// <summary>
        /// Splits a comma list, adds one parameter per item and returns the parameter names joined
        /// by commas, for use in an IN clause. An empty list still gives one parameter whose value
        /// is an empty string.
        /// </summary>
        private static string AddInParameters(DbHelper dbHelper, string prefix, string idList)
        {
            string[] ids = idList.Split(',');
            string[] names = new string[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                string id = ids[i].Trim();
                // Removes one pair of surrounding single quotes, so both 01 and '01' bind as 01.
                if (id.Length >= 2 && id[0] == '\'' && id[id.Length - 1] == '\'')
                    id = id.Substring(1, id.Length - 2);
                // For example, prefix "colorid" and the list "'01', '02'" give @colorid0=01 and
                // @colorid1=02, and the method returns "@colorid0,@colorid1".
                names[i] = "@" + prefix + i;
                dbHelper.AddParameter(names[i], id);
            }
            return string.Join(",", names);
        }
    }
}
