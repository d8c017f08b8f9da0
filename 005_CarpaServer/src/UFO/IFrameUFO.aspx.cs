/*
 * Code-behind for the report iframe page. It registers UFOUtils for AjaxPro calls and copies
 * template and period values from the query string into hidden fields for the client script. When
 * the session has no user, it warns and closes the window.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Galbenia.Web.Script;

namespace CarpaServer.UFO
{
    [NeedLogin]
    public class IFrameUFO : System.Web.UI.Page
    {
        /// <summary>
        /// ASP.NET binds these protected fields to the markup controls with the same IDs.
        /// </summary>
        protected HtmlForm form1;
        protected HtmlInputHidden escTrueOrFalse;
        protected HtmlInputHidden tempeId;
        protected HtmlInputHidden actionType;
        protected HtmlInputHidden createEtypeID;
        protected HtmlInputHidden classID;
        protected HtmlInputHidden templeName;
        protected HtmlInputHidden stypeid;
        protected HtmlInputHidden fyear;
        protected HtmlInputHidden fperiod;
        protected HtmlInputHidden shownotpost;
        protected HtmlInputHidden f;
        protected HtmlInputHidden templecategoryID;

        protected void Page_Load(object sender, EventArgs e)
        {
            AjaxPro.Utility.RegisterTypeForAjax(typeof(UFOUtils));
            try
            {
                // A missing query key makes ToString throw. The empty catch ends the copying
                // there, so fields set earlier keep their values and later ones stay unset.
                string s = Request.QueryString["s"].ToString();
                if (!string.IsNullOrEmpty(s))
                {
                    string ac = Request.QueryString["actionType"].ToString();
                    // The templeID key is stored in the tempeId field.
                    string id = Request.QueryString["templeID"].ToString();
                    string ei = Request.QueryString["createEtypeID"].ToString();
                    string ci = Request.QueryString["classID"].ToString();
                    string tn = Request.QueryString["templeName"].ToString();

                    string tcid = Request.QueryString["templecategoryID"].ToString();

                    tempeId.Value = id;
                    actionType.Value = ac;
                    createEtypeID.Value = ei;
                    classID.Value = ci;
                    templeName.Value = tn;
                    templecategoryID.Value = tcid;

                    string sd = Request.QueryString["stypeid"].ToString();
                    string fy = Request.QueryString["fyear"].ToString();
                    string fp = Request.QueryString["fperiod"].ToString();
                    string showT = Request.QueryString["shownotpost"].ToString();

                    stypeid.Value = sd;
                    fyear.Value = fy;
                    fperiod.Value = fp;
                    shownotpost.Value = showT;

                    string f = Request.QueryString["f"].ToString();
                    this.f.Value = f;
                }
            }
            catch { }

            // This check runs after the copying, so the hidden fields are filled even when the
            // script then closes the window.
            if (string.IsNullOrEmpty(UserInfo.UserID))
            {
                Response.Write("<script>alert('会话已丢失，请重新登录！');window.close();</script>");
            }
        }
    }
}
