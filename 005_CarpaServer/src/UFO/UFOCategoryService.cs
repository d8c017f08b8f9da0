/*
 * Backs a report-category edit page. Setup copies the parid and parentName page parameters into
 * Context, defaulting to empty strings. saveOK inserts or renames a row in UFO_ReportCategory and
 * returns a status string for the page. The action type arrives as a Chinese label that selects
 * either add or modify.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.UFO
{
    [NeedLogin]
    public class UFOCategoryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["parid"] = PageParams.GetValue<string>("parid",string.Empty);
            Context["parentName"] = PageParams.GetValue<string>("parentName", string.Empty);
        }

        private DataTable GetParentName()
        {
            string sql = @"select name,typeid FROM UFO_ReportCategory WHERE ParentTypeId='root'";
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                return dh.ExecuteSQL(sql);
            }

        }
        [WebMethod]
        public string saveOK(HashObject data)
        {
            string datalast = string.Empty;
            string actionType = data.GetValue<string>("actionType", string.Empty);//操作类型
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                string sql = string.Empty;
                dh.AddParameter("@TypeId", data["typeid"]);
                dh.AddParameter("@Name", data["name"]);
                dh.AddParameter("@ParentTypeId", data["parid"]);
                // Adding inserts only when the TypeId is new, and then returns okAdd. For an
                // existing TypeId the batch selects notAddName first when the name is also taken,
                // then notAddTypeid.
                if (actionType == "新增")
                {
                    sql = @"IF NOT EXISTS(SELECT 1 FROM UFO_ReportCategory WHERE TypeId=@typeid) BEGIN INSERT INTO UFO_ReportCategory (TypeId,[Name],ParentTypeId) VALUES (@TypeId,@Name,@ParentTypeId) SELECT 'okAdd' END ELSE BEGIN IF EXISTS(SELECT 1 FROM UFO_ReportCategory WHERE [Name]=@Name) BEGIN SELECT 'notAddName' END SELECT 'notAddTypeid'  END";
                }
                else if (actionType == "修改")
                {
                    // Modifying selects notUpdateTypeid when no row has this typeid under a
                    // different name, including the case where the name is unchanged. Otherwise it
                    // renames the row and selects okUpdate.
                    sql = @"IF NOT EXISTS(SELECT 1 FROM UFO_ReportCategory WHERE [Name]<>@Name AND typeid=@typeid) SELECT 'notUpdateTypeid' ELSE UPDATE UFO_ReportCategory SET [Name]=@Name WHERE TypeId=@typeid SELECT 'okUpdate'  ";
                }

                DataRow dr = dh.ExecuteFirstRowSQL(sql);
                // When no row comes back, the method returns an empty string.
                if (dr != null)
                    datalast = dr[0].ToString();
            }
            return datalast;
        }


    }
}
