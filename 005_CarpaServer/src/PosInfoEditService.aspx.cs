/*
 * Backs the POS terminal edit page. Initialize loads the terminal named by the posid page
 * parameter into Context["obj"], the two Exists methods check a code or name for duplicates among
 * other terminals, and Save hands the fields to the Gp_UpdatePosInfo procedure. All database work
 * goes through AppUtils.CreateDbHelper, with each helper disposed by using.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer
{
    public class PosInfoEditService : PageService
    {
		public override void Initialize()
		{
            base.Initialize();
            string posid = base.PageParams.GetValue<string>("posid");
            
            string flags = base.PageParams.GetValue<string>("flag");

            IHashObject obj = GetPosInfoEditData();
            // With flag "1", the loaded row keeps its code, name, comment and MAC address but has
            // its branch and state fields blanked. The null and Count checks skip this when no
            // terminal was found.
            if (flags == "1" && obj != null && obj.Count != 0)
            {
                obj["branchid"] = "";
                obj["bfullname"] = "";
                obj["statename"] = "";
                obj["state"] = "";
            }
            // The page reads the row from Context["obj"], which is null when no terminal matches
            // posid.
            Context["obj"] = obj;
        }

        [WebMethod]
        [NeedSyncProxy()]
        public string ExistsUserCode(HashObject obj)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                string posid = obj.GetValue<string>("posid");
                string usercode = obj.GetValue<string>("usercode");
                // When posid is given, the current terminal is excluded so it isn't reported as
                // its own duplicate. @posid is added only when the chosen query uses it.
                if (!string.IsNullOrEmpty(posid))
                    helper.AddParameter("@posid", posid);

                helper.AddParameter("@userCode", usercode);
                string sql = "";
                if (!string.IsNullOrEmpty(posid))
                    sql = "select fullname from posinfo where userCode = @userCode and posid <> @posid";
                else 
                    sql = "select fullname from posinfo where userCode= @userCode";

                IHashObject row = helper.SelectFirstRow(sql);
                // Returns the name of a terminal already using this code, or "" when the code is
                // free.
                return (row == null || row["fullname"] == null) ? "" : row["fullname"].ToString();
   
            }
        }
        [WebMethod]
        public string ExistsFullName(HashObject obj)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                string posid = obj.GetValue<string>("posid");
                string fullname = obj.GetValue<string>("fullname");
                if (!string.IsNullOrEmpty(posid))
                    helper.AddParameter("@posid", posid);
                string sql = "";
                // Same pattern as ExistsUserCode but matched on fullname; returns the clashing
                // name or "".
                if (!string.IsNullOrEmpty(posid))
                    sql = "select fullname from posinfo where fullname= @fullname and posid <> @posid";
                else
                    sql = "select fullname from posinfo where fullname= @fullname";

                helper.AddParameter("@fullname", fullname);
                IHashObject row = helper.SelectFirstRow(sql);
                return (row == null || row["fullname"] == null) ? "" : row["fullname"].ToString();

            }
        }
        [WebMethod]
        public bool Save(HashObject obj)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // An empty posid is sent to the procedure as "-1", alongside flag. The row count n
                // is not checked, so the method returns true whenever the call completes, and
                // exceptions propagate.
                helper.AddParameter("@posid", string.IsNullOrEmpty(obj.GetValue<string>("posid")) ? "-1" : obj.GetValue<string>("posid"));
                helper.AddParameter("@usercode", obj.GetValue<string>("usercode"));
                helper.AddParameter("@fullname", obj.GetValue<string>("fullname"));
                helper.AddParameter("@comment", obj.GetValue<string>("comment"));
                helper.AddParameter("@pycode", obj.GetValue<string>("pycode"));
                helper.AddParameter("@flag", obj.GetValue<string>("flag"));
                int n = helper.ExecuteNonQueryProcedure("Gp_UpdatePosInfo");
            }
            return true;
        }

        /// <summary>
        /// 获取详细内容
        /// </summary>
        /// <returns></returns>
        private IHashObject GetPosInfoEditData()
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {

                // Reads posid from PageParams, so the method takes no parameter of its own.
                helper.AddParameter("@posid", base.PageParams.GetValue<string>("posid"));
                // STATE codes 0, 1 and 2 map to display names, and any other value gives a NULL
                // statename. The LEFT JOIN keeps terminals without a branch, with bfullname NULL.
                return helper.SelectFirstRow(@" SELECT  a.PosID,
		                                                  a.UserCode,
		                                                  a.FullName,
		                                                  a.BranchID,
                                                          a.macaddress,
		                                                  a.STATE,
		                                                  CASE WHEN a.STATE = 0 THEN '新建'
		                                                  	   WHEN a.STATE = 1 THEN '启用'
		                                                  	   WHEN a.STATE = 2 THEN '停用'
		                                                  END AS statename,	
                                                          a.pycode,	 
		                                                  a.Comment,
		                                                  b.FullName AS bfullname 
                                                  FROM    PosInfo a
                                                  LEFT JOIN BranchInfo b ON a.BranchID = b.Branchid
                                                  WHERE a.PosID = @posid");
            }
        }
    }
}
