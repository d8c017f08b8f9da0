/*
 * Lets the user pick a record by typing or by opening a search page, then writes that record's
 * "fullname" and "typeid" back to the owning edit. A button click only prepares parameters and
 * names the page to open. An Enter press asks the server directly for a match on the typed text.
 * Choosing a row on the page fills the edit from that page's returned row.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Vch;

namespace CarpaClient.Selector
{

	/// <summary>
	/// 业务往来,如"采购单位,供应商等"查询选择的控件
	/// </summary>
	[Carpa.Net.WebServiceProxyTypeAttribute(typeof(CarpaServer.Common.Proxy.ReportTypeSeletorServiceProxy))]
	public class BelvovelBtypeSelector :  XWSelector
	{
        /// <summary>
        /// One proxy per selector instance; only the Enter-press lookup calls it.
        /// </summary>
        private CarpaServer.Common.Proxy.ReportTypeSeletorServiceProxy Service = new CarpaServer.Common.Proxy.ReportTypeSeletorServiceProxy(); 
        protected PageAction action;

		public AfterDataSelected AfterRunner { get; set; }
		public DataGrid grid { get; set; }
		public BelvovelBtypeSelector()
			: this(null, null)
		{

		}
		public BelvovelBtypeSelector(DataGrid grid, AfterDataSelected AfterRunner)
		{
			this.grid = grid;
			this.AfterRunner = AfterRunner;
		}
			
		protected override void DoButtonClick()
		{
			XWSelectorEdit edit = OwningEdit;
            // The typed text becomes the page filter only when Enter was pressed and the text
            // changed; otherwise the filter is reset to empty.
            if (edit.IsEnterPressed && edit.IsTextChanged) { edit.SelectorPageParams["filter"] = edit.Text; }
            else { edit.SelectorPageParams["filter"] = ""; }
            // The "sell" flag is passed only when Params turns into exactly the string "sell"; any
            // other Params adds no flag.
            if (edit.Params != null && edit.Params.ToString() == "sell") edit.SelectorPageParams["flag"] = "sell";
            edit.SelectorPage = "~/Belvovel/BelvovelSearchOne.gaml";            
		}

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            base.DoEnterPress(e);

            XWSelectorEdit edit = OwningEdit;
            // The first argument is whether Params is set at all, not its value. Empty text skips
            // the server call, so rtflag stays null and the edit is left unchanged.
            Carpa.Collections.IHashObject rtflag = string.IsNullOrEmpty(edit.Text) ? null : Service.BelvoVelBtypeInfo(edit.Params != null, edit.Text);
            if (rtflag != null)
            {
                edit.Form.DataController.SetValue(edit.DisplayField, rtflag["fullname"].ToString());
                edit.Value = rtflag["typeid"].ToString();
                edit.Text = rtflag["fullname"].ToString();
                // Cancel is set only when a match was found; with no match it keeps whatever the
                // base handler left.
                e.Cancel = true;
            }
        }

		protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
		{
			base.DoSelectorSelected(e);

            // Assumes the selector page is BelvovelSearchOne; any other action makes this cast null
            // and the next line throws.
            Carpa.Collections.IHashObject rowdata = (e.Form.Action as CarpaClient.Belvovel.BelvovelSearchOneAction).ReturnRowData;
    		XWSelectorEdit edit = OwningEdit;

            // The display field is written through the selector page form's data controller,
            // whereas the Enter path writes through the edit's own form.
            e.Form.DataController.SetValue(edit.DisplayField, rowdata["fullname"].ToString());
            edit.Value = rowdata["typeid"].ToString();
            edit.Text = rowdata["fullname"].ToString();
            return rowdata;
		}
	}
}
