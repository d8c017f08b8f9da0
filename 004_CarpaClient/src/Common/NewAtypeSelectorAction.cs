/*
 * Drives a type-selection dialog loaded from a gaml form. In single mode, where ifmult reads
 * "False", the select button acts like a double-click: the focused row goes into selectedData and
 * ReturnRowData, then the form closes with OK. In multi mode, the grid's ordered selection
 * replaces selectedData, and the focused row is appended when it is not itself checked. doFilter
 * copies the form's values into PageParams before reloading.
 */
using Galbenia.Windows.Common;
namespace CarpaClient.Common
{
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Common.Proxy;
    using System;
    using System.Collections;

    public class NewAtypeSelectorAction : PageAction<NewAtypeSelectorForm, NewAtypeSelectorServiceProxy>
    {
        private IHashObject returnRowData;
        /// <summary>
        /// Callers read this list after the dialog closes. It starts empty and is swapped for the
        /// grid's own list in multi mode.
        /// </summary>
        public IList selectedData = new HashObjectList();

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doBtnSelectClick(object sender, EventArgs e)
        {
            // The value's string form is compared, so only the exact text "False" selects single
            // mode.
            if (this.Form.ifmult.Value.ToString() == "False")
            {
                this.doRowDbl_Click(sender, e);
            }
            else
            {
                UIUtils.CheckError(this.Form.grid.SelectedItems.Count == 0, "请先选择一个类型!");
                if ((this.Form.grid.SequenceSelectedItems != null) && (this.Form.grid.SequenceSelectedItems.Count != 0))
                {
                    this.selectedData = this.Form.grid.SequenceSelectedItems;
                }
                // The focused row is kept even when it isn't checked. If the grid's list was just
                // assigned, this Add goes into that same list object.
                if (!this.Form.grid.SelectedRowSelected)
                {
                    this.selectedData.Add(this.Form.grid.SelectedRowData);
                }
                this.Form.DoOk();
            }
        }

        public void doFilter(object sender, EventArgs e)
        {
            IHashObject hashObject = this.Form.SaveData();
            // The saved filter values must be in PageParams before Refresh so that the reload uses
            // them.
            hashObject.CopyTo(this.PageParams);
            this.Form.Refresh();
        }

        public void doRowDbl_Click(object sender, EventArgs e)
        {
            UIUtils.CheckError(this.Form.grid.SelectedRowData == null, "请先选择一个类型!");
            this.selectedData.Add(this.Form.grid.SelectedRowData);
            // ReturnRowData is set only on this single-row path, not in multi mode.
            this.ReturnRowData = this.Form.grid.SelectedRowData;
            this.Form.DoOk();
        }

        public IHashObject ReturnRowData
        {
            get
            {
                return this.returnRowData;
            }
            set
            {
                this.returnRowData = value;
            }
        }

        public NewAtypeSelectorAction(NewAtypeSelectorForm form) : base(form)
        {
        }

        public NewAtypeSelectorAction()
        {
        }

        protected override NewAtypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<NewAtypeSelectorForm>("Common/NewAtypeSelector.gaml");
        }

    }
}
