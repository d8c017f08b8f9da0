/*
 * Collects a file upload control, five image file editors each paired with a URL text box, and a
 * confirm button. The confirm click is routed to the action's doConfirm.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Base 
{
	public class OM_BannerUploadPicForm : Form
	{
		#region InitializeAction Methods

		protected override void InitializeAction()
		{
		    fileUpload1 = GetControl<FileUpload>("fileUpload1");
		    // Slots 1 to 5 follow the same pattern: fileImgN is fetched just before bannerurlN.
		    fileImg1 = GetControl<FileEdit>("fileImg1");
		    bannerurl1 = GetControl<TextEdit>("bannerurl1");
		    fileImg2 = GetControl<FileEdit>("fileImg2");
		    bannerurl2 = GetControl<TextEdit>("bannerurl2");
		    fileImg3 = GetControl<FileEdit>("fileImg3");
		    bannerurl3 = GetControl<TextEdit>("bannerurl3");
		    fileImg4 = GetControl<FileEdit>("fileImg4");
		    bannerurl4 = GetControl<TextEdit>("bannerurl4");
		    fileImg5 = GetControl<FileEdit>("fileImg5");
		    bannerurl5 = GetControl<TextEdit>("bannerurl5");
		    // The doConfirm field holds the button and shares its name with the action's handler.
		    // The two are distinct: one is a Button, the other a method.
		    doConfirm = GetControl<Button>("doConfirm");
		    OM_BannerUploadPicAction action = (OM_BannerUploadPicAction)Action;
		    doConfirm.Click += new System.EventHandler(action.doConfirm);
		}
		#endregion

		#region Control Declare

		internal FileUpload fileUpload1;
		internal FileEdit fileImg1;
		internal TextEdit bannerurl1;
		internal FileEdit fileImg2;
		internal TextEdit bannerurl2;
		internal FileEdit fileImg3;
		internal TextEdit bannerurl3;
		internal FileEdit fileImg4;
		internal TextEdit bannerurl4;
		internal FileEdit fileImg5;
		internal TextEdit bannerurl5;
		internal Button doConfirm;
		#endregion
	}
}
