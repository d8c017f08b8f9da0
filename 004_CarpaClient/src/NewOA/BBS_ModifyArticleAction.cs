/*
 * Page action for the bulletin board edit page. It adds nothing to the base PageAction behaviour
 * except building its form from the GAML definition below.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.NewOA.Proxy;

namespace CarpaClient.NewOA
{
    /// <summary>
    /// 布告栏修改信息交互逻辑类
    /// </summary>
    public class BBS_ModifyArticleAction : PageAction<BBS_ModifyArticleForm, BBS_ModifyArticleServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }


        public BBS_ModifyArticleAction(BBS_ModifyArticleForm form) : base(form) { }

        public BBS_ModifyArticleAction() { }

        protected override BBS_ModifyArticleForm CreateForm()
        {
            // The path is relative to the client's GAML resources and must match the form type's
            // layout.
            return GamlReader.LoadForm<BBS_ModifyArticleForm>("NewOA/BBS_ModifyArticle.gaml");
        }
    }
}
