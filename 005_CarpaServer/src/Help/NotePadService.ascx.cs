/*
 * Serves the notepad page and its web methods. Initialize loads one note by id unless flags is
 * "1", GetNotes lists the current operator's notes for a date, and SaveData passes an add or a
 * change to Gp_SaveNotePad.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Help
{
    [NeedLogin]
    public class NotePadService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // A flags value of "1" opens the page with no note loaded. Otherwise id must be
            // present, since it is read with ToString.
            if (PageParams["flags"].ToString() == "1")
            {
                Context["notepad"] = null;
            }
            else
            {
                Context["notepad"] = GetNotePad(PageParams["id"].ToString());
            }
        }
        [WebMethod]
        [NeedSyncProxy]
        public IHashObjectList GetNotes(DateTime date)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@OperatorID",UserInfo.UserID);
                dbHelper.AddParameter("@CurDate", date);
                return dbHelper.ProcedureSelect("Web_CurDayNotes");
            }
        }

        //修改备忘录
        [WebMethod]
        public void SaveData(IHashObject data)
        {
            // Any optype other than "a" works on an existing note. An empty id therefore means the
            // note is gone, and the save stops before the database is touched.
            if (data.GetValue("optype", string.Empty) != "a")
            {
                if (string.IsNullOrEmpty(data.GetValue("id", string.Empty)))
                {
                    throw new MessageException("此条记事本已经被删除，不能修改!");
                }
            }

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // All four data values are read with ToString, so data must carry content, optype,
                // id and flag. The creation time is the server's current time as text.
                dbHelper.AddParameter("@createtime", DateTime.Now.ToString());
                dbHelper.AddParameter("@userid", UserInfo.UserID);
                dbHelper.AddParameter("@content", data["content"].ToString());
                dbHelper.AddParameter("@optype", data["optype"].ToString());
                dbHelper.AddParameter("@id", data["id"].ToString());
                dbHelper.AddParameter("@flag", data["flag"].ToString());
                dbHelper.ExecuteNonQueryProcedure("Gp_SaveNotePad");
            }
        }

        [NeedSyncProxy]
        [WebMethod]
        //获取备忘录
        public static IHashObject GetNotePad(string id)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@id", id);
                return dbHelper.SelectFirstRow("select id, alerttime, content from NotePad WHERE ID = @id");
            }
        }

    }
}
