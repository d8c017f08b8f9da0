/*
 * Loads, checks and saves a branch record together with the POS terminals attached to it.
 * Initialize reads the branch row and, for flag "2" or "3", its active POS list, then places both
 * in the page context as obj. Save writes the branch through Gp_UpdateBranchInfo, takes the id the
 * procedure returns, and then re-links POS rows to that id. ExistsUserCode, ExistsFullName and
 * IsBranchUsed are lookups the page calls before it saves.
 */
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using CarpaServer.Vch;

namespace CarpaServer.Base
{
    public class BranchInfoEditService : PageService
    {
        #region 过程
        public override void Initialize()
        {
            base.Initialize();

            // strbranchid is read here but not used below; GetBranchInfoEditData and
            // GetPosInfoData read branchid from PageParams themselves.
            string strbranchid = this.PageParams.GetValue<string>("branchid");
            string strflag = this.PageParams.GetValue<string>("flag");
            IHashObject objbranchinfo = GetBranchInfoEditData();
            // With flag "1", the loaded branch keeps its other fields but loses its code and
            // stock, so the form starts with those three fields empty.
            if (strflag == "1" && objbranchinfo != null && objbranchinfo.Count != 0)
            {
                objbranchinfo["usercode"] = "";
                objbranchinfo["ktypeid"] = "";
                objbranchinfo["kfullname"] = "";

            }

            // Only flags "2" and "3" load the POS list into obj["details"]. Save later reads this
            // list back from the posted object.
            if (strflag == "2" || strflag == "3")
            {
                IHashObjectList objPosinfo = GetPosInfoData();
                objbranchinfo["details"] = objPosinfo;
            }

            // The page gets the loaded object even when it is null or empty because no branch
            // matched.
            base.Context["obj"] = objbranchinfo;

        }


        #endregion

        #region 服务

        /// <summary>
        /// 用户码MessageLabel.ExistsUserCode
        /// </summary>
        [NeedSyncProxy]
        [WebMethod]
        public string ExistsUserCode(Galbenia.Web.Script.HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // An empty branchid means a new branch, so no row is excluded. Otherwise the
                // branch itself is skipped, so it does not clash with its own code.
                string strbranchid = obj.GetValue<string>("branchid");
                string strusercode = obj.GetValue<string>("usercode");
                if (!string.IsNullOrEmpty(strbranchid)) dbHelper.AddParameter("@branchid", strbranchid);
                dbHelper.AddParameter("@userCode", strusercode);
                string strsql = "";
                if (!string.IsNullOrEmpty(strbranchid))
                    strsql = "select fullname from branchinfo where userCode = @userCode and branchid <> @branchid and isnull(EndTime,'''')=''''";
                else
                    strsql = "select fullname from branchinfo where userCode= @userCode and isnull(EndTime,'''')=''''";
                IHashObject objBranchinfo = dbHelper.SelectFirstRow(strsql);
                // Returns the full name of the branch that already uses this code, or an empty
                // string when none does, so the caller can name the clash in its message.
                return (objBranchinfo != null && objBranchinfo["fullname"] != null) ? objBranchinfo["fullname"].ToString() : "";
            }
        }

