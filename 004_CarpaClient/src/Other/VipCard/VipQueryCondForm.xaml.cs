/*
 * Resolves the controls of a form into fields and routes their events to a VipQueryCondAction.
 * Cardno and HolderName are ButtonEdit controls wired the same way, each with a button-click, a
 * key-down and a lost-focus handler. The read-card, OK and cancel buttons each get one click
 * handler.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClientScheme;
using CarpaClient;
using GraspControls;

namespace CarpaClient.Other.VipCard
{
	public class VipQueryCondForm : Form
	{
		#region Control Reference Declaration
		internal HiddenField CardId;
		internal VPanel TitlePanel;
		internal VPanel CondPanel;
		internal ButtonEdit Cardno;
		internal ButtonEdit HolderName;
		internal GraspXWSelectorEdit Etype;
		internal VPanel DataPanel;
		internal GraspDateEdit BeginDate;
		internal GraspDateEdit EndDate;
		internal Galbenia.Windows.Controls.CheckBox SaveData;
		internal GraspButton BtnReadCard;
		internal GraspOkButton BtnOk;
		#endregion
		
		protected override void InitializeAction()
		{
			VipQueryCondAction action = (VipQueryCondAction) Action;
			CardId = GetControl<HiddenField>( "CardId" );
			TitlePanel = GetControl<VPanel>( "TitlePanel" );
			CondPanel = GetControl<VPanel>( "CondPanel" );
			Cardno = GetControl<ButtonEdit>( "Cardno" );
			HolderName = GetControl<ButtonEdit>( "HolderName" );
			Etype = GetControl<GraspXWSelectorEdit>( "Etype" );
			DataPanel = GetControl<VPanel>( "DataPanel" );
			BeginDate = GetControl<GraspDateEdit>( "BeginDate" );
			EndDate = GetControl<GraspDateEdit>( "EndDate" );
			SaveData = GetControl<Galbenia.Windows.Controls.CheckBox>( "SaveData" );
			BtnReadCard = GetControl<GraspButton>( "BtnReadCard" );
			BtnOk = GetControl<GraspOkButton>( "BtnOk" );
			// The cancel button is kept only in a local, used just to attach DoCancle, whereas
			// BtnOk is kept as a field.
			GraspCancelButton graspCancelButton1 = GetControl<GraspCancelButton>( "__graspCancelButton1" );
			
			// Each of Cardno's three events has its own handler, so a button click, a key press
			// and leaving the field are handled separately. HolderName below follows the same
			// three-way split.
			Cardno.ButtonClick += action.DoButtonClickCardno;
			Cardno.KeyDown += action.DoKeyDownCardno;
			Cardno.LostFocus += action.OnLostFocusCardno;
			HolderName.ButtonClick += action.DoButtonClickHolderName;
			HolderName.KeyDown += action.DoKeyDownHolderName;
			HolderName.LostFocus += action.OnLostFocusHolderName;
			BtnReadCard.Click += action.DoReadCard;
			BtnOk.Click += action.DoOK;
			graspCancelButton1.Click += action.DoCancle;
		}
	}
}
