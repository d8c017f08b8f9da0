/*
 * Gathers a hidden field, three hotkeys, twenty image buttons and a nav button, then attaches
 * handlers from the form's TrayStartAction. CheckService runs on the form's Loading event. The
 * hotkeys and the first four image buttons give keyboard and mouse routes to doChange and
 * OnClosing, and the third hotkey alone reaches DoRefresh. Every other image button, including
 * yunZT and ekpt, shares the single doShowPage handler with the nav button.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
namespace CarpaClient.Tray
{
    public class TrayStartForm : Form
    {
        /// <summary>
        /// __MAC is looked up and stored but neither read nor written in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField __MAC;
        internal Galbenia.Windows.Controls.ImageButton yunZT;
        internal Galbenia.Windows.Controls.ImageButton ekpt;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            __MAC = GetControl<Galbenia.Windows.Controls.HiddenField>("__MAC");
            Galbenia.Windows.Controls.Hotkey __hotkey1 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey __hotkey2 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            Galbenia.Windows.Controls.Hotkey __hotkey3 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
            Galbenia.Windows.Controls.ImageButton __imageButton1 = GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton1");
            Galbenia.Windows.Controls.ImageButton __imageButton2 = GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton2");
            Galbenia.Windows.Controls.ImageButton __imageButton3 = GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton3");
            Galbenia.Windows.Controls.ImageButton __imageButton4 = GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton4");
            Galbenia.Windows.Controls.ImageButton __imageButton5 = GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton5");
            Galbenia.Windows.Controls.ImageButton __imageButton6 = GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton6");
            Galbenia.Windows.Controls.ImageButton __imageButton7 = GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton7");
            Galbenia.Windows.Controls.ImageButton __imageButton8 = GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton8");
            Galbenia.Windows.Controls.ImageButton __imageButton9 = GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton9");
            Galbenia.Windows.Controls.ImageButton __imageButton10 = GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton10");
            Galbenia.Windows.Controls.ImageButton __imageButton11 = GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton11");
            Galbenia.Windows.Controls.ImageButton __imageButton12 = GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton12");
            Galbenia.Windows.Controls.ImageButton __imageButton13 = GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton13");
            Galbenia.Windows.Controls.ImageButton __imageButton14 = GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton14");
            // yunZT and ekpt are the only image buttons also kept in fields; they are wired to
            // doShowPage like the numbered buttons around them.
            yunZT = GetControl<Galbenia.Windows.Controls.ImageButton>("yunZT");
            Galbenia.Windows.Controls.ImageButton __imageButton15 = GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton15");
            Galbenia.Windows.Controls.ImageButton __imageButton16 = GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton16");
            Galbenia.Windows.Controls.ImageButton __imageButton17 = GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton17");
            Galbenia.Windows.Controls.ImageButton __imageButton18 = GetControl<Galbenia.Windows.Controls.ImageButton>("__imageButton18");
            ekpt = GetControl<Galbenia.Windows.Controls.ImageButton>("ekpt");
            Galbenia.Windows.Controls.NavButton __navButton1 = GetControl<Galbenia.Windows.Controls.NavButton>("__navButton1");
            CarpaClient.Tray.TrayStartAction __action = (CarpaClient.Tray.TrayStartAction)Action;
            // CheckService is tied to the form's Loading event rather than to any control, so the
            // form loading triggers it, not a click or hotkey.
            this.Loading += __action.CheckService;
            // __hotkey1, __imageButton1 and __imageButton3 all call doChange, and __hotkey2,
            // __imageButton2 and __imageButton4 all call OnClosing. Changing either behaviour
            // means changing one handler that three controls share.
            __hotkey1.Execute += __action.doChange;
            __hotkey2.Execute += __action.OnClosing;
            // DoRefresh has only this hotkey as its trigger; no button in the form is wired to it.
            __hotkey3.Execute += __action.DoRefresh;
            __imageButton1.Click += __action.doChange;
            __imageButton2.Click += __action.OnClosing;
            __imageButton3.Click += __action.doChange;
            __imageButton4.Click += __action.OnClosing;
            // One doShowPage serves seventeen controls, and nothing here passes a per-button
            // value. Any difference between these clicks has to come from the handler's own
            // inputs.
            __imageButton5.Click += __action.doShowPage;
            __imageButton6.Click += __action.doShowPage;
            __imageButton7.Click += __action.doShowPage;
            __imageButton8.Click += __action.doShowPage;
            __imageButton9.Click += __action.doShowPage;
            __imageButton10.Click += __action.doShowPage;
            __imageButton11.Click += __action.doShowPage;
            __imageButton12.Click += __action.doShowPage;
            __imageButton13.Click += __action.doShowPage;
            __imageButton14.Click += __action.doShowPage;
            yunZT.Click += __action.doShowPage;
            __imageButton15.Click += __action.doShowPage;
            __imageButton16.Click += __action.doShowPage;
            __imageButton17.Click += __action.doShowPage;
            __imageButton18.Click += __action.doShowPage;
            ekpt.Click += __action.doShowPage;
            // The nav button is the last subscription and joins the same doShowPage handler as the
            // image buttons.
            __navButton1.Click += __action.doShowPage;
        }
    }
}
