/*
 * Page that hosts a browser control sized 900 wide and pointed at the article-adding page. Its
 * query string carries catalogid, name and C taken from PageParams.
 */
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.NewOA.Proxy;
using CarpaClient.NewOA;

namespace CarpaClient.NewOA
{
    public class BBS_AddArticleAction : PageAction<BBS_AddArticleForm, BBS_AddArticleServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.wb.Width = 900;
            string catalogid = PageParams["catalogid"].ToString();
            string name = PageParams["name"].ToString();
            string C = PageParams["C"].ToString();
            // All three PageParams keys must be present, since each is read with ToString before
            // concatenation.
            Form.wb.Url = "~/NewOA/BBS_AddArticle.gspx?catalogid=" + catalogid + "&name=" + name + "&C=" + C;
            // Lets the Esc key close the hosted browser form.
            Form.wb.IsCloseInEsc = true;
        }
        public BBS_AddArticleAction(BBS_AddArticleForm form) : base(form) { }
        public BBS_AddArticleAction() { }
        protected override BBS_AddArticleForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_AddArticleForm>("NewOA/BBS_AddArticle.gaml");
        }
    }
}
