/*
 * Backs a bill-type picker dialog. Filter text is sent to the grid's pager as a query parameter. A
 * double-click on a non-empty row, or the select button, stores that row in ReturnRowData and
 * confirms the form, so callers read ReturnRowData only after confirmation.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using CarpaClient.Bill;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    public class BillTypeSelectorAction : PageAction<BillTypeSelectorForm, BillTypeSelectorServiceProxy>
    {
        private IHashObject doa;

        public IHashObject ReturnRowData
        {
            get { return doa; }
            set { doa = value; }
        }
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doFilter(object sender, System.EventArgs e)
        {
           // Wraps the filter text in a fresh HashObject, so each refresh sends only the filter
           // key.
           string strExp= ((Form.filter as EditControl).Value).ToString();
            var pEx = new HashObject();
            pEx["filter"] = strExp; 
            Form.grid.Pager.Refresh(pEx);
        }
        public void doRowDblClick(object sender, System.EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // Empty selections return silently, which leaves ReturnRowData as it was and keeps the
            // dialog open.
            if (row == null||row.Count==0)
                return;
            ReturnRowData = row;
            Form.DoOk();
        }
        public void doBtnSelectClick(object sender, System.EventArgs e)
        {
            // Shares the double-click path, so both routes have the same empty-row guard.
            doRowDblClick(sender, e);
        }
        public BillTypeSelectorAction(BillTypeSelectorForm form) : base(form)
        {
        }
        public BillTypeSelectorAction()
        {
        }
        protected override BillTypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<BillTypeSelectorForm>("Common/BillTypeSelector.gaml");
        }
    }
}
