/*
 * Binds a card query form to a VipCardQueryAction. The Cardno and HolderName edits each send
 * button clicks, key presses and loss of focus to their own set of three handlers, and VipCardType
 * reports changes. The read-card, OK and cancel buttons call DoReadCard, DoOK and DoCancle.
 * CardId, the panels, Phone, the two dates and SaveData are stored in fields without handlers,
 * open to the action through those fields.
 */
using SelneFen.Other.VipCard;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other.VipCard
{
	public class VipCardQueryForm : Form
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		override protected void InitializeAction()
		{
			this.CardId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("CardId");
			this.TitlePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("TitlePanel");
			this.CondPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("CondPanel");
			this.Cardno = this.GetControl<Galbenia.Windows.Controls.ButtonEdit>("Cardno");
			this.HolderName = this.GetControl<Galbenia.Windows.Controls.ButtonEdit>("HolderName");
			this.Phone = this.GetControl<GraspControls.GraspTextEdit>("Phone");
			this.VipCardType = this.GetControl<GraspControls.GraspDropDownEdit>("VipCardType");
			this.DataPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("DataPanel");
			this.BeginDate = this.GetControl<GraspControls.GraspDateEdit>("BeginDate");
			this.EndDate = this.GetControl<GraspControls.GraspDateEdit>("EndDate");
			this.SaveData = this.GetControl<Galbenia.Windows.Controls.CheckBox>("SaveData");
			this.BtnReadCard = this.GetControl<GraspControls.GraspButton>("BtnReadCard");
			this.BtnOk = this.GetControl<GraspControls.GraspOkButton>("BtnOk");
			// The cancel button is kept only as a local and is tied to DoCancle below.
			GraspControls.GraspCancelButton __graspCancelButton1 = this.GetControl<GraspControls.GraspCancelButton>("__graspCancelButton1");
			// If Action is not a VipCardQueryAction, the cast throws and none of these handlers
			// are attached.
			VipCardQueryAction action = (VipCardQueryAction)this.Action;
			// Each ButtonEdit gets three separate handlers, so one edit followed by leaving the
			// field can reach the key-down handler and then the lost-focus handler.
			this.Cardno.ButtonClick += new System.EventHandler(action.DoButtonClickCardno);
			this.Cardno.KeyDown += new System.EventHandler<System.Windows.Input.KeyEventArgs>(action.DoKeyDownCardno);
			this.Cardno.LostFocus += new System.EventHandler(action.OnLostFocusCardno);
			this.HolderName.ButtonClick += new System.EventHandler(action.DoButtonClickHolderName);
			this.HolderName.KeyDown += new System.EventHandler<System.Windows.Input.KeyEventArgs>(action.DoKeyDownHolderName);
			this.HolderName.LostFocus += new System.EventHandler(action.OnLostFocusHolderName);
			this.VipCardType.Change += new System.EventHandler(action.OnChangeVipCardType);
			this.BtnReadCard.Click += new System.EventHandler(action.DoReadCard);
			this.BtnOk.Click += new System.EventHandler(action.DoOK);
			__graspCancelButton1.Click += new System.EventHandler(action.DoCancle);
		}

		/// <summary>
		/// These internal fields are assigned only in InitializeAction and are null before it runs.
		/// </summary>
		internal Galbenia.Windows.Controls.HiddenField CardId;
		internal Galbenia.Windows.Controls.VPanel TitlePanel;
		internal Galbenia.Windows.Controls.VPanel CondPanel;
		internal Galbenia.Windows.Controls.ButtonEdit Cardno;
		internal Galbenia.Windows.Controls.ButtonEdit HolderName;
		internal GraspControls.GraspTextEdit Phone;
		internal GraspControls.GraspDropDownEdit VipCardType;
		internal Galbenia.Windows.Controls.VPanel DataPanel;
		internal GraspControls.GraspDateEdit BeginDate;
		internal GraspControls.GraspDateEdit EndDate;
		internal Galbenia.Windows.Controls.CheckBox SaveData;
		internal GraspControls.GraspButton BtnReadCard;
		internal GraspControls.GraspOkButton BtnOk;
	}
}
