/*
 * Resolves the alarm form's named controls into typed fields and routes their events to the form's
 * AlarmAction. InitializeAction looks up each control by the string that matches its field name.
 * It then casts Action to AlarmAction and subscribes handlers, so every field is set before any
 * subscription uses it. Ten buttons share one handler, showQueryPage, while btypealarmhit and
 * arapaccounthit each get their own; the eleven hidden fields and btnClose get no handlers.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient {
	public partial class AlarmForm : Form {
		internal HiddenField h0;
		internal HiddenField h1;
		internal HiddenField h2;
		internal HiddenField h3;
		internal HiddenField h4;
		internal HiddenField h5;
		internal HiddenField h6;
		internal HiddenField h7;
		internal HiddenField h8;
		internal HiddenField h9;
		internal HiddenField h10;
		internal Button Noneinstockhit;
		internal Button Noneoutstockhit;
		internal Button gatheringhit;
		internal Button payhit;
		internal Button upstockhit;
		internal Button downstockhit;
		internal Button saleorderhit;
		internal Button buyorderhit;
		internal Button ptypebzqhit;
		internal Button ptypejxqhit;
		internal Button btypealarmhit;
		internal Button arapaccounthit;
		internal CloseButton btnClose;

		/// <summary>
		/// The attribute marks the method as non-user code, so a debugger with Just My Code enabled
		/// steps over it rather than into it.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.h0 = base.GetControl<HiddenField>("h0");
			this.h1 = base.GetControl<HiddenField>("h1");
			this.h2 = base.GetControl<HiddenField>("h2");
			this.h3 = base.GetControl<HiddenField>("h3");
			this.h4 = base.GetControl<HiddenField>("h4");
			this.h5 = base.GetControl<HiddenField>("h5");
			this.h6 = base.GetControl<HiddenField>("h6");
			this.h7 = base.GetControl<HiddenField>("h7");
			this.h8 = base.GetControl<HiddenField>("h8");
			this.h9 = base.GetControl<HiddenField>("h9");
			this.h10 = base.GetControl<HiddenField>("h10");
			this.Noneinstockhit = base.GetControl<Button>("Noneinstockhit");
			this.Noneoutstockhit = base.GetControl<Button>("Noneoutstockhit");
			this.gatheringhit = base.GetControl<Button>("gatheringhit");
			this.payhit = base.GetControl<Button>("payhit");
			this.upstockhit = base.GetControl<Button>("upstockhit");
			this.downstockhit = base.GetControl<Button>("downstockhit");
			this.saleorderhit = base.GetControl<Button>("saleorderhit");
			this.buyorderhit = base.GetControl<Button>("buyorderhit");
			this.ptypebzqhit = base.GetControl<Button>("ptypebzqhit");
			this.ptypejxqhit = base.GetControl<Button>("ptypejxqhit");
			this.btypealarmhit = base.GetControl<Button>("btypealarmhit");
			this.arapaccounthit = base.GetControl<Button>("arapaccounthit");
			this.btnClose = base.GetControl<CloseButton>("btnClose");
			// The cast throws InvalidCastException if Action holds any other type, and it happens
			// before any handler is attached, so a wrong action type leaves the form with no
			// events wired.
			AlarmAction vAction = (AlarmAction)this.Action;
			this.Loaded += vAction.doLoaded;
			// From here showQueryPage is subscribed to ten buttons, so it receives the same call
			// for each of them; only the sender argument differs between those clicks.
			this.Noneinstockhit.Click += vAction.showQueryPage;
			this.Noneoutstockhit.Click += vAction.showQueryPage;
			this.gatheringhit.Click += vAction.showQueryPage;
			this.payhit.Click += vAction.showQueryPage;
			this.upstockhit.Click += vAction.showQueryPage;
			this.downstockhit.Click += vAction.showQueryPage;
			this.saleorderhit.Click += vAction.showQueryPage;
			this.buyorderhit.Click += vAction.showQueryPage;
			this.ptypebzqhit.Click += vAction.showQueryPage;
			this.ptypejxqhit.Click += vAction.showQueryPage;
			this.btypealarmhit.Click += vAction.showIntercourseSetting;
			this.arapaccounthit.Click += vAction.showarapAccount;
		}
	}
}
