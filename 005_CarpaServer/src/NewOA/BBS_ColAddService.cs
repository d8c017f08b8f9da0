/*
 * Adds a forum column under a parent column. Initialize rejects a parent that no longer resolves
 * and the personal-mailbox columns, and exposes the parent's name. Add refuses a parent that
 * already holds posts and creates the column through Web_OA_ColumnAdd. On success it grants every
 * non-deleted employee the chosen right string on the new column. Results carry a numeric code in
 * "re" and its message from ReturnMsg.
 */
using System;
using System.Linq;
using System.Text;
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.NewOA
{
    [NeedLogin()]
    public class BBS_ColAddService : OAUtilsClientService
    {
        public override void Initialize()
        {
            base.Initialize();
            string pTypeID = base.PageParams.GetValue<string>("c");
            string chvCatalogID = base.PageParams.GetValue<string>("s");

            string parentName = SelectCatalogParentName(chvCatalogID);
            // An empty parent name means the catalog could not be found, so the page stops with an
            // error instead of rendering.
            if(parentName=="")
            {
                throw new Exception("栏目已删除或变更，请刷新后确认");
            }
           base.Context["parentName"] = this.TypeIdCatalogInfo(chvCatalogID, "[name]")["name"];


            //核查当前栏目是否为邮箱的邻近栏目
            if (chvCatalogID == "001003" || chvCatalogID == "001003001" || chvCatalogID == "001003001001" || chvCatalogID == "001003001002")
            {
                // The four mailbox catalog ids are checked only after the name lookup, so a
                // deleted mailbox id reports the missing-column error first.
                throw new Exception("个人邮箱禁止新建栏目!"); 
            }
        }

        [WebMethod]
        public IHashObject Add(string chvParentID, string chvName, string chvDescription, string chvFontColor, string chvImgFileName, string szRightString)
        {
            IHashObject re = new HashObject();
            #region 判断父级栏目是否最下级栏目
            // A parent with any posts cannot get children, so -1 is returned without touching the
            // database further.
            if (GetArticleCount(chvParentID) > 0)
            {
                re["re"] = -1;
                re["msg"] = ReturnMsg(re["re"]);
                return re;
            }
            #endregion
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject ret = null;
                //当add=1时，BBS模块如果没有预设的权限时默认给该角色栏目中的管理者赋予全部权限;
                string add = "";
                // The procedure's return value becomes the result code. Its output parameter
                // chvTypeID carries the new column id, or "" when absent.
                re["re"] = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Web_OA_ColumnAdd", out ret, new object[] { chvParentID, chvName, chvDescription, chvFontColor, chvImgFileName, add });

                re["chvtypeid"] = ret.GetValue<string>("chvTypeID", "");
                re["msg"] = ReturnMsg(re["re"]);
            }
            // Rights are granted only when the code is 0, after the column-adding connection has
            // been disposed, so the two steps are not in one transaction.
            if (re["re"].ToString().Trim() == "0")
            {
                AddDefaultPurview(re["chvtypeid"].ToString(), szRightString);
            }
            return re;
        }

        /// <summary>
        /// 判断父栏目是否最下级栏目
        /// </summary>
        /// <param name="typeid">父栏目编号</param>
        private Int32 GetArticleCount(String typeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("typeid", typeid);

                // Counts rows in OA_PublicDB whose catalogId is the given id; any count above 0
                // blocks Add.
                return dbHelper.SelectFirstRow("Select count(id) as ArticleSum From OA_PublicDB where catalogId=@typeid").GetValue<int>("articlesum");

            }
        }

        public void AddDefaultPurview(string szTypeID, string szRightString)
        {

            DataTable dt = this.GetEmployee("[typeId]", " [deleted] = 0");
            StringBuilder buff = new StringBuilder();

            // One INSERT per employee is appended to a single batch. The employee id is written
            // inline with single quotes doubled, while the column, right string and modifier are
            // shared parameters.
            foreach (DataRow dr in dt.Rows)
            {
                buff.Append(" INSERT INTO OA_Right ([ETypeID_EmployeeTypeID],[CatalogID],[RightString],[ModifyDate],[ETypeID_ModifierTypeID])  ");
                buff.Append("VALUES('" + Convert.ToString(dr["typeId"]).Replace("'", "''") + "',");
                buff.Append("@szTypeID,");
                buff.Append("@szRightString,");
                buff.Append("GETDATE(),");
                buff.Append("@userid");
                buff.Append("); ");
            }

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@szTypeID", szTypeID);
                dbHelper.AddParameter("@szRightString", szRightString);
                dbHelper.AddParameter("@userid", UserInfo.UserID);
                dbHelper.ExecuteNonQuerySQL(buff.ToString()); 
            }
        }

        private string ReturnMsg(Object val)
        {
            string msg = "";
            // val is unboxed straight to int, so it must hold a boxed int; codes without a case
            // map to the unknown-error message.
            switch (((int)val))
            {
                case 0:
                    msg = "栏目添加成功";
                    break;
                case -103:
                    msg = "设置超过了系统允许的子栏目层数！";
                    break;
                case -102:
                    msg = "父级栏目不存在！";
                    break;
                case -101:
                    msg = "该栏目已经存在！";
                    break;
                case -1:
                    msg = "当前栏目下面已经存在帖子，请先将帖子删除后再添加子栏目！";
                    break;
                default:
                    msg = "未知错误！";
                    break;
            }
            return msg;
        }
    }
}
