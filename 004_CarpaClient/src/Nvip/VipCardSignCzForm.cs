/*
 * Prepares a form with two text labels, an amount editor, a selector, a text editor and a
 * save-and-print button, all fetched into fields, plus two more buttons held in locals. Changing
 * the amount calls doChangeMoney and pressing Enter in the selector calls doATypeEnterPress. The
 * two local buttons call doConfirmPrint and doConfirm.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;


using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;

namespace CarpaClient.Nvip 
{
	public class VipCardSignCzForm : Form 
	{
		protected override void InitializeAction()
		{
			this.czqje = this.GetControl<Galbenia.Windows.Controls.TextLabel>("czqje");
			this.czhje = this.GetControl<Galbenia.Windows.Controls.TextLabel>("czhje");
			this.je = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("je");
			this.atypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("atypeFullName");
			this.bz = this.GetControl<Galbenia.Windows.Controls.TextEdit>("bz");
			Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			Galbenia.Windows.Controls.Button __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			// btnSavePrint is kept in a field but gets no handler in this method; the click that
			// calls doConfirmPrint comes from __button1.
			this.btnSavePrint = this.GetControl<Galbenia.Windows.Controls.Button>("btnSavePrint");
			
			// The amount editor is cast to EditBase to reach Change, and the selector to
			// TextEditBase to reach EnterPress, whose handler receives EnterPressEventArgs.
			VipCardSignCzAction __action = (VipCardSignCzAction)this.Action;
			((Galbenia.Windows.Controls.EditBase)this.je).Change += new System.EventHandler(__action.doChangeMoney);
			((Galbenia.Windows.Controls.TextEditBase)this.atypeFullName).EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(__action.doATypeEnterPress);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button1).Click += new System.EventHandler(__action.doConfirmPrint);
			((Galbenia.Windows.Controls.Primitives.ButtonBase)__button2).Click += new System.EventHandler(__action.doConfirm);
		}

        internal Galbenia.Windows.Controls.TextLabel czqje;
        internal Galbenia.Windows.Controls.TextLabel czhje;
        internal Galbenia.Windows.Controls.NumberEdit je;
        internal Galbenia.Windows.Controls.XWSelectorEdit atypeFullName;
        internal Galbenia.Windows.Controls.TextEdit bz;
        internal Galbenia.Windows.Controls.Button btnSavePrint;
    }
}
