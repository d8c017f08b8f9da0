/*
 * Writes the stored content of one report template as the response body, looking it up by the
 * templeID query value. The response is "-1" when that value is not an integer or when no row
 * matches.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using Galbenia.Web.Script;
using CarpaServer.Service;

namespace CarpaServer.UFO
{
    /// <summary>
    /// 将报表单元格内容从数据库中按标示读出来
    /// </summary>
    public class ReadDBCell1 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string DKID = UserInfo.UserID;
            string productname = AppUtils.productName;
            string TempleID = Request.QueryString["templeID"].ToString();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql1 = "";
                try
                {
                    // Convert.ToInt32 throws on non-numeric input, and the catch answers "-1".
                    // Only an integer is ever joined into the SQL.
                    sql1 = "select TOP 1 TempleContent FROM UFO_Temple where ID=" + Convert.ToInt32(TempleID) + " ";
                }
                catch
                {
                    Response.Write("-1");
                    return;
                }
                DataRow row= dbHelper.ExecuteFirstRowSQL(sql1);
                if (row != null)
                {
                    string content = row["TempleContent"].ToString();
                    // The text is turned into bytes with the server's default code page, then
                    // decoded as UTF-8 before it is written.
                    byte[] bStr = Encoding.Default.GetBytes(content);
                    Response.Write(Encoding.UTF8.GetString(bStr));
                }
                else
                    Response.Write("-1");
            }
        }
    }
}
