/*
 * Sets up an upload form by fetching its file upload control, six hidden fields, a text editor and
 * the OK button into fields. It then routes the button's click to doConfirm on the
 * UpLoadPicAction. Only the OK button gets a handler here; the other controls are stored so code
 * that reaches these fields can read their values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;


using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;

namespace CarpaClient.Base 
{
	public class UpLoadPicForm : Form 
	{
		protected override void InitializeAction()
		{
			this.fileUpload = this.GetControl<Galbenia.Windows.Controls.FileUpload>("fileUpload");
			this.ptypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ptypeid");
			this.style = this.GetControl<Galbenia.Windows.Controls.HiddenField>("style");
			this.imgrandom = this.GetControl<Galbenia.Windows.Controls.HiddenField>("imgrandom");
			this.billnumberid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("billnumberid");
			this.billtype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("billtype");
			this.imagelist0 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("imagelist0");
			this.imgusername = this.GetControl<Galbenia.Windows.Controls.TextEdit>("imgusername");
			this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
			
			// The action is taken only after every lookup, so btnOk is already set when its Click
			// is subscribed.
			UpLoadPicAction __action = (UpLoadPicAction)this.Action;
			((Galbenia.Windows.Controls.Primitives.ButtonBase)this.btnOk).Click += new System.EventHandler(__action.doConfirm);
		}

        /// <summary>
        /// Each of these fields is filled only by InitializeAction and is null until it runs.
        /// </summary>
        internal Galbenia.Windows.Controls.FileUpload fileUpload;
        internal Galbenia.Windows.Controls.HiddenField ptypeid;
        internal Galbenia.Windows.Controls.HiddenField style;
        internal Galbenia.Windows.Controls.HiddenField imgrandom;
        internal Galbenia.Windows.Controls.HiddenField billnumberid;
        internal Galbenia.Windows.Controls.HiddenField billtype;
        internal Galbenia.Windows.Controls.HiddenField imagelist0;
        internal Galbenia.Windows.Controls.TextEdit imgusername;
        internal Galbenia.Windows.Controls.Button btnOk;
    }
}
