/*
 * Both event handlers run one routine that takes the grid's selected row, makes it the form's data
 * source and the SelectedData value, then calls the form's DoOk; CreateForm builds the form from a
 * GAML layout.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
	public class BalanceSelectAction : PageAction<BalanceSelectForm, BalanceSelectServiceProxy>
    {

        #region Properties
        /// <summary>
        /// Backing field for SelectedData; it stays null until ExecuteEvent stores a row.
        /// </summary>
        private IHashObject hpr;
        public IHashObject SelectedData
        {
            get { return hpr; }
            set { hpr = value; }
        }

        #endregion //--End of Properites

        #region Initialize
        public override void Initialize()
        {
            base.Initialize();

        }
        #endregion //--End of Initialize

        #region Event Handler

		public void doConfirm(object sender, EventArgs e)
		{
			ExecuteEvent();
		}
        public void selectCode(object sender, EventArgs e)
        {
            ExecuteEvent();
        }

		/// <summary>
		/// The local hpr shadows the field of the same name, so the field is set only through the
		/// SelectedData setter, and that happens before DoOk runs.
		/// </summary>
		private void ExecuteEvent()
		{
			IHashObject hpr = Form.grid.SelectedRowData;
			Form.DataSource = hpr;
			SelectedData = hpr;
            Form.DoOk();
		}
		#endregion //--End of Event Handler

        #region CTors
		public BalanceSelectAction(BalanceSelectForm form)
            : base(form)
        {

        }
        public BalanceSelectAction()
        { }
        #endregion //--End of CTors

        /// <summary>
        /// Builds the form from a GAML layout file given by relative path.
        /// </summary>
        protected override BalanceSelectForm CreateForm()
        {
            return GamlReader.LoadForm<BalanceSelectForm>("Vch/BalanceSelect.gaml");
        }
    }
}
