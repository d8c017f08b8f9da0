/*
 * Binds the grid control by name; no event handlers are attached on this form.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Buy {
	public class MixPriceForm : Form {
		internal XWGrid grid;

		protected override void InitializeAction() {
			grid = GetControl<XWGrid>("grid");
			MixPriceAction Action = (MixPriceAction)base.Action;
		}
	}
}
