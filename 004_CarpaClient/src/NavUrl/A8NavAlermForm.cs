/*
 * Connects a navigation form to A8NavAlermAction. It fetches eleven hidden fields and eleven
 * labels by name and hooks the form's own Loaded event to doLoaded. It then turns the labels into
 * click targets that open query or settings views through the action.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.NavUrl
{
	public class A8NavAlermForm:Form
	{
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

		protected override void InitializeAction()
		{
			this.h0 = this.GetControl<HiddenField>("h0");
			this.h1 = this.GetControl<HiddenField>("h1");
			this.h2 = this.GetControl<HiddenField>("h2");
			this.h3 = this.GetControl<HiddenField>("h3");
			this.h4 = this.GetControl<HiddenField>("h4");
			this.h5 = this.GetControl<HiddenField>("h5");
			this.h6 = this.GetControl<HiddenField>("h6");
			this.h7 = this.GetControl<HiddenField>("h7");
			this.h8 = this.GetControl<HiddenField>("h8");
			this.h9 = this.GetControl<HiddenField>("h9");
			this.h10 = this.GetControl<HiddenField>("h10");
			// The labels are locals; after their Click subscriptions, nothing in this class refers
			// to them again.
			Label __label1 = this.GetControl<Label>("__label1");
			Label __label2 = this.GetControl<Label>("__label2");
			Label __label3 = this.GetControl<Label>("__label3");
			Label __label4 = this.GetControl<Label>("__label4");
			Label __label5 = this.GetControl<Label>("__label5");
			Label __label6 = this.GetControl<Label>("__label6");
			Label __label7 = this.GetControl<Label>("__label7");
			Label __label8 = this.GetControl<Label>("__label8");
			Label __label9 = this.GetControl<Label>("__label9");
			Label __label10 = this.GetControl<Label>("__label10");
			Label __label11 = this.GetControl<Label>("__label11");
			// This cast throws InvalidCastException if Action is not an A8NavAlermAction, leaving
			// no handlers attached.
			A8NavAlermAction action = (A8NavAlermAction)this.Action;
            this.Loaded += new System.EventHandler(action.doLoaded);
            // The first nine labels all call showQueryPage. Because one handler serves nine
            // labels, it can only learn which one was clicked from the sender.
            __label1.Click += new System.EventHandler(action.showQueryPage);
            __label2.Click += new System.EventHandler(action.showQueryPage);
            __label3.Click += new System.EventHandler(action.showQueryPage);
            __label4.Click += new System.EventHandler(action.showQueryPage);
            __label5.Click += new System.EventHandler(action.showQueryPage);
            __label6.Click += new System.EventHandler(action.showQueryPage);
            __label7.Click += new System.EventHandler(action.showQueryPage);
            __label8.Click += new System.EventHandler(action.showQueryPage);
            __label9.Click += new System.EventHandler(action.showQueryPage);
            // The tenth and eleventh labels each have their own handler, showIntercourseSetting
            // and showarapAccount, instead of the shared query handler.
            __label10.Click += new System.EventHandler(action.showIntercourseSetting);
            __label11.Click += new System.EventHandler(action.showarapAccount);
		}
	}
}
