/*
 * Page action for the article detail template page. Initialize only runs the base setup. The reply
 * button moves the browser window to the reply page, and the form comes from its gaml layout.
 */
namespace CarpaClient.NewOA
{
    using Carpa.Collections;
    using Galbenia.Common;
    using CarpaClient.Plug;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using System;
    using Galbenia.Windows.Gaml;

    /// <summary>
    /// 样式：帖详细模板
    /// 页面：BBS-1-2
    /// </summary>
    public class BBS_ArticleDetailTemplateAction : PageAction<BBS_ArticleDetailTemplateForm>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// 【回复帖】
        /// </summary>
        public void DoReply(object sender, EventArgs e)
        {
            // Only the page name is given, so the reply page receives no article data from this
            // handler; the current page is replaced, not opened alongside.
            BrowserUtils.SetWindowLocation("BBS_ReplyArticle.gspx");
        }
        /// <summary>
        /// 【修改帖子】
        /// </summary>
        public void DoModify(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 【删除】
        /// </summary>
        public void DoDelete(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 【投票】
        /// </summary>
        public void DoVote(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 【浏览】
        /// </summary>
        public void DoShow(object sender, EventArgs e)
        {
        }
        public BBS_ArticleDetailTemplateAction(BBS_ArticleDetailTemplateForm form) : base(form)
        {
        }

        public BBS_ArticleDetailTemplateAction()
        {
        }

        /// <summary>
        /// 创建页面
        /// </summary>
        /// <returns></returns>
        protected override BBS_ArticleDetailTemplateForm CreateForm()
        {
            // Layout loaded from NewOA/BBS_ArticleDetailTemplate.gaml.
            return GamlReader.LoadForm<BBS_ArticleDetailTemplateForm>("NewOA/BBS_ArticleDetailTemplate.gaml");
        }
    }
}
