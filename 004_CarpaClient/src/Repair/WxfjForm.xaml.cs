/*
 * Form whose InitializeAction only casts Action to WxfjAction, attaching no controls or event
 * handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CarpaClient.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Repair
{
    public class WxfjForm : Form
    {		
		protected override void InitializeAction()
		{		
			WxfjAction action = (WxfjAction)this.Action;						
		}				
	}
}
