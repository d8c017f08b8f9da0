/*
 * Backs the user group edit page, where users in loginuser are tied to a UserGroup through their
 * belongToGroup column. Initialize loads two operator lists through Web_GetOperator: the users
 * available and the members of the group named by the gid page parameter. It also loads the group
 * row itself. userSave creates a group with GP_InsertUserGroup and assigns the chosen users with a
 * fixed lim string. modifyGroupDetail rejects a duplicate name, works out the final member list,
 * renames the group and reassigns the members. ListToStr builds the quoted IN lists those updates
 * use, while restore and updateOpeartor set belongToGroup for an id list passed as one string.
 */
using System;
using System.Linq;
using System.Data;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Logging;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    //用户管理信息  
        [NeedLogin]
        public class UserGroupEditService : PageService
        {
            public override void Initialize()
            {
                base.Initialize();   
                //所有用户资料
                UNGroupedUsersource do1 = new UNGroupedUsersource(PageParams);
                // The query runs at once and the resulting DataTable is stored, so both lists are
                // fixed when the page loads rather than paged.
                Context["UNGroupedUsersource"] = do1.DoQuery();  
                //弹出丛用户资料
                GroupedUserSource do2 = new GroupedUserSource(PageParams);
                Context["GroupedUserSource"] = do2.DoQuery(); 
                //单据信息
                Context["obj"] = this.getGroup(this.PageParams);
            }

            //用户弹出 加载用户数据
            [WebMethod]
            public void restore(bool isSave, string belongToGroup, string ulist)
            {
                //清空用户管理资料 
                string strSQL = string.Empty;
                // The reassignment is added only when isSave is false and both belongToGroup and
                // ulist are non-empty. The reset of belongToGroup '-1' to 0 below is appended in
                // every case, so with isSave true only the reset runs.
                if (!isSave && belongToGroup != "" && ulist != "")
                    strSQL = "update loginuser set belongToGroup=@belongToGroup where etypeid in (select * from dbo.f_split(@uidlist,','))";
                // The leading space keeps this UPDATE apart from the first one when both are sent
                // as one batch.
                strSQL += string.Format("" +
                        " update loginuser set belongToGroup=0 where etypeid in (select etypeid from loginuser where belongToGroup='-1')"
                        );
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@uidlist", ulist);
                    dbHelper.AddParameter("@belongToGroup", belongToGroup);
                    dbHelper.ExecuteNonQuerySQL(strSQL);

                }
            }
            [WebMethod]
            public void updateOpeartor(string uidlist, string oneOrZero)
            {
                // One statement sets belongToGroup to oneOrZero for every etypeid that dbo.f_split
                // returns for uidlist and a comma.
                string strSQL = "update loginuser set belongToGroup=@belongToGroup where etypeid in (select * from dbo.f_split(@uidlist,','))";
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@uidlist", uidlist);
                    dbHelper.AddParameter("@belongToGroup", oneOrZero);
                    dbHelper.ExecuteNonQuerySQL(strSQL);

                }
            }

            /// <summary>
            /// Builds a SQL IN list from each item's etypeid and doubles single quotes. For items a
            /// and b'c it appends (, then 'a', and 'b''c', and turns the final comma into ), giving
            /// ('a','b''c'). An empty list gives ('') so the IN clause stays valid. Each item must
            /// be a HashObject, because anything else becomes null and fails on GetValue.
            /// </summary>
            public string ListToStr(IList list)
            {

                if (list.Count == 0)
                    return "('')";
                StringBuilder s = new StringBuilder("(");
                for (int i = 0; i < list.Count; i++)
                {
                    Galbenia.Web.Script.IHashObject obj = list[i] as HashObject;
                    s.Append("'").Append((obj.GetValue<string>("etypeid") ?? "").Replace("'", "''")).Append("'").Append(",");
                }
                // Replace with start index Length-1 and count 1 changes only the trailing comma.
                s.Replace(",", ")", s.Length - 1, 1);
                return s.ToString();
            }
            /// <summary>
            /// 新增 保存用户组资料
            /// </summary>
            public int groupSave(string name, string comment)
            {
                int result = 0;
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@UGName", name);
                    dbHelper.AddParameter("@comment", comment);
                    dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                    // userSave uses this return value as the new group's UGId and stops when it is
                    // 0.
                    result = dbHelper.ExecuteReturnValueProcedure("GP_InsertUserGroup");
                }
                return result;
            }
            /// <summary>
            /// 保存用户资料
            /// </summary>
            /// <param name="list">选中用户</param>
            [WebMethod]
            public int userSave(string name, string comment, IList list)
            {
                // lim is written as 5000 '0' characters, the same for every user put into the new
                // group.
                StringBuilder limBuilder = new StringBuilder();
                string strSQL = "";
                for (int i = 0; i < 5000; i++)
                {
                    limBuilder.Append("0");
                }
                // The group is inserted first so its id can be written into belongToGroup. If no
                // user row is updated afterwards, the group row still remains.
                int UGId = this.groupSave(name, comment);//将新增的数据插入到用户组，并返回数据 	
                if (UGId == 0)
                {
                    return 0;
                }
                else
                {
                    if (list.Count != 0)
                    {
                        // UGId and the lim string are formatted straight into the SQL and the user
                        // list comes from ListToStr, so this statement takes no parameters.
                        strSQL += string.Format("" +
                                                    "UPDATE loginuser SET belongToGroup={0},lim='{1}' WHERE etypeid IN {2}",
                                                                                                            UGId,
                                                                                                            limBuilder.ToString(),
                                                                                                            this.ListToStr(list)
                                       );
                        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                        {
                            int item = dbHelper.ExecuteNonQuerySQL(strSQL);
                            // Returns 1 when users were updated and 2 when no listed etypeid
                            // matched; 0 above means the group was not created, and an empty
                            // selection still returns 1. The Limit cache is invalidated only when
                            // at least one row changed.
                            if (item > 0)
                            {
                                Limit.InvalidateCache();
                                return 1;
                            }
                            else
                                return 2;
                        }
                    }
                    else
                        return 1;

                }
            }
            /// <summary>
            /// 修改用户组
            /// </summary>
            public void modifyGroup(string name, string comment, string id)
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // Every current member is first set to group '0' and then the group is
                    // renamed. modifyGroupDetail relies on this clearing and afterwards writes
                    // back the members it keeps.
                    string strSQL = "UPDATE loginuser SET belongToGroup = '0' WHERE belongToGroup=@id";
                    strSQL += " UPDATE UserGroup SET UGName=@name,comment=@comment WHERE UGId=@id";
                    dbHelper.AddParameter("@id", id);
                    dbHelper.AddParameter("@name", name);
                    dbHelper.AddParameter("@comment", comment);
                    dbHelper.ExecuteNonQuerySQL(strSQL);
                }
            }
            /// <summary>
            /// 修改保存用户组
            /// </summary>
            /// <param name="listUNGrouped">获得 选中用户</param>
            [WebMethod]
            public int modifyGroupDetail(string name, string comment, string id, IList list, IList listUNGrouped)
            {
                // Returns 3 when another group already has this name, 1 on success, and 2 when the
                // final member update touched no rows. The list argument is extended in place with
                // existing members that the client did not name in listUNGrouped.
                string strSQL = "";
                int result = 0;
                DbHelper dbHelper = AppUtils.CreateDbHelper();
                try
                {
                    string s = "SELECT COUNT(UGID) FROM dbo.UserGroup WHERE ugname=@name  and ugid<>@id";
                    dbHelper.AddParameter("@name", name);
                    dbHelper.AddParameter("@id", id);
                    // Counts only other groups (ugid<>@id) with the same name, so a group may keep
                    // its own name.
                    if (Convert.ToInt16(dbHelper.ExecuteIntSQL(s)) > 0)
                    {
                        return 3;
                    }
                    strSQL = "SELECT etypeid FROM loginuser WHERE belongToGroup=@groupid";
                    dbHelper.AddParameter("@groupid", id);
                    DataTable dt = dbHelper.ExecuteSQL(strSQL);
                    if (dt != null || dt.Rows.Count > 0)
                    {
                        // With nothing to remove, every current member is carried into list and
                        // tagged with this group id.
                        if (listUNGrouped.Count == 0)
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                // New items are HashObject instances, which ListToStr requires.
                                IHashObject obj = new HashObject();
                                obj["belongtogroup"] = id;
                                obj["etypeid"] = dr["etypeid"].ToString();
                                obj["usercode"] = "";
                                obj["fullname"] = "";
                                list.Add(obj);
                            }
                        }
                        else
                        {
                            // Otherwise a current member is kept only if its etypeid is absent
                            // from listUNGrouped. For members a, b, c and listUNGrouped [b], a and
                            // c are added to list.
                            foreach (DataRow dr in dt.Rows)
                            {
                                bool hasExisted = false;
                                foreach (IHashObject item in listUNGrouped)
                                {
                                    if (item["etypeid"].ToString() != dr["etypeid"].ToString())
                                    { }
                                    else
                                        hasExisted = true;
                                }
                                if (!hasExisted)
                                {
                                    IHashObject obj = new HashObject();
                                    obj["belongtogroup"] = id;
                                    obj["etypeid"] = dr["etypeid"].ToString();
                                    obj["usercode"] = "";
                                    obj["fullname"] = "";
                                    list.Add(obj);
                                }

                            }
                        }
                    }
                }
                finally
                {
                    // The lookup helper is disposed here before the update block below reuses the
                    // variable.
                    if (dbHelper != null) dbHelper.Dispose();
                }

                if (list.Count == 0)
                {
                    // With no members left the group is only renamed, and modifyGroup has already
                    // cleared all former members.
                    this.modifyGroup(name, comment, id);
                    return 1;
                }
                else
                {
                    // Members get this group's lim copied from UserGroup, whereas userSave writes
                    // a string of zeros.
                    strSQL = string.Format("" +
                                                "UPDATE loginuser SET belongToGroup=@groupid,lim=(SELECT lim FROM UserGroup WHERE UGId=@groupid) WHERE etypeid IN {0}",
                                                                                                     this.ListToStr(list)
                                    );
                    // ListToStr of an empty listUNGrouped gives (''), so this UPDATE then matches
                    // only an empty etypeid.
                    string strUNGrouped = string.Format("UPDATE loginuser SET belongToGroup=0  WHERE etypeid IN {0}", this.ListToStr(listUNGrouped));
                    // modifyGroup must run first because it clears all members. The removed users
                    // are then set to 0 and the kept users written back. Doing the reassignment
                    // before modifyGroup would let modifyGroup undo it.
                    this.modifyGroup(name, comment, id);
                    using (dbHelper = AppUtils.CreateDbHelper())
                    {
                        // Runs before @groupid is added, since this statement needs no parameters.
                        dbHelper.ExecuteNonQuerySQL(strUNGrouped);
                        dbHelper.AddParameter("@groupid", id);
                        int k = dbHelper.ExecuteNonQuerySQL(strSQL);
                        if (k > 0)
                            return 1;
                        else
                            return 2;
                    }
                }
            }
            /// <summary>
            /// 用户组查询
            /// </summary>
            public IHashObject getGroup(IHashObject param)
            {
                // A missing or empty gid becomes "-1", the same default GroupedUserSource uses, so
                // the group row and the member list read the same id.
                string id = string.IsNullOrEmpty(param.GetValue<string>("gid")) == true ? "-1" : param.GetValue<string>("gid");
                string strSQL = "select ugid,ugname,comment from UserGroup where ugid=@ugid";
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@ugid", id);
                    return dbHelper.SelectFirstRow(strSQL);
                }
            }

        }
}
