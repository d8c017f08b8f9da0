/*
 * Builds the catalog list for the desktop setup page. The pager's DoQuery has the helper read
 * OA_Catalog, joined to OA_Right for users other than 00001. GetResultTable then orders the rows
 * as a tree, adds four flag columns from the user's OA_PersonalDesktop rows, and keeps only rows
 * the user may read, write or view, dropping everything under a hidden parent.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Text;
using System.Web;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.NewOA
{
    [Serializable()]
    public class BBS_SetupDesktopPagerSource: XWDbPagerDataSource 
    {        
        public BBS_SetupDesktopPagerSource(IHashObject pageParams) : base( AppUtils.ConnectionString )
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            BBS_SetupDesktopDataSourceHelper helper = new BBS_SetupDesktopDataSourceHelper(dbHelper);
            return this.GetResultTable( helper.DoQuery( this.queryParams ) );
        }

        /// <summary>
        /// Reads the login user's desktop settings; each row ties a CatalogTypeID to its
        /// DesktopList, Notify, ReplyNotify and RefusePassiveReplyNotify values.
        /// </summary>
        public static DataTable orderMeun()
        {
            DataTable dt = null;
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                StringBuilder oSQL = new StringBuilder();
                oSQL.Append("SELECT A.[CatalogTypeID],A.[Notify],A.[ReplyNotify],A.[DesktopList],A.[RefusePassiveReplyNotify] ");
                oSQL.Append("FROM OA_PersonalDesktop AS A ");
                oSQL.Append("WHERE A.[ETypeID_CreatorTypeID] = '" + UserInfo.UserID + "'");

                dt = helper.ExecuteSQL(oSQL.ToString());
            }
            return dt;
        }

        //得到树排序后的表格
        public DataTable GetResultTable(DataTable olddt)
        {
            CarpaServer.NewOA.OAUtils oaUtils = new CarpaServer.NewOA.OAUtils();
            // DataTableOrder is given "001" and a branch marker, and the loop below walks its
            // result in row order.
            DataTable dt1 = oaUtils.DataTableOrder(olddt, "001", "└ ");

            // The four boolean columns are added before Clone, so dt gets the same schema and the
            // ItemArray copies line up.
            dt1.Columns.Add("bOrder", typeof(bool));
            dt1.Columns.Add("bNotify", typeof(bool));
            dt1.Columns.Add("bReplyNotify", typeof(bool));
            dt1.Columns.Add("bRefusePassiveReplyNotify", typeof(bool));

            bool bChecked = false;
            bool bChecked1 = false;
            bool bChecked2 = false;
            bool bChecked3 = false;

            DataTable dt_personaldesktop = orderMeun();
            DataTable dt = dt1.Clone();//用于存放可以操作的数据

            object[] objParams = null;
            string sRightString = "";

            // Holds the TypeID of the current parent whose descendants are skipped. It starts
            // empty, so a permitted row with an empty parentid is also dropped.
            string sHiddenTypeID = "";
            foreach (DataRow dr in dt1.Rows)
            {
                sRightString = dr["RightString"].ToString();
                if (AppUtils.LoginUserInfo.OA_IsRight(OperatorLimit.BBS_RIGHT_READ, sRightString) || 
                    AppUtils.LoginUserInfo.OA_IsRight(OperatorLimit.BBS_RIGHT_WRITE, sRightString) ||
                    AppUtils.LoginUserInfo.OA_IsRight(OperatorLimit.BBS_RIGHT_VIEWEMULATE, sRightString))
                {
                    // A permitted row under a skipped parent is dropped too, and if it has
                    // children it becomes the new skipped parent; walking the tree order this way
                    // hides the whole branch.
                    if (dr["parentid"].ToString() == sHiddenTypeID)
                    {
                        if (Convert.ToInt32(dr["sonnumber"]) > 0)
                        {
                            sHiddenTypeID = dr["typeid"].ToString();//父核选框隐藏ID
                        }
                        continue;
                    }

                    bChecked = false;
                    bChecked1 = false;
                    bChecked2 = false;
                    bChecked3 = false;

                    // Only leaf catalogs take their flags from the desktop settings; parents keep
                    // all four flags false.
                    if (Convert.ToInt16(dr["sonnumber"]) <= 0)//不存在子分类
                    {
                        foreach (DataRow _dr in dt_personaldesktop.Rows)
                        {
                            // A flag is set when the matching setting equals 1, and with several
                            // rows for one catalog, any row with 1 turns it on.
                            if (Convert.ToString(_dr["CatalogTypeID"]) == Convert.ToString(dr["TypeID"]))
                            {
                                if (Convert.ToInt16(_dr["DesktopList"]) == 1)
                                    bChecked = true;
                                if (Convert.ToInt16(_dr["Notify"]) == 1)
                                    bChecked1 = true;
                                if (Convert.ToInt16(_dr["ReplyNotify"]) == 1)
                                    bChecked2 = true;
                                if (Convert.ToInt16(_dr["RefusePassiveReplyNotify"]) == 1)
                                    bChecked3 = true;
                            }
                        }
                    }

                    dr["bOrder"] = bChecked;
                    dr["bNotify"] = bChecked1;
                    dr["bReplyNotify"] = bChecked2;
                    dr["bRefusePassiveReplyNotify"] = bChecked3;

                    // The row is copied through ItemArray because a DataRow already in dt1 cannot
                    // be added to dt.
                    objParams = dr.ItemArray;
                    dt.Rows.Add(objParams);
                }
                else//没有权限
                {
                    // Without rights, a row with children that is not directly under 001 hides its
                    // descendants.
                    if (Convert.ToInt32(dr["sonnumber"]) > 0 && dr["parentid"].ToString() != "001")//子分类节点并且不是工作区域子类
                    {
                        sHiddenTypeID = dr["typeid"].ToString();//父核选框隐藏ID
                    }
                }
            }
            return dt;
        } 
    }

    #region Data Source Helper
    /// <summary>
    /// OA_Catalog表的数据源辅助类
    /// </summary>
    class BBS_SetupDesktopDataSourceHelper
    {
        private DbHelper dbHelper;

        public BBS_SetupDesktopDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, Object> queryParams)
        {
            StringBuilder sqlQuery = new StringBuilder();

            // User 00001 sees every catalog, each with the literal string 'NULL' as its
            // RightString.
            if (UserInfo.UserID == "00001")//总系统管理员
            {
                sqlQuery.Append("SELECT A.*,'NULL' AS [RightString] FROM OA_Catalog AS A ");
                sqlQuery.Append("ORDER BY A.[TypeID]");
            }
            else
            {
                // Other users get catalogs they have an OA_Right row for, plus every direct child
                // of 001; a catalog without a joined right string gets 'NULL'.
                sqlQuery.Append("SELECT  DISTINCT A.*,ISNULL(B.[RightString],'NULL') AS [RightString] FROM OA_Catalog AS A ");
                sqlQuery.Append("LEFT JOIN OA_Right AS B ON A.[TypeID] = B.[CatalogID] ");
                sqlQuery.Append("WHERE B.[ETypeID_EmployeeTypeID] = '" + UserInfo.UserID + "' OR A.ParentID = '001'");
                sqlQuery.Append("ORDER BY A.[TypeID]");
            }

            return dbHelper.ExecuteSQL(sqlQuery.ToString());
        }
    }
    #endregion
}
