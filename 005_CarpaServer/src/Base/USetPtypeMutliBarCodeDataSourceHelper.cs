/*
 * Binds the barcode query filters from the page parameters and runs FN_FZGetPtypeMutliBar on the
 * DbHelper handed in by the data source. All parameters are added to that shared helper before the
 * procedure call, so they go with that run.
 */
using System;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Base
{
    public class USetPtypeMutliBarCodeDataSourceHelper
    {
        /// <summary>
        /// Borrowed from the caller, which owns its lifetime; this class never disposes it.
        /// </summary>
        DbHelper dbHelper;

        public USetPtypeMutliBarCodeDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
            
        }

        #region 查询
        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        public DataTable DoQuery(IHashObject queryParams)
        {
            dbHelper.AddParameter("Ptypeid", queryParams["ptypeid"].ToString());
            // An empty colour or size id becomes -1. Any other value must parse as an int or
            // Convert.ToInt32 throws; for example, '12' binds 12.
            dbHelper.AddParameter("Colorid", queryParams["pcrec"].ToString()==""?-1:Convert.ToInt32(queryParams["pcrec"].ToString()));
            dbHelper.AddParameter("Sizeid", queryParams["psrec"].ToString()==""?-1:Convert.ToInt32(queryParams["psrec"].ToString()));
            dbHelper.AddParameter("SysBarCode", queryParams["fullbarcode"].ToString());
            // Only the exact string 'True' sets 1, so 'true' or '' bind 0.
            dbHelper.AddParameter("DisplayFlag", queryParams["import"].ToString() == "True" ? 1:0);
            // Attribute ids treat an empty string as no filter (-1) and pass any other value
            // through unconverted.
            dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
            dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
            dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
            dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
            dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString() == "" ? -1 : queryParams["otypeid5"]);
            dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString() == "" ? -1 : queryParams["otypeid6"]);
            dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString() == "" ? -1 : queryParams["otypeid7"]);
            dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString() == "" ? -1 : queryParams["otypeid8"]);

            // Attribute type ids use '0' rather than an empty string as their no-filter marker.
            // For example, otypeParentId2 = '0' binds -1, while '5' binds '5'.
            dbHelper.AddParameter("attribTypeid1", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
            dbHelper.AddParameter("attribTypeid2", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
            dbHelper.AddParameter("attribTypeid3", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
            dbHelper.AddParameter("attribTypeid4", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
            dbHelper.AddParameter("attribTypeid5", queryParams["otypeParentId5"].ToString() == "0" ? -1 : queryParams["otypeParentId5"]);
            dbHelper.AddParameter("attribTypeid6", queryParams["otypeParentId6"].ToString() == "0" ? -1 : queryParams["otypeParentId6"]);
            dbHelper.AddParameter("attribTypeid7", queryParams["otypeParentId7"].ToString() == "0" ? -1 : queryParams["otypeParentId7"]);
            dbHelper.AddParameter("attribTypeid8", queryParams["otypeParentId8"].ToString() == "0" ? -1 : queryParams["otypeParentId8"]);


            // The current user's id is bound last, so the procedure gets the caller's identity
            // along with the filters.
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID.ToString());

            // The result table is returned unchanged. Its column order matters to ExpandColumn,
            // which reads barcode columns from index 9 on.
            DataTable table = dbHelper.ExecuteProcedure("FN_FZGetPtypeMutliBar");
            return table;
        }

        #endregion
    }
}
