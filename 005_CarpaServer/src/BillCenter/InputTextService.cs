/*
 * Copies the Title, InputInfo and InputValue page parameters into the page context as strings, for
 * the page to show as a prompt and a starting value.
 */
using System.Web;
using Galbenia.Web.Script;
namespace CarpaServer.BillCenter
{
    public class InputTextService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = PageParams["Title"].ToString();
            Context["InputInfo"] = PageParams["InputInfo"].ToString();
            Context["InputValue"] = PageParams["InputValue"].ToString();
        }
    }
}
