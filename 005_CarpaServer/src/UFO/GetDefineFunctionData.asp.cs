/*
 * Serves the user-defined function picker for UFO. The page reads a type query value and writes
 * back an HTML fragment or value built from UFO_DefineFunctions: option elements for a type or a
 * search, four description table rows for one function, or a single typeid or Format value. Each
 * helper opens its own DbHelper, passes its input as a SQL parameter and returns a string, which
 * Page_Load writes to the response. Requests without a non-empty s value, or with an unrecognised
 * type, get an empty response.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Galbenia.Web.Script;
using System.Text;
using System.Data.SqlClient;

namespace CarpaServer.UFO
{
    public class GetDefineFunctionData1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing query value makes ToString throw on null. The empty catch swallows that
            // and any database error, so the response is simply left empty.
            try
            {
                string token = Request.QueryString["s"].ToString();
                string type = Request.QueryString["type"].ToString();
                // The s value is only checked for being non-empty; nothing here compares it
                // against anything.
                if (!string.IsNullOrEmpty(token))
                { 
                    if (type == "funList")
                    {
                        string typeid = Request.QueryString["typeid"].ToString();
                        Response.Write(GetFunctionList(typeid));
                    }
                    else if (type == "fremark")
                    {
                        string recordID = Request.QueryString["id"].ToString();
                        Response.Write(GetFunctionRemariks(recordID));
                    }
                    else if (type == "search")
                    {
                        string searchKey = Request.QueryString["searchKey"].ToString();
                        Response.Write(SearchHtmlData(searchKey));

                    }
                    else if (type == "typeid")
                    {
                        string id = Request.QueryString["id"].ToString();
                        Response.Write(GetTypeid(id));
                    }
                    else if (type == "GetFormat")
                    {
                        string id = Request.QueryString["id"].ToString();
                        Response.Write(GetFormat(id));
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 获取函数列表
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public string GetFunctionList(string typeid)
        {

            StringBuilder htmlString = new StringBuilder();
            // The query returns only ID, Code and Name, which is all the option markup needs.
            string strSQL = "select ID,Code,Name from UFO_DefineFunctions where typeid=@typeid";
            using (var db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@typeid", typeid);
                DataTable dt = db.ExecuteSQL(strSQL);

                // Each row becomes one option, e.g. ID 5, Name Sum, Code SUM gives <option
                // value='5'>Sum[SUM]</option>; no rows give an empty string.
                foreach (DataRow row in dt.Rows)
                {
                    // For V3, the stored name 分支机构 is shown as 公司名称, and only the in-memory table
                    // row is changed.
                    if (AppUtils.productName == "V3" && row["Name"].ToString() == "分支机构")
                    {
                        row["Name"] = "公司名称";
                    }
                    htmlString.Append("<option value='" + row["ID"].ToString() + "'>" + row["Name"].ToString() + "[" + row["Code"] + "]" + "</option>");
                }
            }

            return htmlString.ToString();
        }

        /// <summary>
        /// 获取函数说明
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetFunctionRemariks(string id)
        {
            StringBuilder htmlString = new StringBuilder();
            string strSQL = @"SELECT Fuction,Format,Description,Demo FROM dbo.UFO_DefineFunctions WHERE ID=@id";
            using (var db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@id", id);
                DataTable dt = db.ExecuteSQL(strSQL);

                // Every matching record adds four table rows: function, then the Demo column under
                // the format label, then description, then the Format column under the example
                // label.
                foreach (DataRow row in dt.Rows)
                {
                    htmlString.Append("<tr valign='top' height='75'>");
                    htmlString.Append("<td>");
                    htmlString.Append(" 函数功能：<br />&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + row["Fuction"].ToString());
                    htmlString.Append("</td>");
                    htmlString.Append(" </tr>");

                    htmlString.Append(" <tr valign='top' height='75'>");
                    htmlString.Append("<td>");
                    htmlString.Append("函数格式：<br />&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + row["Demo"].ToString());
                    htmlString.Append("</td>");
                    htmlString.Append("</tr>");

                    htmlString.Append("<tr valign='top' height='75'>");
                    htmlString.Append("<td>");
                    htmlString.Append(" 函数说明：<br />&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + row["Description"].ToString());
                    htmlString.Append(" </td>");
                    htmlString.Append("</tr>");

                    htmlString.Append(" <tr valign='top' height='75'>");
                    htmlString.Append("<td>");
                    htmlString.Append(" 示例：<br />&nbsp;&nbsp;" + row["Format"].ToString());
                    htmlString.Append("</td>");
                    htmlString.Append(" </tr>");


                }
            }
            return htmlString.ToString();
        }

        /// <summary>
        /// 搜索函数名称
        /// </summary>
        /// <param name="searchKey"></param>
        /// <returns></returns>
        public string SearchHtmlData(string searchKey)
        {
            StringBuilder htmlString = new StringBuilder();
            // The key is wrapped in % on both sides, so it matches anywhere in Name or Code; an
            // empty key matches every row with a non-null Name or Code.
            string strSQL = @"SELECT ID,Code,Name,typeid FROM dbo.UFO_DefineFunctions WHERE [Name] LIKE '%'+@name+'%' OR Code LIKE '%'+@name+'%'";
            using (var db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@name", searchKey);
                DataTable dt = db.ExecuteSQL(strSQL);

                foreach (DataRow row in dt.Rows)
                {
                    // Uses the same option markup as GetFunctionList, but names are written as
                    // stored, without the V3 renaming.
                    htmlString.Append("<option value='" + row["ID"].ToString() + "'>"
                        + row["Name"].ToString() + "[" + row["Code"] + "]" + "</option>");
                }
            }
            return htmlString.ToString();
        }

        /// <summary>
        /// 获取类型ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetTypeid(string id)
        {
            string strSQL = @"SELECT top 1 typeid FROM dbo.UFO_DefineFunctions WHERE ID=@id";
            using (var db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@id", id);
                DataRow dr= db.ExecuteFirstRowSQL(strSQL);

                // Returns the type as text, or "0" when no function has this ID.
                if (dr != null)
                    return dr["typeid"].ToString();

                return "0";
            }

        }

        /// <summary>
        /// 获取格式
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetFormat(string id)
        {
            string strSQL = @"select top 1 Format from UFO_DefineFunctions where id=@id";
            using (var db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@id", id);
                DataRow dr = db.ExecuteFirstRowSQL(strSQL);
                // An unknown ID gives an empty string rather than null.
                if (dr != null)
                {
                    return dr["Format"].ToString();
                }

                return string.Empty;
            }

        }


    }
}
