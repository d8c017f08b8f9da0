/*
 * Backs the maintenance suggestion edit form. Initialize puts the form values in
 * Context["datasource"]: blank for a new record, or loaded from QP_MiantenanceInfo joined to
 * QP_RepairAutoType for an existing one. SaveData sends the edited fields with ntype and id to
 * QP_SaveMiantenanceInfo, so one procedure call covers both modes. getBase passes lookups through
 * to BaseUtils.getBase.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Base;

namespace CarpaServer.QP.Base
{
    /// <summary>
    /// MiantenanceInfoEdit 服务端脚本
    /// </summary>
    [NeedLogin]
    public class MiantenanceInfoEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["datasource"] = returnData(PageParams);
        }
        private IHashObject returnData(IHashObject PageParams)
        {
            IHashObject datasoure = new HashObject();
            // ntype "a" opens an empty form; any other value loads the record named by the id
            // parameter.
            if (PageParams["ntype"].ToString() == "a")
            {
                // The repair type chosen on the calling page is prefilled only when its sonnum is
                // zero or less and its typeid is not 00000. For example, sonnum 0 with typeid
                // 00012 fills both fields, while sonnum 3 leaves them empty.
                datasoure["repairautotypeid"] = Convert.ToInt32(PageParams["sonnum"]) <= 0 && PageParams["typeid"].ToString() != "00000" ? PageParams["typeid"] : "";
                datasoure["wcfullname"] = Convert.ToInt32(PageParams["sonnum"]) <= 0 && PageParams["typeid"].ToString() != "00000" ? PageParams["fullname"] : "";
                datasoure["hightmileage"] = "";
                datasoure["lowmileage"] = "";
                datasoure["suggestion"] = "";
            }
            else
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@id", PageParams["id"].ToString());
                    IHashObject row = dbHelper.SelectFirstRow("SELECT m.*,r.fullname FROM QP_MiantenanceInfo m INNER JOIN QP_RepairAutoType R ON M.RepairAutoTypeID=R.TypeID WHERE id = @id");

                    // When no row matches, the method returns null, so the page gets a null
                    // datasource instead of an empty form.
                    if (row == null || row.Count == 0) return null;
                    datasoure["repairautotypeid"] = row["repairautotypeid"];
                    datasoure["wcfullname"] = row["fullname"];
                    datasoure["hightmileage"] = row["hightmileage"];
                    datasoure["lowmileage"] = row["lowmileage"];
                    datasoure["suggestion"] = row["suggestion"];
                }
            }
            return datasoure;
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject getBase(IHashObject pdata)
        {
            return BaseUtils.getBase(pdata);
        }

        [WebMethod]
        public void SaveData(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Every value is read with ToString, so each of these six keys must be present in
                // data.
                dbHelper.AddParameter("@repairautotypeid", data["repairautotypeid"].ToString());
                dbHelper.AddParameter("@hightmileage", data["hightmileage"].ToString());
                dbHelper.AddParameter("@lowmileage", data["lowmileage"].ToString());
                dbHelper.AddParameter("@suggestion", data["suggestion"].ToString());
                dbHelper.AddParameter("@ntype", data["ntype"].ToString());
                dbHelper.AddParameter("@id", data["id"].ToString());
                dbHelper.ExecuteNonQueryProcedure("QP_SaveMiantenanceInfo");
            }
        }
    }
}
