/*
 * Resolves the controls of an edit form into fields and routes three events to a
 * VipDealIntegralEditAction: a click on the photo image, and clicks on the OK and Cancel buttons.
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
using System.Json;
using GraspControls;

namespace CarpaClient.Other.VipCard
{
	public class VipDealIntegralEditForm : Form
	{
		#region Control Reference Declaration
		/// <summary>
		/// CardId and PageStatus are HiddenField controls with no handlers; other internal code can
		/// read or set them through these fields.
		/// </summary>
		internal HiddenField CardId;
		internal HiddenField PageStatus;
		internal TextEdit Cardno;
		internal TextEdit CardTypeName;
		internal TextEdit HolderName;
		internal TextEdit HolderID;
		internal TextEdit HolderTel;
		internal NumberEdit NowIntegralQty;
		internal NumberEdit CanUsed;
		internal Galbenia.Windows.Controls.Image ImagePhoto;
		internal NumberEdit DealIntegral;
		internal DropDownEdit DealWhat;
		#endregion
		
		protected override void InitializeAction()
		{
			VipDealIntegralEditAction action = (VipDealIntegralEditAction) Action;
			CardId = GetControl<HiddenField>( "CardId" );
			PageStatus = GetControl<HiddenField>( "PageStatus" );
			Cardno = GetControl<TextEdit>( "Cardno" );
			CardTypeName = GetControl<TextEdit>( "CardTypeName" );
			HolderName = GetControl<TextEdit>( "HolderName" );
			HolderID = GetControl<TextEdit>( "HolderID" );
			HolderTel = GetControl<TextEdit>( "HolderTel" );
			NowIntegralQty = GetControl<NumberEdit>( "NowIntegralQty" );
			CanUsed = GetControl<NumberEdit>( "CanUsed" );
			ImagePhoto = GetControl<Galbenia.Windows.Controls.Image>( "ImagePhoto" );
			// DealIntegral and DealWhat get no change handlers here, so editing them alone runs
			// nothing that this method wires.
			DealIntegral = GetControl<NumberEdit>( "DealIntegral" );
			DealWhat = GetControl<DropDownEdit>( "DealWhat" );
			// The OK and Cancel buttons are held in locals only, because they are needed just to
			// attach DoOK and DoCancle and are not kept as fields.
			GraspOkButton graspOkButton1 = GetControl<GraspOkButton>( "__graspOkButton1" );
			GraspCancelButton graspCancelButton1 = GetControl<GraspCancelButton>( "__graspCancelButton1" );
			
			ImagePhoto.Click += action.OnImageClick;
			graspOkButton1.Click += action.DoOK;
			graspCancelButton1.Click += action.DoCancle;
		}
	}
}
