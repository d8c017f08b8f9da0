/*
 * Binds the tree and grid by name and sends tree node clicks to doShow on the AccontIndexAction in
 * base.Action.
 */
namespace CarpaClient.Test
{
	using CarpaClient;
	using Galbenia.Windows.Controls;
	using System;
	using System.Windows;
	using System.Windows.Ink;
	using System.Windows.Media.Animation;
	using CarpaServer.Proxy;



	public class AccontIndexForm : Form
	{
	internal TreeView tree1;
		internal A8Grid grid;
	protected override void InitializeAction() {
		this.tree1 = this.GetControl<TreeView>("tree1");
		this.grid = this.GetControl<A8Grid>("grid");
// The cast has to succeed before wiring; an action of a different type throws
// InvalidCastException.
AccontIndexAction action = (AccontIndexAction)base.Action;
this.tree1.TreeNodeClick += new System.EventHandler(action.doShow);
		}
	}
}
