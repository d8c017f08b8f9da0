/*
 * Binds the title, hidden ids, checkbox, label and grid by name, plus two grid columns and a
 * button kept as locals. It then routes column selection, column edits and the button click to the
 * BalanceCofigAction in base.Action.
 */
namespace CarpaClient.Vch
{
	using CarpaClient;
	using Galbenia.Windows.Controls;
	using System;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using CarpaServer.Proxy;



	public class BalanceCofigForm : Form
	{
	internal TextEdit title;
		internal HiddenField ids;
		internal CheckBox IS100;
		internal Label is100;
		internal XWGrid grid;
	protected override void InitializeAction() {
		this.title = this.GetControl<TextEdit>("title");
		this.ids = this.GetControl<HiddenField>("ids");
		this.IS100 = this.GetControl<CheckBox>("IS100");
		this.is100 = this.GetControl<Label>("is100");
		this.grid = this.GetControl<XWGrid>("grid");
		// A column's lookup name embeds the owning grid's name, here grid, between 卍 separators
		// and ahead of the column's own name.
		var _selectorColumn1 = this.GetControl<SelectorColumn>("__卍grid卍selectorColumn1");
		var _numberColumn1 = this.GetControl<NumberColumn>("__卍grid卍numberColumn1");
		var button1 = this.GetControl<Button>("__button1");
BalanceCofigAction action = (BalanceCofigAction)base.Action;
// The selector column raises two events, with SelectorSelected going to onCodeSelected and Change
// to doChange. The number column's Change goes to its own handler.
_selectorColumn1.SelectorSelected += new System.EventHandler<SelectorSelectedEventArgs>(action.onCodeSelected);
_selectorColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doChange);
_numberColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doChangeNumber);
button1.Click += new System.EventHandler(action.doSave);
		}
	}
}
