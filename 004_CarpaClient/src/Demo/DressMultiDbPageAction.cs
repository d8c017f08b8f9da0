/*
 * A demo page that keeps a checkbox and a radio list in step with the grid's total row and display
 * mode. Initialize copies the grid's current settings into both controls, and the two handlers
 * write later user choices back to the grid.
 */
namespace CarpaClient.Demo {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using Carpa.Net;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Proxy = CarpaServer.Demo.Proxy;

    public class DressMultiDbPageAction : PageAction<DressMultiDbPageForm, Proxy.DressMultiDbPageServiceProxy> {

        public override void Initialize() {
            base.Initialize();
            this.Form.cbShowTotal.IsChecked = this.Form.Grid.ShowTotal;
            this.Form.rblDisplayMode.Value = this.Form.Grid.DisplayMode;
        }

        internal void DoChangeShowTotal(object sender, EventArgs e) {
            this.Form.Grid.ShowTotal = this.Form.cbShowTotal.IsChecked;
        }

        internal void DoChangeDisplayMode(object sender, EventArgs e) {
            // The value is cast through object so it is unboxed straight to DressDisplayMode.
            this.Form.Grid.DisplayMode = (CarpaClient.Controls.DressDisplayMode)(object)this.Form.rblDisplayMode.Value;
        }

        public DressMultiDbPageAction(DressMultiDbPageForm form) : base(form) { }
        public DressMultiDbPageAction() { }
        protected override DressMultiDbPageForm CreateForm() {
            return GamlReader.LoadForm<DressMultiDbPageForm>("Demo/DressMultiDbPage.gaml");
        }
    }
}
