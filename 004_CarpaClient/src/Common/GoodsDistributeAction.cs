/*
 * Drives a grid that shows how goods are spread across branches, one level at a time. Branch ids
 * are built from five-character segments, and _ParId holds the parent id the grid is filtered by.
 * OnNextLayer drills into the selected row's bctypeid, OnPrevLayer strips the last segment, and
 * both reload the pager with the existing query params plus parid. doSaleData loads sales figures
 * for the selected row, and DoRefUpDownBtn sets the navigation buttons from _ParId and the
 * selected row's child count.
 */
using System;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Galbenia.Windows.Common;
using System.Windows.Browser;
using CarpaClient.vch;
using Carpa.Collections;


namespace CarpaClient.Common
{
    public class GoodsDistributeAction : PageAction<GoodsDistributeForm, GoodsDistributeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public GoodsDistributeAction(GoodsDistributeForm form)
            : base(form)
        { }
        public GoodsDistributeAction()
        { }

        protected override GoodsDistributeForm CreateForm()
        {
            return GamlReader.LoadForm<GoodsDistributeForm>("Common/GoodsDistribute.gaml");
        }



        #region Events

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
        }

        internal void doSaleData(object sender, EventArgs e)
        {
            // Ignored while the grid is in any state other than Normal.
            if (Form.grid.XWGridState != XWGridState.Normal)
                return;

            Carpa.Collections.IHashObject param = Form.grid.SelectedRowData;
            if (param == null)
                return;
            Carpa.Collections.IHashObject queryParams = Form.grid.Pager.QueryParams;
            String ptypeid = queryParams.GetValue<String>("ptypeid","");

            // The product id from the pager's query params is added to the selected row data
            // before it is sent.
            param["ptypeid"] = ptypeid;

            Service.GetSaleData(param, delegate(Carpa.Collections.IHashObject obj)
            {

                // The reply becomes the form's data source; the button refresh below runs without
                // waiting for it.
                Form.DataSource = obj;
            });
            DoRefUpDownBtn(sender, e);
        }
        internal void DoDoubleClick(object sender, EventArgs e)
        {
            OnNextLayer(sender,e);
        }

        /// <summary>
        /// Parent id of the level now shown; empty means the top level.
        /// </summary>
        public string _ParId = "";
        internal void OnPrevLayer(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject param = new Carpa.Collections.HashObject();
            VchUtils_Data.CopyHashObject(param, this.Form.grid.Pager.QueryParams, true);
            string bctypeid = _ParId;
            // Drops the last five-character segment: "0000100002" becomes "00001" and "00001"
            // becomes empty, while "00000" and ids under five characters are kept.
            if (!string.IsNullOrEmpty(bctypeid) && bctypeid.Length >= 5 && bctypeid != "00000") bctypeid = bctypeid.Substring(0, bctypeid.Length - 5);
            param["parid"] = bctypeid;
            Form.grid.Pager.Refresh(param);
            _ParId = bctypeid;
        }

        internal void OnNextLayer(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject param = new Carpa.Collections.HashObject();
            // Copies the current query params so that the filters survive the level change.
            VchUtils_Data.CopyHashObject(param, this.Form.grid.Pager.QueryParams, true);
            Carpa.Collections.IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null)
                return;
            string bctypeid = rowdata.GetValue<string>("bctypeid");
            param["parid"] = bctypeid;
            Form.grid.Pager.Refresh(param);
            _ParId = bctypeid;
        }

        /// <summary>
        /// Rows whose ksonnum is above 0 have children, shown by ".." after the row number, so row
        /// 3 reads "3..".
        /// </summary>
        internal void doGetRowNo(object sender, DataGridGetRowNoEventArgs e)
        {
            Carpa.Collections.IHashObject row = e.RowData as Carpa.Collections.IHashObject;
            if (row == null)
                return;
            if (!string.IsNullOrEmpty("ksonnum")
                &&  row.GetValue<int>("ksonnum") >0 )
            {
                e.RowNo = e.RowNo +"..";
            }
            
        }

        internal void doCellRender(object sender, DataGridCellRenderingEventArgs e)
        {

        }

        /// <summary>
        /// When the user's branch id starts with 00004, rows of branches outside that prefix show
        /// **** for their quantities and totals before binding.
        /// </summary>
        internal void doBeforeDataBind(object sender, EventArgs e)
        {
            var src = this.Form.grid.DataSource;
            foreach (Carpa.Collections.IHashObject item in src)
            {
                if (AppUtils.branchid.ToString().Substring(0, 5) == "00004" && item["bctypeid"].ToString().Substring(0, 5) != "00004")
                {
                    item["total"] = "****";
                    item["monthsaleqty"] = "****";
                    item["monthsaletaxtotal"] = "****";
                    item["yearsaleqty"] = "****";
                    item["yearsaletaxtotal"] = "****";
                }
            }
        }
        internal void DoRefUpDownBtn(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject cond = new Carpa.Collections.HashObject();

            // Prev is usable only below the top level, and Next only when the selected row has
            // children.
            if (this._ParId.Length > 0)
            {
                Form.btnPrev.IsEnabled = true;
            }
            else
            {
                Form.btnPrev.IsEnabled = false;
            }
            // With no row selected, ksonnum is taken as 0 and the next button is disabled.
            Carpa.Collections.IHashObject selRow = Form.grid.SelectedRowData;
            int ksonnum = selRow == null ? 0 : selRow.GetValue<int>("ksonnum");
            if (ksonnum > 0)
            {
                Form.btnNext.IsEnabled = true;
            }
            else
            {
                Form.btnNext.IsEnabled = false;
            }
        }
        #endregion
    }
}
