/*
 * Form class whose load hook binds a BillSerialDisplayAction to this instance, tying the layout to
 * its page action.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Net;
using Galbenia.Windows.Reporting;
using Galbenia.Windows.Resources;
using CarpaServer.Vch.Proxy;
using Carpa.Collections;



namespace CarpaClient.Vch
{
	public partial class BillSerialDisplayForm: SubForm
	{
	
		public BillSerialDisplayForm()
		{
           
		}

		partial void OnLoad()
		{
			// Passing this lets the action use the already-loaded form instead of creating
			// another.
			this.pageAction = new BillSerialDisplayAction(this);
		}
	}
}
