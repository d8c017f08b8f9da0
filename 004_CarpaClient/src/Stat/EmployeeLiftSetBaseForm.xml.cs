/*
 * Fetches a grid, a print button and a spacer. It then wires three generic buttons and the grid's
 * double-click to the action's add, edit and delete handlers. Editing has two entry points,
 * because doEdit is attached to both the grid and the second button.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaServer.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Stat
{
    public class EmployeeLiftSetBaseForm : Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;

        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            Button addButton = GetControl<Button>("__button1");
            Button editButton = GetControl<Button>("__button2");
            Button delButton = GetControl<Button>("__button3");
            EmployeeLiftSetBaseAction action = (EmployeeLiftSetBaseAction)Action;
            // doEdit also handles editButton's Click below, so its sender may be either the grid
            // or a button.
            grid.NonNextLayerDoubleClick += action.doEdit;
            addButton.Click += action.doAdd;
            editButton.Click += action.doEdit;
            delButton.Click += action.doDel;
        }
    }
}
