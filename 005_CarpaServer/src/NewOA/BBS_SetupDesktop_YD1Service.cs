/*
 * Serves the personal desktop setup page. Initialize puts a list and a comma-joined string of
 * first-level catalog entries into Context. The OrderMeunSave web method replaces the current
 * user's OA_PersonalDesktop rows with the entries the client ticked. It first checks that every
 * submitted typeid still exists in OA_Catalog. It then deletes and re-inserts inside one
 * transaction, so the submitted list becomes the user's complete new setting.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.Web;

namespace CarpaServer.NewOA
{
    [NeedLogin]
    public class BBS_SetupDesktop_YD1Service : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["list"] = new BBS_SetupDesktopPagerSource(PageParams).QueryData;
            // The same method is also exposed to the client as a web method, so the page can
            // reload the menu string later.
            Context["radioParentMenu"] = result(PageParams);
        }
        #region 获取一级菜单
        [WebMethod()]
        public string result(IHashObject pageParams)
        {
            DataTable dt = null;
            string result = "";
            StringBuilder SQLstr = new StringBuilder();
            // Only children of parent '001' are read, and the two listed typeids are left out; the
            // order comes from SortOrder.
            SQLstr.Append("SELECT A.typeid,A.[name] FROM OA_Catalog AS A WHERE A.parentid='001' AND A.[typeid] NOT IN ('001003', '001004') ");
            SQLstr.Append("ORDER BY  A.[SortOrder] ASC");
            #region 取结果
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dt = dbHelper.ExecuteSQL(SQLstr.ToString());
            }
            #endregion
            // Builds "typeid=name" pairs joined by commas; for example, rows (001001, A) and
            // (001002, B) give "001001=A,001002=B", and an empty table gives "".
            if (dt.Rows.Count > 0)
            {
                int t = dt.Rows.Count;
                for (int i = 0; i < t; i++ )
                {
                    result += string.Format("{0}={1}", dt.Rows[i][0], dt.Rows[i][1]);
                    if (i != t - 1)
                        result += ",";
                }
            }
            return result;
        }
        #endregion
        #region 获取当前用户ID
        [WebMethod]
        public string getUserID()
        {
            return UserInfo.UserID;
        }
        #endregion
        #region 预订
        [WebMethod]
        public bool OrderMeunSave(HashObject[] listObj)
        {
            StringBuilder sql = new StringBuilder();
            #region 查询是否存在
            // Each typeid is looked up on its own connection before anything is deleted. One
            // missing catalog row throws and aborts the whole save, leaving the old desktop
            // untouched.
            for (int i = 0; i < listObj.GetLength(0); i++)
            {
                string SQL = @"SELECT * FROM OA_Catalog WHERE [TypeID] = '" + listObj[i]["typeid"].ToString().Replace("'", "''") + "'";
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    DataTable dt = dbHelper.ExecuteSQL(SQL);
                    if (dt.Rows.Count <= 0)
                    {
                        throw new Exception("预订失败！栏目列表出现变更，请刷新后重试");
                    }
                }
            }
            #endregion
            #region 删除数据 && 插入数据
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.BeginTransaction();
                try
                {
                    int bOrderNum = 0;
                    int bNotify = 0;
                    int bReplyNotify = 0;
                    int bRefusePassiveReplyNotify = 0;
                    int SortOrder = 0;

                    // Every existing row of the user is removed first, so entries left out of the
                    // list or sent with all flags false end up with no row.
                    sql.Append("DELETE FROM OA_PersonalDeskTop WHERE [ETypeID_CreatorTypeID] = '" + UserInfo.UserID + "'");
                    dbHelper.ExecuteNonQuerySQL(sql.ToString());
                    #region 插入
                    for (int i = 0; i < listObj.GetLength(0); i++)
                    {
                        // A row is written only when at least one of the four flags is true.
                        if (listObj[i].GetValue<bool>("bOrder") || listObj[i].GetValue<bool>("bNotify") || listObj[i].GetValue<bool>("bReplyNotify") || listObj[i].GetValue<bool>("bRefusePassiveReplyNotify"))
                        {
                            // SortOrder counts only the rows actually inserted; with three entries
                            // where the second has no flag set, the first and third get 1 and 2.
                            SortOrder++;
                            bOrderNum = listObj[i].GetValue<bool>("bOrder") ? 1 : 0;
                            bNotify = listObj[i].GetValue<bool>("bNotify") ? 1 : 0;
                            bReplyNotify = listObj[i].GetValue<bool>("bReplyNotify") ? 1 : 0;
                            bRefusePassiveReplyNotify = listObj[i].GetValue<bool>("bRefusePassiveReplyNotify") ? 1 : 0; ;
                            // The builder still holds the DELETE (or the previous INSERT) text, so
                            // it is emptied before each new statement.
                            sql.Remove(0, sql.Length);

                            sql.Append(" INSERT INTO OA_PersonalDesktop ([ETypeID_CreatorTypeID],[CatalogTypeID],[SortOrder],[DesktopList],[Notify],[ReplyNotify],[RefusePassiveReplyNotify]) ");
                            sql.Append(" VALUES('" + UserInfo.UserID + "','" + listObj[i]["typeid"].ToString().Replace("'", "''") + "'," + SortOrder.ToString() + ",");
                            sql.Append(bOrderNum.ToString());
                            sql.Append(",");
                            sql.Append(bNotify.ToString());
                            sql.Append(",");
                            sql.Append(bReplyNotify.ToString());
                            sql.Append(",");
                            sql.Append(bRefusePassiveReplyNotify.ToString());
                            sql.Append(")");
                            dbHelper.ExecuteNonQuerySQL(sql.ToString());
                        }
                    }
                    #endregion
                    dbHelper.CommitTransaction();
                }
                catch (Exception)
                {
                    // Any failure during delete or insert rolls back, which also restores the
                    // deleted rows, and the client gets false rather than an exception.
                    dbHelper.RollbackTransaction();
                    return false;
                }
            }
            #endregion
            return true;
        }
        #endregion
    }
}
