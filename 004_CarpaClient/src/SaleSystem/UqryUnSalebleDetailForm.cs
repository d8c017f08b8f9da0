/*
 * Binds a hidden field, two date editors and a DressGrid from CarpaClient.Controls to internal
 * fields, then casts Action to UQryUnSalebleDetailAction without attaching any handler, so this
 * form wires no events of its own.
 */
namespace CarpaClient.SaleSystem
{
    using System;
    using System.IO.IsolatedStorage;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using CarpaClient.Controls;

    public class UQryUnSalebleDetailForm : Form
    {

        internal HiddenField mode;

        internal DateEdit startdate;

        internal DateEdit enddate;

        internal DressGrid grid;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.mode = this.GetControl<HiddenField>("mode");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            // grid is typed DressGrid rather than XWGrid, which is why CarpaClient.Controls is
            // imported.
            this.grid = this.GetControl<DressGrid>("grid");
            UQryUnSalebleDetailAction action = ((UQryUnSalebleDetailAction)(this.Action));
        }
    }
}
