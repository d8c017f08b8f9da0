/*
 * Fetches two image buttons by name and hooks them to the action's DoOK and doExit handlers; they
 * stay locals, so this class keeps no control fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;

namespace CarpaClient.Other
{
    public class AboutFinancingServicesForm : Form
    {

        protected override void InitializeAction()
        {
            ImageButton __imageButton1 = GetControl<ImageButton>("__imageButton1");
            ImageButton __imageButton2 = GetControl<ImageButton>("__imageButton2");
            AboutFinancingServicesAction action = (AboutFinancingServicesAction)Action;
            __imageButton1.Click += new EventHandler(action.DoOK);
            __imageButton2.Click += new EventHandler(action.doExit);
        }
    }
}
