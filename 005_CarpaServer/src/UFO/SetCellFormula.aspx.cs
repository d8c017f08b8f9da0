/*
 * Code-behind for a cell formula page. On load it copies the stypeid query value into a hidden
 * field, but only when the "s" query value is non-empty. GetDefinFucTypeName builds HTML option
 * elements from UFO_DefineFucType, ordered by OrderBy, for the markup to embed.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace CarpaServer.UFO
{
    public class SetCellFormula : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected HtmlInputHidden stypeid;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Any exception, such as a missing query key, is swallowed so the page still renders
            // with the hidden field unset.
            try
            {
                string s=Request.QueryString["s"].ToString();
                if (!string.IsNullOrEmpty(s))
                {
                    string typeid = Request.QueryString["stypeid"].ToString();
                    stypeid.Value = typeid;
                }
            }catch{}
        }
        public string GetDefinFucTypeName()
        {
            StringBuilder str = new StringBuilder();
            string DefinFucSql = "select * from UFO_DefineFucType order by OrderBy";
            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable dt1 = dbHelper.ExecuteSQL(DefinFucSql);
                foreach (DataRow DefinFucrow in dt1.Rows)
                {
                    // Each row produces one option, with ID as the value and TypeName as the text.
                    // An empty table returns an empty string.
                    str.Append("<option value='" + DefinFucrow["ID"].ToString() + "'>" + DefinFucrow["TypeName"].ToString() + "</option>");
                }
            }
            return str.ToString();
        }
    }
}
