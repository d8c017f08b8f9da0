/*
 * Creates and edits report templates in UFO_Temple along with their category rows in
 * UFO_ReportCategory. Setup copies templename into an oldname page parameter and hands all page
 * parameters to the page, so a later edit can find category rows by the old name. saveOK, for the
 * new-template action, refuses a name that is already used. Otherwise it inserts two category rows
 * (systype 0 and 1) under a fixed parent plus the template row in one batch, and returns the new
 * template id. UpdateTemple checks that the new name is unique among other templates, then renames
 * the template and its matching categories.
 */
using System;
using System.Linq;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.UFO
{
    [NeedLogin]
    public class UFOTempleInfoService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            PageParams["oldname"] = PageParams.GetValue<string>("templename",string.Empty);
            Context["obj"] = PageParams;
        }


        /// <summary>
        /// Counts templates with exactly this name; any count above zero means the name is taken.
        /// </summary>
        private bool IsExsitsName(string name)
        {
            //检查表头是否有重名
            string sql = @"select count(ID) "
                         + " FROM UFO_Temple where TempleName=@TempleName ";

            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                dh.AddParameter("@TempleName", name);
                object view = dh.ExecuteScalerSQL(sql);
                return Convert.ToInt32(view.ToString()) > 0;
            }
        }

        [WebMethod]
        public string saveOK(IHashObject data)
        {
            string actionType = data.GetValue<string>("actionType", string.Empty);//操作类型
            string sql = string.Empty;
            string datalast = string.Empty;
            if (actionType == "新建")
            {
                if (IsExsitsName(data.GetValue<string>("templename", string.Empty)))
                {
                    // addNoH tells the page the name is already in use, and nothing is written.
                    datalast = "addNoH";
                    return datalast;
                }

                //插入主类
                sql += " INSERT INTO UFO_ReportCategory (TypeId,[Name],ParentTypeId,systype,isshares,etypeid) VALUES (@typeid,@TempleName,'0000100002',0,@IsShare,@CreateEtypeID) ";
                sql += " INSERT INTO UFO_ReportCategory (TypeId,[Name],ParentTypeId,systype,isshares,etypeid) VALUES (@typeid1,@TempleName,'0000100002',1,@IsShare,@CreateEtypeID) ";
                // SELECT @@IDENTITY after the last insert returns the id generated for the
                // template row, and that id becomes the method's result.
                sql += " INSERT INTO UFO_Temple (TempleName,TempleCategoryID,ModeID,CreateEtypeID,CreateTime,IsVisible,CreateEtypeName,ClassId,IsShare) VALUES (@TempleName,@TempleCategoryID,@ModeID,@CreateEtypeID,@CreateTime,@IsVisible,@CreateEtypeName,@ClassId,@IsShare) SELECT @@IDENTITY  ";
                using (DbHelper dh = AppUtils.CreateDbHelper())
                {
                    // The typeid of the systype 0 category also serves as the template's
                    // TempleCategoryID, which links the template to that category. The systype 1
                    // row gets its own id from GetCopyCategoryTypeid(1).
                    string typeId = ServerUFOUtils.GetCopyCategoryTypeid(0);

                    dh.AddParameter("@typeid", typeId);
                    dh.AddParameter("@typeid1", ServerUFOUtils.GetCopyCategoryTypeid(1));
                    dh.AddParameter("@TempleName", data["templename"]);
                    dh.AddParameter("@TempleCategoryID", typeId);
                    dh.AddParameter("@ModeID", 1);
                    dh.AddParameter("@ClassId", 2);
                    dh.AddParameter("@CreateEtypeID", UserInfo.UserID);
                    dh.AddParameter("@CreateEtypeName", UserInfo.UserName);
                    dh.AddParameter("@CreateTime", DateTime.Now);
                    dh.AddParameter("@IsVisible", 1);
                    dh.AddParameter("@IsShare", data["isshare"]);

                    DataRow dr = dh.ExecuteFirstRowSQL(sql);
                    if (dr != null)
                    {
                        datalast = dr[0].ToString();
                    }
                }

            }
            // Any action other than the new-template label falls through here and returns an empty
            // string.
            return datalast;
        }
        [WebMethod]
        public bool UpdateTemple(HashObject data)
        {
            string sql;
            // GetName returns false when another template with a different id already has the
            // requested name, and that aborts the update.
            if (!GetName(data))
                return false;
            string cateID = data["templecategoryid"].ToString();
            sql = @"update ufo_temple set templename=@name,isshare=@isshare,remarks=@remarks where id=@id and classid=2 ";
            // The systype 1 category is found by its old name, so the oldname set during setup
            // must come back from the client unchanged.
            sql += "   update ufo_reportCategory set name=@name where systype=1 and name=@oldname ";
            //只有一个模板时更新类别
            if (cateID.Trim() != "000010000200002" && cateID.Trim() != "000010000200001" && cateID.Trim() != "000010000200003")
            {
                // For categories outside the three fixed ids, the systype 0 category is renamed
                // only when this template is its only classid 2 member. A category shared by
                // several templates keeps its name.
                using (DbHelper dh = AppUtils.CreateDbHelper())
                {
                   dh.AddParameter("@categorid", cateID);
                   int templeCount = dh.ExecuteIntSQL("select Count(ID) from UFO_Temple where TempleCategoryID=@categorid and classid=2");
                   if (templeCount == 1)
                       sql += " update ufo_reportCategory set name=@name where typeid=@categorid and systype=0 ";
                }
            }
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                dh.AddParameter("@name", data["templename"]);
                dh.AddParameter("@isshare", data["isshare"]);
                dh.AddParameter("@remarks", data["remarks"]);
                dh.AddParameter("@id", data["id"]);
                dh.AddParameter("@oldname", data["oldname"]);
                dh.AddParameter("@categorid", cateID);
                // All statements run as one batch. The result is true when ExecuteNonQuerySQL
                // returns a positive count.
                return dh.ExecuteNonQuerySQL(sql) > 0;
            }

        }
        private bool GetName(HashObject data)
        {
            string sql = @"SELECT count(id) FROM ufo_temple WHERE templename=@templename AND id<>@id";
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                dh.AddParameter("@templename", data["templename"]);
                dh.AddParameter("@id", data["id"]);
                int count = dh.ExecuteIntSQL(sql);
                if (count > 0)
                    return false;
                else
                    return true;
            }
        }
    }
}
