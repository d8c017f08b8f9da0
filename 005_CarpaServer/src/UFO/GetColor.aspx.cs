/*
 * Code-behind for a page with no server-side logic; it only declares the page head control.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace CarpaServer.UFO
{
    public class GetColor : System.Web.UI.Page
    {
        protected HtmlHead Head1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
