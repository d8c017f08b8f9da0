/*
 * Prepares a template editing form. Text and memo editors, radio buttons, two date editors, two
 * check boxes, a page control, a grid and a close button are fetched into fields; two grid
 * selector columns and a save button stay in locals. Events then flow to the
 * SMSEditGroupTemplateAction: Loaded to doLoaded, the radio buttons to their change handlers, the
 * parameter button to btnShowPram, tab selection to DoChangeSelected, both selector columns to
 * doUserChange and the save button to btnSave. Every lookup precedes the wiring, because several
 * subscriptions use the fields set above.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;


using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaClient.Controls;

namespace CarpaClient.Service 
{
	public class SMSEditGroupTemplateForm : Form 
	{
		protected override void InitializeAction()
		{
			this.SMSTemplateUserCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("SMSTemplateUserCode");
			this.SMSTemplateFullName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("SMSTemplateFullName");
			this.SMSTemplateComment = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("SMSTemplateComment");
			// The three radsend buttons share radsendChange, so that handler gets the same call
			// whichever one changed and can tell them apart only from its arguments or the form's
			// fields.
			this.radsend0 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("radsend0");
			this.radsend1 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("radsend1");
			this.radsend2 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("radsend2");
			// radsenddata1 alone is wired, to radsenddataChange, while the date editors
			// senddatadateBegin and senddatadateEnd are stored without handlers.
			this.radsenddata1 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("radsenddata1");
			this.senddatadateBegin = this.GetControl<Galbenia.Windows.Controls.DateEdit>("senddatadateBegin");
			this.senddatadateEnd = this.GetControl<Galbenia.Windows.Controls.DateEdit>("senddatadateEnd");
			// radsenduser0 and radsenduser1 share radsenduserChange, and the two check boxes
			// fetched between them get no handlers here.
			this.radsenduser0 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("radsenduser0");
			this.user1 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("user1");
			this.user2 = this.GetControl<Galbenia.Windows.Controls.CheckBox>("user2");
			this.radsenduser1 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("radsenduser1");
			this.BtnParems = this.GetControl<Galbenia.Windows.Controls.Button>("BtnParems");
			// The page control is cast to PageControlBase to reach its Selected event, which calls
			// DoChangeSelected.
			this.tab = this.GetControl<Galbenia.Windows.Controls.PageControl>("tab");
			this.SMSTemplateContent = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("SMSTemplateContent");
			// This grid is the FXGrid from the client's own controls namespace rather than an
			// XWGrid, and it is not wired directly; only its two selector columns are.
			this.grid = this.GetControl<CarpaClient.Controls.FXGrid>("grid");
			// Both selector columns send ColumnChangeEventArgs to doUserChange, so one handler
			// serves a change in either column.
			Galbenia.Windows.Controls.XWSelectorColumn __卍grid卍xWSelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
			Galbenia.Windows.Controls.XWSelectorColumn __卍grid卍xWSelectorColumn2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍grid卍xWSelectorColumn2");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			// btnClose is stored in a field but gets no handler in this method.
			this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
			
			SMSEditGroupTemplateAction __action = (SMSEditGroupTemplateAction)this.Action;
			this.Loaded += new System.EventHandler(__action.doLoaded);
			((Galbenia.Windows.Controls.EditBase)this.radsend0).Change += new System.EventHandler(__action.radsendChange);
			((Galbenia.Windows.Controls.EditBase)this.radsend1).Change += new System.EventHandler(__action.radsendChange);
			((Galbenia.Windows.Controls.EditBase)this.radsend2).Change += new System.EventHandler(__action.radsendChange);
			((Galbenia.Windows.Controls.EditBase)this.radsenddata1).Change += new System.EventHandler(__action.radsenddataChange);
			((Galbenia.Windows.Controls.EditBase)this.radsenduser0).Change += new System.EventHandler(__action.radsenduserChange);
			((Galbenia.Windows.Controls.EditBase)this.radsenduser1).Change += new System.EventHandler(__action.radsenduserChange);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)this.BtnParems).Click += new System.EventHandler(__action.btnShowPram);
			((Galbenia.Windows.Controls.PageControlBase)this.tab).Selected += new System.EventHandler(__action.DoChangeSelected);
			((Galbenia.Windows.Controls.Column)__卍grid卍xWSelectorColumn1).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doUserChange);
			((Galbenia.Windows.Controls.Column)__卍grid卍xWSelectorColumn2).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(__action.doUserChange);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button1).Click += new System.EventHandler(__action.btnSave);
		}

        internal Galbenia.Windows.Controls.TextEdit SMSTemplateUserCode;
        internal Galbenia.Windows.Controls.TextEdit SMSTemplateFullName;
        internal Galbenia.Windows.Controls.MemoEdit SMSTemplateComment;
        internal Galbenia.Windows.Controls.RadioButton radsend0;
        internal Galbenia.Windows.Controls.RadioButton radsend1;
        internal Galbenia.Windows.Controls.RadioButton radsend2;
        internal Galbenia.Windows.Controls.RadioButton radsenddata1;
        internal Galbenia.Windows.Controls.DateEdit senddatadateBegin;
        internal Galbenia.Windows.Controls.DateEdit senddatadateEnd;
        internal Galbenia.Windows.Controls.RadioButton radsenduser0;
        internal Galbenia.Windows.Controls.CheckBox user1;
        internal Galbenia.Windows.Controls.CheckBox user2;
        internal Galbenia.Windows.Controls.RadioButton radsenduser1;
        internal Galbenia.Windows.Controls.Button BtnParems;
        internal Galbenia.Windows.Controls.PageControl tab;
        internal Galbenia.Windows.Controls.MemoEdit SMSTemplateContent;
        internal CarpaClient.Controls.FXGrid grid;
        internal Galbenia.Windows.Controls.CloseButton btnClose;
    }
}
