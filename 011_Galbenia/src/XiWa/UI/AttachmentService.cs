/*
 * Exposes web methods that insert, update, delete and read rows of xw_Attachment. Each method
 * opens its own DbHelper, calls XWTableManager.CreateAttachment on it first, and disposes it when
 * done. Callers pass and receive IHashObject maps whose keys match the table's column names. A
 * record is tied to its owner either by ownerguid or by ownerid, and UpdateAttachmentOwnerId
 * copies one id onto every row that shares a given ownerguid. File bytes arrive as an array of
 * numbers and are sent back only through ReadAttachmentByGuid.
 */
using System;
using System.Data;
using System.Linq;
using Galbenia.XiWa.Script.Internal;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace Galbenia.XiWa.UI
{
    public class AttachmentService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        [WebMethod]
        public IHashObject AddAttachment(Galbenia.Web.Script.IHashObject hash)
        {
            // Both timestamps come from one DateTime.Now string, so a new row starts with equal
            // creation and last-modified times. The format follows the server's current culture.
            hash.Add("creationtime", DateTime.Now.ToString());
            hash.Add("lastmodifiedtime", hash["creationtime"]);
            // The helper is disposed in finally, so it is released even when the insert throws.
            DbHelper db = SelfDataAppUtils.CreateDbHelper();
            try
            {
                XWTableManager.CreateAttachment(db);
                string sqlText = "insert xw_Attachment(guid,ownerguid,ownerid,content,filename,comment,creationtime,lastmodifiedtime) values(@guid,@ownerguid,@ownerid,@content,@filename,@comment,@creationtime,@lastmodifiedtime)";
                db.AddParameter("@guid",hash["guid"] );
                db.AddParameter("@ownerguid", hash["ownerguid"]);
                db.AddParameter("@ownerid",hash["ownerid"]);
                // Content must arrive as an object array; any other shape makes the cast throw
                // InvalidCastException.
                db.AddParameter("@content",GetByteArray((object[])hash["content"]));
                db.AddParameter("@filename",hash["filename"]);
                db.AddParameter("@comment",hash["comment"]);
                db.AddParameter("@creationtime", hash["creationtime"]);
                db.AddParameter("@lastmodifiedtime", hash["lastmodifiedtime"]);
                db.ExecuteNonQuerySQL(sqlText);
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
            // The stored bytes are replaced by an empty string in the reply, so the caller gets
            // back the metadata it sent plus the two timestamps.
            hash["content"] = "";
            return hash;
        }
        /// <summary>
        /// Converts each element through its string form, so 12 or "12" both become byte 12. A
        /// value outside 0 to 255, or one that is not an integer, makes Byte.Parse throw, and an
        /// empty array gives an empty byte array.
        /// </summary>
        private byte[] GetByteArray(object[] obj)
        {
            byte[] o = new byte[obj.Length];
            for (int i = 0; i < obj.Length; i++)
            {
                o[i] = Byte.Parse(obj[i].ToString());
            }
            return o;
        }
        [WebMethod]
        public void DeleteAttachment(string guid)
        {
            using (DbHelper db = SelfDataAppUtils.CreateDbHelper())
            {
                XWTableManager.CreateAttachment(db);
                db.AddParameter("@guid", guid);
                db.ExecuteNonQuerySQL("delete xw_Attachment where guid=@guid");
            }
        }
        [WebMethod]
        public void DeleteAttachmentByTempGuid(string tempGuid)
        {
            using (DbHelper db = SelfDataAppUtils.CreateDbHelper())
            {
                XWTableManager.CreateAttachment(db);
                db.AddParameter("@ownerguid", tempGuid);
                // Removes every attachment whose ownerguid matches, not just a single row.
                db.ExecuteNonQuerySQL("delete xw_Attachment where ownerguid=@ownerguid");
            }
        }
        [WebMethod]
        public Galbenia.Web.Script.IHashObject UpdateAttachment(Galbenia.Web.Script.IHashObject hash)
        {
            // Only lastmodifiedtime is refreshed; creationtime and content keep their stored
            // values.
            hash["lastmodifiedtime"] =DateTime.Now.ToString();
            DbHelper db = SelfDataAppUtils.CreateDbHelper();
            try
            {
                XWTableManager.CreateAttachment(db);
                string sqlText = "update xw_Attachment set filename = @filename,ownerguid = @ownerguid,ownerid = @ownerid,lastmodifiedtime = @lastmodifiedtime,comment = @comment where guid=@guid";
                db.AddParameter("@guid", hash["guid"]);
                db.AddParameter("@ownerguid", hash["ownerguid"]);
                db.AddParameter("@ownerid", hash["ownerid"]);
                db.AddParameter("@filename", hash["filename"]);
                db.AddParameter("@comment", hash["comment"]);
                db.AddParameter("@creationtime", hash["creationtime"]);
                db.AddParameter("@lastmodifiedtime", hash["lastmodifiedtime"]);
                db.ExecuteNonQuerySQL(sqlText);
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
            return hash;
        }
        [WebMethod]
        public void UpdateAttachmentOwnerId(string tempGuid, object ownerId)
        {
            using (DbHelper db = SelfDataAppUtils.CreateDbHelper())
            {
                XWTableManager.CreateAttachment(db);
                // Every row carrying the given ownerguid receives the same ownerid, which links
                // all attachments stored under that guid to one owner id.
                string sqlText = "update xw_Attachment set ownerid = @ownerid where ownerguid=@ownerguid";
                db.AddParameter("@ownerid", ownerId);
                db.AddParameter("@ownerguid", tempGuid);
                db.ExecuteNonQuerySQL(sqlText);
            }
           
        }
        [WebMethod]
        public Galbenia.Web.Script.IHashObjectList ReadAttachmentByOwner(object ownerid, string ownerguid)
        {
            Galbenia.Web.Script.IHashObjectList hashList = new Galbenia.Web.Script.HashObjectList();
            string strSql = "";
            using (DbHelper db = SelfDataAppUtils.CreateDbHelper())
            {
                XWTableManager.CreateAttachment(db);
                // A non-null ownerid takes precedence, and ownerguid is then ignored; both lookups
                // bind the same @guid parameter name.
                if (ownerid != null)
                {
                    strSql = "select * from xw_Attachment where ownerid=@guid";
                    db.AddParameter("@guid", ownerid);
                }
                else
                {
                    strSql = "select * from xw_Attachment where ownerguid=@guid";
                    db.AddParameter("@guid", ownerguid);
                }
                DataTable dt = db.ExecuteSQL(strSql);
                foreach (DataRow row in dt.Rows)
                {
                    // Each row becomes one hash keyed by column name, holding every selected
                    // column.
                    IHashObject objs = new HashObject();
                    foreach (DataColumn col in dt.Columns)
                    {
                        objs.Add(col.ColumnName, row[col.ColumnName]);
                    }
                    hashList.Add(objs);
                }
            }
            return hashList;
        }
        [WebMethod]
        public Galbenia.Web.Script.IHashObject ReadAttachmentByGuid(string guid)
        {
            IHashObject obj = new HashObject();
            using (DbHelper db = SelfDataAppUtils.CreateDbHelper())
            {
                XWTableManager.CreateAttachment(db);
                db.AddParameter("@guid", guid);
                DataTable dt = db.ExecuteSQL("select content,filename from xw_Attachment where guid=@guid");
                // A guid with no matching row returns null, not an empty hash; the using block
                // still disposes the helper on this early return.
                if (dt.Rows.Count == 0) return null;
                obj["content"] = dt.Rows[0]["content"];
                obj["filename"] = dt.Rows[0]["filename"];
            }
            return obj;
        }
    }
}
