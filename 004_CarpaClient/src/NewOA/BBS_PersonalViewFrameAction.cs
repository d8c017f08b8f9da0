/*
 * Hosts a two-pane personal view. Initialize loads the personal menu page on the left and the
 * inbox page on the right. PersonalViewShow later reloads only the right pane with whatever page
 * address a caller passes, leaving the left menu as it is.
 */
namespace CarpaClient.NewOA
{
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;
	using CarpaServer.NewOA.Proxy;
	using CommonAttribute;
	using Galbenia.Windows.Common;
	
	///<summary>
	///表单操作实现程序。
	///</summary>
	public class BBS_PersonalViewFrameAction : PageAction<BBS_PersonalViewFrameForm, BBS_PersonalViewFrameServiceProxy>
	{
		public BBS_PersonalViewFrameAction(BBS_PersonalViewFrameForm form) : base(form)
		{
		}
		
		public BBS_PersonalViewFrameAction()
		{
		}
		
		protected override BBS_PersonalViewFrameForm CreateForm()
		{
			return GamlReader.LoadForm<BBS_PersonalViewFrameForm>("NewOA/BBS_PersonalViewFrame.gaml");
		}
		
		public override void Initialize()
		{
			base.Initialize();
			base.Form.PersonalRunLeft.Url = "~/NewOA/BBS_PersonalLeftMenu.gaml";
			base.Form.PersonalRunRight.Url = "~/NewOA/BBS_PersonalInbox.gaml";
		} 
		
		public void PersonalViewShow(string strRightUrl)
		{
			base.Form.PersonalRunRight.Refresh(strRightUrl, null);
		}
	}
}