        /// <summary>
        /// 名称是否存在MessageLabel.ExistsFullName
        /// </summary>
        [WebMethod]
        public string ExistsFullName(Galbenia.Web.Script.HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Works like ExistsUserCode but matches on fullname. Named parameters can be added
                // after the SQL text is chosen, so the order of the two AddParameter calls does
                // not matter.
                string strbranchid = obj.GetValue<string>("branchid");
                string strfullname = obj.GetValue<string>("fullname");
                if (!string.IsNullOrEmpty(strbranchid)) dbHelper.AddParameter("@branchid", strbranchid);
                string strsql = "";
                if (!string.IsNullOrEmpty(strbranchid))
                    strsql = "select fullname from branchinfo where fullname= @fullname and branchid <> @branchid and isnull(EndTime,'''')=''''";
                else
                    strsql = "select fullname from branchinfo where fullname= @fullname and isnull(EndTime,'''')=''''";
                dbHelper.AddParameter("@fullname", strfullname);
                IHashObject objBranchinfo = dbHelper.SelectFirstRow(strsql);
                return (objBranchinfo != null && objBranchinfo["fullname"] != null) ? objBranchinfo["fullname"].ToString() : "";
            }
        }

        /// <summary>
        /// Save always returns true. Failures surface as exceptions from the procedure or SQL
        /// calls.
        /// </summary>
        [WebMethod]
        public bool Save(Galbenia.Web.Script.HashObject obj)
        {
            // The incoming branchid must be read before SaveBranchInfo, because that call
            // overwrites obj["branchid"] with the id the procedure returns. For example, a new
            // branch comes in empty and may come back as 12, while an edited branch 5 keeps "5"
            // here as the old id.
            string prebranchid = obj.GetValue<string>("branchid");
            SaveBranchInfo(obj);
            // POS links are only touched when the procedure returned an id.
            if (!string.IsNullOrEmpty(obj.GetValue<string>("branchid")))
            {
                SavePosInfo(obj, prebranchid);
            }

            return true;
        }

        [NeedSyncProxy]
        [WebMethod]
        public bool IsBranchUsed(string branchid)
        {
            // True only when BranchInfo has a row for this id with STATE = 1. A missing row or any
            // other state gives false.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@branchid", branchid);
                string sql = "SELECT 1 FROM BranchInfo WHERE Branchid=@branchid AND STATE=1";
                object retval = dbHelper.ExecuteScalerSQL(sql);
                if (retval != null && retval.ToString() != string.Empty)
                    return true;
                return false;
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// Sends every form field to Gp_UpdateBranchInfo as a string parameter. An empty branchid
        /// is sent as "-1", and the procedure's return value becomes the branch id written back
        /// into obj.
        /// </summary>
        private void SaveBranchInfo(Galbenia.Web.Script.HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@branchid", string.IsNullOrEmpty(obj.GetValue<string>("branchid")) ? "-1" : obj.GetValue<string>("branchid"));
                dbHelper.AddParameter("@usercode", obj.GetValue<string>("usercode"));
                dbHelper.AddParameter("@fullname", obj.GetValue<string>("fullname"));
                dbHelper.AddParameter("@stypeid", obj.GetValue<string>("stypeid"));
                dbHelper.AddParameter("@ktypeid", obj.GetValue<string>("ktypeid"));
                dbHelper.AddParameter("@address", obj.GetValue<string>("address"));
                dbHelper.AddParameter("@tel", obj.GetValue<string>("tel"));
                dbHelper.AddParameter("@etypeid1", obj.GetValue<string>("etypeid1"));
                dbHelper.AddParameter("@tel1", obj.GetValue<string>("tel1"));
                dbHelper.AddParameter("@email1", obj.GetValue<string>("email1"));
                dbHelper.AddParameter("@etypeid2", obj.GetValue<string>("etypeid2"));
                dbHelper.AddParameter("@tel2", obj.GetValue<string>("tel2"));
                dbHelper.AddParameter("@email2", obj.GetValue<string>("email2"));
                dbHelper.AddParameter("@pycode", obj.GetValue<string>("pycode"));
                dbHelper.AddParameter("@state", obj.GetValue<string>("state"));
                dbHelper.AddParameter("@starttime", obj.GetValue<string>("starttime"));
                dbHelper.AddParameter("@endtime", obj.GetValue<string>("endtime"));
                dbHelper.AddParameter("@comment", obj.GetValue<string>("comment"));
                dbHelper.AddParameter("@flag", obj.GetValue<string>("flag"));
                dbHelper.AddParameter("@isend", obj.GetValue<string>("isend"));

                int branchid = dbHelper.ExecuteReturnValueProcedure("Gp_UpdateBranchInfo");
                obj["branchid"] = branchid;
            }
        }

        private void SavePosInfo(Galbenia.Web.Script.HashObject obj, string prebranchid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // details must hold the POS objects posted by the form, each carrying a posid.
                System.Collections.IList ilist = (System.Collections.IList)obj["details"];

                // When the branch already existed, all of its POS rows are released first
                // (BranchID null, STATE 2). The loop then re-links only the terminals still
                // listed, so terminals removed in the form stay released.
                if (!string.IsNullOrEmpty(prebranchid))
                {
                    dbHelper.AddParameter("@prebranchid", prebranchid);
                    dbHelper.ExecuteNonQuerySQL("UPDATE PosInfo SET BranchID = null,STATE=2 WHERE BranchID = @prebranchid");
                }


                foreach (Galbenia.Web.Script.IHashObject o in ilist)
                {
                    // Every listed POS is pointed at the id SaveBranchInfo wrote into obj and set
                    // to STATE 1.
                    dbHelper.AddParameter("@branchid", obj.GetValue<int>("branchid"));
                    dbHelper.AddParameter("@posid", o.GetValue<int>("posid"));
                    string sql = "UPDATE PosInfo SET BranchID = @branchid, STATE = 1 WHERE PosID = @posid";
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
            }
        }

        /// <summary>
        /// Returns the first matching branch row, with the names of its stype, stock and two
        /// employees joined in. The joins are LEFT JOINs, so a missing reference leaves that name
        /// null rather than dropping the branch. StartTime and EndTime are cast to DATETIME for the
        /// form.
        /// </summary>
        private IHashObject GetBranchInfoEditData()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@branchid", this.PageParams.GetValue<string>("branchid"));

                return dbHelper.SelectFirstRow(@"   SELECT a.Branchid,
	                                                       a.UserCode,
	                                                       a.FullName,
	                                                       a.Stypeid,
	                                                       b.FullName AS sfullname,
	                                                       a.Ktypeid,
	                                                       c.FullName AS kfullname,
	                                                       a.Address,
	                                                       a.Tel,
	                                                       a.EtypeID1,
	                                                       d.FullName AS efullname1,
	                                                       a.Tel1,
	                                                       a.Email1,
	                                                       a.EtypeID2,
	                                                       e.FullName AS efullname2,
	                                                       a.Tel2,
	                                                       a.Email2,
	                                                       a.PyCode,
	                                                       a.STATE,
	                                                       CAST(a.StartTime AS DATETIME) AS starttime,
	                                                       CAST(a.EndTime AS DATETIME) AS endtime,
	                                                       a.Comment 
                                                    FROM BranchInfo a
                                                    LEFT JOIN Stype b ON a.Stypeid=b.TypeId
                                                    LEFT JOIN Stock c ON a.Ktypeid=c.typeId
                                                    LEFT JOIN employee d ON a.EtypeID1=d.typeId
                                                    LEFT JOIN employee e ON a.EtypeID2=e.typeId
                                                    WHERE Branchid=@branchid");
            }
        }

        /// <summary>
        /// Only POS rows with STATE 1 are returned, so terminals released by SavePosInfo do not
        /// show. Each row becomes a hash object through BillUtils.ConvertHashFromRow.
        /// </summary>
        private HashObjectList GetPosInfoData()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@branchid", this.PageParams.GetValue<string>("branchid"));

                DataTable dtPos = dbHelper.ExecuteSQL("SELECT PosID,UserCode,FullName FROM PosInfo WHERE BranchID=@branchid AND STATE = 1");
                HashObjectList ilist = new HashObjectList();
                foreach (DataRow drow in dtPos.Rows)
                {
                    Galbenia.Web.Script.IHashObject obj = BillUtils.ConvertHashFromRow(drow);
                    ilist.Add(obj);
                }
                return ilist;
            }
        }
        #endregion
    }
}
