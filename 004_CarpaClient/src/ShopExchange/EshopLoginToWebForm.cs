/*
 * Wires an e-shop login form to EshopLoginToWebAction. btnPre and btnNext call doPre and doNext,
 * and a login button known only as __button1 calls login.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Sale;
using Galbenia.Windows.Controls;
namespace CarpaClient.ShopExchange
{
	public class EshopLoginToWebForm : Galbenia.Windows.Controls.Form
	{
        internal Galbenia.Windows.Controls.Button btnPre;
        internal Galbenia.Windows.Controls.Button btnNext;

        [System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
            btnPre = GetControl<Galbenia.Windows.Controls.Button>("btnPre");
            // The login button is kept only in a local, so its Click handler is its only link to
            // the action.
            Galbenia.Windows.Controls.Button loginButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            btnNext = GetControl<Galbenia.Windows.Controls.Button>("btnNext");
            EshopLoginToWebAction action = (EshopLoginToWebAction)Action;
            this.btnPre.Click += new EventHandler(action.doPre);
            loginButton.Click += new EventHandler(action.login);
            this.btnNext.Click += new EventHandler(action.doNext);
        }
	}
}
