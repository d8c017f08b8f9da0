/*
 * Fetches the gridWebShop grid and casts Action to ProductAssociateErrorListAction; no event
 * handlers are attached.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.WebShop
{
	public class ProductAssociateErrorListForm : Form
	{
	    internal XWGrid gridWebShop;

	    protected override void InitializeAction()
		{
                this.gridWebShop = GetControl<XWGrid>("gridWebShop");
                ProductAssociateErrorListAction mAction = (ProductAssociateErrorListAction)Action;
		}
	}
}
