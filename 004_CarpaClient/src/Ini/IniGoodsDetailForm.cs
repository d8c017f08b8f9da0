/*
 * Stores the path label and a DressGrid in fields and casts base.Action to IniGoodsDetailAction.
 * It attaches no event handlers, so nothing on this form is routed to the action from here.
 */
namespace CarpaClient.Ini {
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.Controls;
    using System;

    public class IniGoodsDetailForm : Form {
        internal Label path;
        internal DressGrid grid;

        protected override void InitializeAction() {
            this.path = base.GetControl<Label>("path");
            this.grid = base.GetControl<DressGrid>("grid");
            IniGoodsDetailAction action = (IniGoodsDetailAction) base.Action;
        }
    }
}
