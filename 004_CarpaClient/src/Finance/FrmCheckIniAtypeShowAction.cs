/*
 * Shows a grid form built from a GAML layout and returns the grid's row count through the page
 * parameters when the user confirms. Initialize hooks cell rendering, so rows whose ftypecode
 * equals one fixed code are drawn in black text. OK and Cancel just pass through to the form's own
 * DoOk and DoCancel.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Finance.Proxy;


namespace CarpaClient.Finance
{
    public class FrmCheckIniAtypeShowAction : PageAction<FrmCheckIniAtypeShowForm, FrmCheckIniAtypeShowServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Form.Grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(DoGridCellRendering);
        }

        internal void DoOK(object sender, EventArgs e)
        {
            // The count is stored before DoOk so that it is already in PageParams when the form
            // closes.
            this.Form.PageParams["RowCount"] = this.Form.Grid.DataSource.Count;
            this.Form.DoOk();
        }

        internal void DoCancel(object sender, EventArgs e)
        {
            this.Form.DoCancel();
        }

        internal void DoFormLoad(object sender, EventArgs e)
        {
        }

        private void DoGridCellRendering(object sender, Galbenia.Windows.Controls.DataGridCellRenderingEventArgs e)
        {
            // A missing ftypecode gives an empty string, which does not match, so that row keeps
            // its default colour.
            string ftypecode = (e.RowData as IHashObject).GetValue<string>("ftypecode", string.Empty);
            if (ftypecode == "aaa")
            {
                e.TextColor = "black";
            }

        }

        #region Constructors

        public FrmCheckIniAtypeShowAction(FrmCheckIniAtypeShowForm form) : base(form) { }

        public FrmCheckIniAtypeShowAction() { }

        #endregion

        #region Private Methods

        /// <summary>
        /// The form is loaded from the layout file each time the action needs to create one.
        /// </summary>
        protected override FrmCheckIniAtypeShowForm CreateForm()
        {
            return GamlReader.LoadForm<FrmCheckIniAtypeShowForm>("Finance/FrmCheckIniAtypeShow.gaml");
        }

        #endregion
    }
}
