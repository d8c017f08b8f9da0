/*
 * Binds the form's named controls to fields and routes their events to the VipSaleSerialAction
 * behind the form. The filter box's Enter key and the first button share one handler, so both
 * paths run the same filter step. The second button runs the serial trace handler instead.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;

namespace CarpaClient.QP.Nvip
{
	public class VipSaleSerialForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.HiddenField stypeidhidden;
		internal Galbenia.Windows.Controls.HiddenField sfullnamehidden;
		internal Galbenia.Windows.Controls.TextEdit filter;
		internal Galbenia.Windows.Controls.XWGrid grid;

		protected override void InitializeAction()
		{
			stypeidhidden = GetControl<Galbenia.Windows.Controls.HiddenField>("stypeidhidden");
			sfullnamehidden = GetControl<Galbenia.Windows.Controls.HiddenField>("sfullnamehidden");
			filter = GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
			Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			Galbenia.Windows.Controls.Button button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
			// The cast throws InvalidCastException if the form's Action is any other type, and it
			// does so before any handler has been attached.
			VipSaleSerialAction action = (VipSaleSerialAction)Action;
			filter.EnterPress += action.doFilter;
			button1.Click += action.doFilter;
			button2.Click += action.doSerialTrace;
		}
	}
}
