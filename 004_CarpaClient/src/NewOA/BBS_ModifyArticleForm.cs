/*
 * Pairs the article-modify form with a BBS_ModifyArticleAction but looks up no controls and
 * subscribes to no events.
 */
namespace CarpaClient.NewOA
{
	using System.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	using Carpa;
	using CarpaClient.Utils;
	
	public class BBS_ModifyArticleForm : Form
	{
        protected override void InitializeAction()
        {
            BBS_ModifyArticleAction actionInstance = (BBS_ModifyArticleAction)Action;
        }
	}
}
