/*
 * Connects a form with a layered grid to its IniGoodsAction. InitializeAction looks up the
 * selectors, text editors, path label, grid, layer buttons and edit buttons by name and keeps them
 * in internal properties. It then routes the clicks and grid events to the action.
 */
namespace CarpaClient.Ini
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    public class IniGoodsForm : Form
    {
        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
            this.usercode = base.GetControl<TextEdit>("usercode");
            this.fullname = base.GetControl<TextEdit>("fullname");
            Button button = base.GetControl<Button>("__button1");
            this.path = base.GetControl<Galbenia.Windows.Controls.Label>("path");
            this.grid = base.GetControl<XWGrid>("grid");
            // btnPre and btnNext are stored but get no handler in this method.
            this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
            this.btnEdit = base.GetControl<Button>("btnEdit");
            this.btnDis = base.GetControl<Button>("btnDis");
            Button button2 = base.GetControl<Button>("__button2");
            IniGoodsAction owner = (IniGoodsAction) base.Action;
            button.Click += new EventHandler(owner.doConfirm);
            this.grid.SelectionChanged += new EventHandler(owner.doFzGetPath);
            // doEdit handles both this grid double-click and a click on btnEdit, so the two
            // gestures share one method.
            this.grid.NonNextLayerDoubleClick += new EventHandler(owner.doEdit);
            // RowMouseEnter passes DataGridRowMouseEnterEventArgs to doRowMouseEnter; it is the
            // only typed-argument subscription in this form.
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(owner.doRowMouseEnter);
            this.btnEdit.Click += new EventHandler(owner.doEdit);
            this.btnDis.Click += new EventHandler(owner.doDis);
            // The second button is kept only in a local and sends its click to doMx.
            button2.Click += new EventHandler(owner.doMx);
        }

        internal XWSelectorEdit Branch { get; set; }
        internal XWSelectorEdit sKtype { get; set; }
        internal TextEdit usercode { get; set; }
        internal TextEdit fullname { get; set; }
        internal Galbenia.Windows.Controls.Label path { get; set; }
        internal XWGrid grid { get; set; }
        internal XWPrevLayerButton btnPre { get; set; }
        internal XWNextLayerButton btnNext { get; set; }
        internal Button btnEdit { get; set; }
        internal Button btnDis { get; set; }
    }
}
