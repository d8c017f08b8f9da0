/*
 * Connects the formula editing form to a ThreeFinancialFormulaEditAction. InitializeAction first
 * resolves every named control into a field or a local, then casts Action and subscribes handlers,
 * so every control is fetched before an event is attached to it. The sum-column checkbox, the
 * SType selector, both grids, the tree and the formula buttons each feed a handler on the action.
 * Queries can start from two places, Enter in the filter box and the __button1 click, and both run
 * doQuery.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.XiWa;

namespace CarpaClient.AC
{
    public class ThreeFinancialFormulaEditForm : Form
    {
        /// <summary>
        /// The hidden fields, the two panels and hpAccountClassifiable are only looked up here; no
        /// event handler is attached to them in this method.
        /// </summary>
        internal HiddenField hdDefaultTextFormula;
        internal HiddenField hdDefaultValueFormula;
        internal HiddenField hdPageIsPar;
        internal HiddenField hdDefaultIsPar;
        internal CheckBox ckIsSumColumn;
        internal XWSelectorEdit SType;
        internal VPanel VPSumColumn;
        internal XWGrid itemgrid;
        internal VPanel VPColumn;
        internal TextEdit filter;
        internal TreeView tree;
        internal XWGrid grid;
        internal CheckBox btnIsEditAll;
        internal MemoEdit txtFormula;
        internal HiddenField hdValueFormula;
        internal Button btnAdd;
        internal Button btnSubtract;
        internal Button btnClear;
        internal Button btnDefault;
        internal Button btnDeleted;
        internal Button btnSave;
        internal HPanel hpAccountClassifiable;

        protected override void InitializeAction()
        {
            hdDefaultTextFormula = this.GetControl<HiddenField>("hdDefaultTextFormula");
            hdDefaultValueFormula = this.GetControl<HiddenField>("hdDefaultValueFormula");
            hdPageIsPar = this.GetControl<HiddenField>("hdPageIsPar");
            hdDefaultIsPar = this.GetControl<HiddenField>("hdDefaultIsPar");
            ckIsSumColumn = this.GetControl<CheckBox>("ckIsSumColumn");
            SType = this.GetControl<XWSelectorEdit>("SType");
            VPSumColumn = this.GetControl<VPanel>("VPSumColumn");
            itemgrid = this.GetControl<XWGrid>("itemgrid");
            VPColumn = this.GetControl<VPanel>("VPColumn");
            filter = this.GetControl<TextEdit>("filter");
            // The query button is named "__button1" in the form and is held only in this local, so
            // code outside InitializeAction cannot reach it; its Click is joined to doQuery below.
            Button queryButton = this.GetControl<Button>("__button1");
            tree = this.GetControl<TreeView>("tree");
            grid = this.GetControl<XWGrid>("grid");
            btnIsEditAll = this.GetControl<CheckBox>("btnIsEditAll");
            txtFormula = this.GetControl<MemoEdit>("txtFormula");
            hdValueFormula = this.GetControl<HiddenField>("hdValueFormula");
            btnAdd = this.GetControl<Button>("btnAdd");
            btnSubtract = this.GetControl<Button>("btnSubtract");
            btnClear = this.GetControl<Button>("btnClear");
            btnDefault = this.GetControl<Button>("btnDefault");
            btnDeleted = this.GetControl<Button>("btnDeleted");
            btnSave = this.GetControl<Button>("btnSave");
            hpAccountClassifiable = this.GetControl<HPanel>("hpAccountClassifiable");
            // The image goes into a local because its only use here is attaching doQuestionClick
            // to its Click event.
            Image questionImage = this.GetControl<Image>("__image1");
            // The cast throws InvalidCastException if Action is any other type, and it runs before
            // any subscription, so a mismatch leaves the form with no handlers attached.
            ThreeFinancialFormulaEditAction action = (ThreeFinancialFormulaEditAction)Action;

            this.ckIsSumColumn.Change += action.doSumColumn;
            this.SType.Change += action.doStypeChange;
            this.itemgrid.RowDoubleClick += action.doEditSumFormula;
            // Pressing Enter in filter and clicking the query button both run doQuery, so any
            // change to that handler affects both paths.
            this.filter.EnterPress += action.doQuery;
            queryButton.Click += action.doQuery;
            this.tree.SelectionChanged += action.doTreeViewChange;
            this.grid.RowDoubleClick += action.doEditFormula;
            // btnAdd and btnSubtract share doFormulaSign, so the one handler runs for either
            // button.
            this.btnAdd.Click += action.doFormulaSign;
            this.btnSubtract.Click += action.doFormulaSign;
            this.btnClear.Click += action.doClearFormula;
            this.btnDefault.Click += action.doDefaultFormula;
            this.btnDeleted.Click += action.doDeletedFormula;
            this.btnSave.Click += action.doSaveFormula;
            questionImage.Click += action.doQuestionClick;

        }
    }

}
