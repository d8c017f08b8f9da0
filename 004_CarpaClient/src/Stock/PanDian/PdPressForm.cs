/*
 * Binds the view's text editors, three radio buttons, the maxrow number editor, the Ptype selector
 * and two buttons, then wires PdPressAction. All three radio buttons share flpdChange on Change,
 * and btnCreateBCBY runs OnCreateBCBY.
 */
namespace CarpaClient.Stock.PanDian
{
    using System;
    using System.IO.IsolatedStorage;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class PdPressForm : Form
    {

        internal TextEdit pddate;

        internal TextEdit ktype;

        internal RadioButton bfpd;

        internal RadioButton qbpd;

        internal RadioButton flpd;

        internal NumberEdit maxrow;

        internal XWSelectorEdit Ptype;

        internal Button btnCreateBCBY;

        internal CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.pddate = this.GetControl<TextEdit>("pddate");
            this.ktype = this.GetControl<TextEdit>("ktype");
            this.bfpd = this.GetControl<RadioButton>("bfpd");
            this.qbpd = this.GetControl<RadioButton>("qbpd");
            this.flpd = this.GetControl<RadioButton>("flpd");
            this.maxrow = this.GetControl<NumberEdit>("maxrow");
            this.Ptype = this.GetControl<XWSelectorEdit>("Ptype");
            this.btnCreateBCBY = this.GetControl<Button>("btnCreateBCBY");
            // btnClose is stored, but no Click handler is attached here.
            this.btnClose = this.GetControl<CloseButton>("btnClose");
            PdPressAction action = ((PdPressAction)(this.Action));
            // bfpd, qbpd and flpd all feed one flpdChange handler, so it sees a Change from any of
            // them and can tell them apart only by its sender argument or by reading the buttons'
            // state.
            this.bfpd.Change += new System.EventHandler(action.flpdChange);
            this.qbpd.Change += new System.EventHandler(action.flpdChange);
            this.flpd.Change += new System.EventHandler(action.flpdChange);
            this.btnCreateBCBY.Click += new System.EventHandler(action.OnCreateBCBY);
        }
    }
}
