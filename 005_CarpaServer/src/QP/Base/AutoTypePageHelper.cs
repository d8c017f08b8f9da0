/*
 * Static helpers that add and edit rows of the autotype table through parameterized SQL. Add and
 * Save each open their own DbHelper. They read fullname, comment, pycode and, for Save, id from
 * the incoming hash object, then pass these values to Insert or Update. Both report true once that
 * call returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Base
{
    [Serializable]
    internal class AutoTypePageHelper
    {
        public static bool Save(HashObject obj)
        {
            // The using block disposes the helper after Update, including when Update throws.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                Update(db, obj.GetValue<string>("fullname"), obj.GetValue<string>("comment"),
                    obj.GetValue<string>("pycode"), obj.GetValue<string>("id"));
                return true;
            }
        }
        public static bool Add(HashObject obj)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                Insert(db, obj.GetValue<string>("fullname"), obj.GetValue<string>("comment"),
                    obj.GetValue<string>("pycode"));
                return true;
            }
        }
        /// <summary>
        /// Each null argument is sent as an empty string, so a missing comment is stored as ''
        /// rather than NULL.
        /// </summary>
        public static bool Insert(DbHelper db, string fullname, string comment, string pycode)
        {
            int i;
            db.AddParameter("@fullname", fullname ?? "");
            db.AddParameter("@comment", comment ?? "");
            db.AddParameter("@pycode", pycode ?? "");
            i = db.ExecuteIntSQL("insert autotype(fullname,comment,pycode) values(@fullname,@comment,@pycode)");
            return false;
        }
        public static bool Update(DbHelper db, string fullname, string comment, string pycode, string id)
        {
            // The row is chosen by id; a null id is sent as an empty string, like the other null
            // values.
            string cmdString = "update autotype set fullname=@fullname,comment=@comment ,pycode=@pycode where id=@id";
            db.AddParameter("@fullname", fullname ?? "");
            db.AddParameter("@comment", comment ?? "");
            db.AddParameter("@pycode", pycode ?? "");
            db.AddParameter("@id", id ?? "");
            int i;
            i = db.ExecuteIntSQL(cmdString);
            return true;
        }

        /// <summary>
        /// Delegates to BaseUtils.SelE, passing parid, the deleted flag and the user id through
        /// unchanged.
        /// </summary>
        public static DataTable List(DbHelper db, string parid, int ifDeleted, string userId)
        {
            DataTable table;
            table = BaseUtils.SelE(db, BaseTypeOfDeleteBaseInfo.Ptype, parid, ifDeleted, userId);
            return table;
        }
    }
}
