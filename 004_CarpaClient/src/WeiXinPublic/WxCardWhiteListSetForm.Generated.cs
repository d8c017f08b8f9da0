/*
 * Binds the white-list form's ten text edits and two buttons, and sends only the Save button's
 * Click to WxCardWhiteListSetAction.DoSave. The ten edits, white and white1 through white9, get no
 * handlers. Close gets no Click handler in this method.
 */
namespace CarpaClient.WeiXinPublic
{
    using System;
    using Galbenia.Windows.Controls;
    using Primitives = Galbenia.Windows.Controls.Primitives;
    using GraspControls;
    
    
    public partial class WxCardWhiteListSetForm : Form
    {
        
        #pragma warning disable 169
    	/// <summary>
    	/// The ten edits follow the keys white, white1 and so on up to white9; adding one means a
    	/// new field and a new GetControl line with a matching key.
    	/// </summary>
    	internal TextEdit white;
        internal TextEdit white1;
        internal TextEdit white2;
        internal TextEdit white3;
        internal Galbenia.Windows.Controls.TextEdit white4;
        internal Galbenia.Windows.Controls.TextEdit white5;
        internal Galbenia.Windows.Controls.TextEdit white6;
        internal Galbenia.Windows.Controls.TextEdit white7;
        internal Galbenia.Windows.Controls.TextEdit white8;
        internal Galbenia.Windows.Controls.TextEdit white9;
        internal GraspButton Save;
        internal GraspCancelButton Close;
        #pragma warning restore 169

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
			this.white = this.GetControl<Galbenia.Windows.Controls.TextEdit>("white");
			this.white1 = this.GetControl<Galbenia.Windows.Controls.TextEdit>("white1");
			this.white2 = this.GetControl<TextEdit>("white2");
			this.white3 = this.GetControl<TextEdit>("white3");
			this.white4 = this.GetControl<Galbenia.Windows.Controls.TextEdit>("white4");
			this.white5 = this.GetControl<Galbenia.Windows.Controls.TextEdit>("white5");
			this.white6 = this.GetControl<Galbenia.Windows.Controls.TextEdit>("white6");
			this.white7 = this.GetControl<Galbenia.Windows.Controls.TextEdit>("white7");
			this.white8 = this.GetControl<Galbenia.Windows.Controls.TextEdit>("white8");
			this.white9 = this.GetControl<Galbenia.Windows.Controls.TextEdit>("white9");
			this.Save = this.GetControl<GraspButton>("Save");
			this.Close = this.GetControl<GraspCancelButton>("Close");

            // The cast throws InvalidCastException if Action is not a WxCardWhiteListSetAction,
            // and Save must be set above before its handler is attached.
            WxCardWhiteListSetAction action = ((WxCardWhiteListSetAction)this.Action);
            this.Save.Click += action.DoSave;
        }
    }
}
