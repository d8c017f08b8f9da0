/*
 * Looks up four hidden fields, the grid and four buttons, then subscribes WxSxLineBaseAction
 * handlers. Double-clicking a grid row and clicking btnMx both call doShowDetail. Hovering over a
 * row calls RowMouseEnter, btnShowZero calls doShowZero and btnSerial calls doSerial.
 */
using CarpaClient.Repair;
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using SelneFen.Serial;
using Galbenia;
using SelneFen.Stock;

namespace SelneFen.Repair
{
    public class WxSxLineBaseForm : Form
    {
        internal HiddenField showZero;
        internal HiddenField startdate;
        internal HiddenField enddate1;
        internal HiddenField ifall;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal Button btnShowZero;
        internal Button btnMx;
        internal Button btnSerial;

        protected override void InitializeAction()
        {
            showZero = GetControl<HiddenField>("showZero");
            startdate = GetControl<HiddenField>("startdate");
            enddate1 = GetControl<HiddenField>("enddate1");
            ifall = GetControl<HiddenField>("ifall");
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            btnShowZero = GetControl<Button>("btnShowZero");
            btnMx = GetControl<Button>("btnMx");
            btnSerial = GetControl<Button>("btnSerial");
            WxSxLineBaseAction action = (WxSxLineBaseAction)Action;
            // doShowDetail is subscribed both to RowDoubleClick here and to btnMx.Click below, so
            // its signature must be compatible with both event delegate types.
            grid.RowDoubleClick += action.doShowDetail;
            grid.RowMouseEnter += action.RowMouseEnter;
            btnShowZero.Click += action.doShowZero;
            btnMx.Click += action.doShowDetail;
            btnSerial.Click += action.doSerial;
        }
    }
}
