/*
 * Drives a price-table picker page. Initialize prefills the user-code filter from page parameters,
 * and Query reloads the grid with the filter values. doOK or a row selection stores the chosen row
 * in ReturnData before calling the form's DoOk.
 */
using System;
using Carpa.Collections;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Vch
{
    public class PriceTableSelectorAction : PageAction<PriceTableSelectorForm, PriceTableSelectorServiceProxy>
    {
        /// <summary>
        /// Holds the selected grid row, set just before DoOk, so the code that opened the picker
        /// can read the chosen price table.
        /// </summary>
        public IHashObject ReturnData;

        public override void Initialize()
        {
            base.Initialize();
            this.Form.shusercode.Value = base.PageParams.GetValue<string>("shusercode");
        }

        public void doOK(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null)
            {
                // CheckError is called with true when no row is selected. ReturnData is assigned
                // afterwards only if that call returns.
                UIUtils.CheckError(true, "没有选中数据！");
            }

            ReturnData = Form.grid.SelectedRowData;
            Form.DoOk();
        }

        public void Query(object sender, EventArgs e)
        {                       

            IHashObject param = new HashObject();
            // stypeid comes from the page parameters, and the other filters come from the form's
            // input fields.
            param["stypeid"] = PageParams["stypeid"];
            param["shusercode"] = Form.shusercode.Value;
            param["shfullname"] = Form.shfullname.Value;
            param["cid"] = this.Form.Currency.Value;
            param["shexplain"] = Form.shexplain.Value;
            param["shcomment"] = Form.shcomment.Value;
                        
            Form.grid.Pager.Refresh(param);
            Form.grid.ClearLayer();
        }

        public void RowSelected(object sender, EventArgs e)
        {
            // Selecting a row confirms at once, like doOK but without the empty-selection check.
            ReturnData = Form.grid.SelectedRowData;
            Form.DoOk();
        }

        public PriceTableSelectorAction(PriceTableSelectorForm form) : base(form)
        { 
        
        }

        public PriceTableSelectorAction()
        {
 
        }

        protected override PriceTableSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<PriceTableSelectorForm>("Vch/PriceTableSelector.gaml");
        }
    }

}
