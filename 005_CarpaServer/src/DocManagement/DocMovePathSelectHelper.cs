/*
 * Loads the document folders a move can target, reading docfilepath through a caller-supplied
 * DbHelper and filtering by the logged-in user's id.
 */
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Xsl;
using System.Xml.Serialization;
using Galbenia.Web.Script;
using CarpaServer.Base;
using Galbenia.Web.Ajax;

namespace CarpaServer.DocManagement
{
    /// <summary>
    /// 移动文件事件管理
    /// </summary>
    public class DocMovePathSelectHelper
    {
        /// <summary>
        /// Borrowed from the caller, who also disposes it; this class never does.
        /// </summary>
        private DbHelper objDbHelper;
        /// <summary>
        /// 移动单据 参数为连接数据库
        /// </summary>
        /// <param name="obj"></param>
        public DocMovePathSelectHelper(DbHelper obj)
        {
            objDbHelper = obj;
        }
        /// <summary>
        /// DocMove 根据登录用户,返回当前操作员可用的文件夹
        /// </summary>
        /// <param name="pathid">文件夹路径id</param>
        /// <returns>当前操作员可用的文件夹</returns>
        public DataTable GetTreeViewData(string pathid)
        {
            string sql="";
            // For pathid "00001" only rows with an empty etypeid and a typeid other than '00002'
            // come back, and no parameter is added; any other pathid returns the user's own rows
            // plus every row with typeid '00002'.
            if (pathid == "00001") 
                sql = "select * from docfilepath where etypeid = '' AND typeid<>'00002'"; 
            else 
            {
                objDbHelper.AddParameter("@etypeid", UserInfo.UserID);
                sql = " select * from docfilepath where etypeid = @etypeid or typeid='00002'";
            }
            DataTable dt1 = objDbHelper.ExecuteSQL(sql);
            // Clone copies only the columns, then each row's values are added one by one, so the
            // caller gets a separate table with the same rows.
            DataTable dt2 = dt1.Clone();
            object[] objs = null;
            foreach (DataRow dr in dt1.Rows)
            {
                objs = dr.ItemArray;
                dt2.Rows.Add(objs);
            }
            return dt2;
        }
    }
}
