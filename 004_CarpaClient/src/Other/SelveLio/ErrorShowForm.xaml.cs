/*
 * Resolves a grid and a note label into fields and hands the form's Loading event to
 * ErrorShowAction.DoFormLoading, the only handler this form attaches.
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
using System.Json;
using System.Net.NetworkInformation;
using Label = Galbenia.Windows.Controls.Label;

namespace CarpaClient.Other.SelveLio
{
	public class ErrorShowForm : Form
	{
		#region Control Reference Declaration
		internal XWGrid Grid;
		internal Label LableNote;
		#endregion
		
		protected override void InitializeAction()
		{
			ErrorShowAction action = (ErrorShowAction) Action;
			// Neither control gets a handler, and both are reached through these fields.
			Grid = GetControl<XWGrid>( "Grid" );
			LableNote = GetControl<Label>( "LableNote" );
			
			this.Loading += action.DoFormLoading;
		}
	}
}
