/*
 * Backs the personal note page in its add and check modes. Initialize fills the form text and
 * button labels, and loads the stored note in check mode. AddNote creates a note through the
 * Web_OA_EmailMsgSend procedure, passing the current user id twice. Modify and Del change or
 * remove a note only when its creator is the current user.
 */
using System;
using System.Data;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.NewOA
{
    [NeedLogin]
    public class BBS_PersonalNoteAddService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["type"] = PageParams["type"].ToString();
            // Any type other than "add" or "check" sets only "type", leaving the other entries
            // unset.
            if (PageParams["type"].ToString() == "add")
            {
                base.Context["id"] = PageParams["id"];
                base.Context["attachmentid"] = PageParams["attachmentid"];
                base.Context["title"] = "新增便笺";
                base.Context["notetitle"] = "";
                base.Context["notecontent"] = "";
                base.Context["SaveOrModify"] = "保存";
                base.Context["DelOrRewrite"] = "清空";
            }
            else if (PageParams["type"].ToString() == "check")
            {
                // The creator filter limits viewing to the user's own notes. Without a matching
                // row the title and content are left empty.
                string sSQL = "SELECT A.* " +
                              "FROM OA_PrivateDB AS A " +
                              "WHERE A.[ID] = @id AND [ETypeID_CreatorTypeID] = @userid " +
                              "ORDER BY A.[ID] DESC";
                DataRow Note;
                using (DbHelper Db = AppUtils.CreateDbHelper())
                {
                    Db.AddParameter("@id", PageParams["id"]);
                    Db.AddParameter("@userid", UserInfo.UserID);
                    Note = Db.ExecuteFirstRowSQL(sSQL);
                }
                base.Context["id"] = PageParams["id"];
                base.Context["attachmentid"] = PageParams["attachmentid"];
                base.Context["title"] = "查看便笺";
                // The cast to object lets the conditional mix an empty string with a DataRow
                // column value.
                base.Context["notetitle"] = Note == null ? (object)"" : Note["title"];
                base.Context["notecontent"] = Note == null ? (object)"" : Note["content"];
                base.Context["SaveOrModify"] = "修改";
                base.Context["DelOrRewrite"] = "删除";
            }
        }

        [WebMethod]
        public bool AddNote(IHashObject data)
        {
            int attachmentid;
            // An empty attachmentid is sent as 0; a non-empty, non-numeric value makes
            // Convert.ToInt32 throw.
            if (string.IsNullOrEmpty(data["attachmentid"].ToString()))
            {
                attachmentid = 0;
            }
            else
            {
                attachmentid = Convert.ToInt32(data["attachmentid"]);
            }
            using (DbHelper Db = AppUtils.CreateDbHelper())
            {
                // The id is parsed as an int here, so a non-numeric id throws before the procedure
                // runs.
                int Count = Db.ExecuteNonQueryProcedure("Web_OA_EmailMsgSend", new object[]{
                    Convert.ToInt32(data["id"].ToString()),
                    "Note",
                    UserInfo.UserID,
                    UserInfo.UserID,
                    data["title"],
                    data["content"],
                    attachmentid});
                // The note counts as saved when at least one row is affected.
                if (Count < 1) return false;
                return true;
            }
        }

        [WebMethod]
        public int Modify(IHashObject data)
        {
            int attachmentid;
            // A space is appended to the title and content before saving, so the stored text ends
            // with one extra space.
            string title = data["title"].ToString() + " ";
            string content = data["content"] + " ";

            if (string.IsNullOrEmpty(data["attachmentid"].ToString()))
            {
                attachmentid = 0;
            }
            else
            {
                attachmentid = Convert.ToInt32(data["attachmentid"]);
            }
            string sSQL = "UPDATE OA_PrivateDB SET [Title] = @title,[Content] = @content WHERE [ID] = @id AND [ETypeID_CreatorTypeID] = @userid";
            using (DbHelper Db = AppUtils.CreateDbHelper())
            {
                Db.AddParameter("@title", title);
                Db.AddParameter("@content", content);
                Db.AddParameter("@id", data["id"]);
                Db.AddParameter("@userid", UserInfo.UserID);
                // Returns the number of rows updated: 0 when the id is missing or the note belongs
                // to someone else.
                return Db.ExecuteNonQuerySQL(sSQL);
            }
        }

        [WebMethod]
        public int Del(IHashObject data)
        {
            string sSQL = "DELETE FROM [OA_PrivateDB] WHERE [ID] = @id AND [ETypeID_CreatorTypeID] = @userid";
            using (DbHelper Db = AppUtils.CreateDbHelper())
            {
                Db.AddParameter("@id", data["id"]);
                Db.AddParameter("@userid", UserInfo.UserID);
                // Like Modify, returns 0 rather than failing when the note is not the current
                // user's.
                return Db.ExecuteNonQuerySQL(sSQL);
            }
        }
    }
}
