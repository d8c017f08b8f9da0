/*
 * Shows serial-number candidate rows in a grid and lets the user pick one, leaving it in
 * ReturnData. Initialize fills each row passed in the snData page parameter with product, stock, a
 * single checked serial entry for snCode and a quantity of 1, then recomputes it and loads the
 * grid; DoFormLoading builds the columns. Double-click, Enter and DoOK all take the selected row
 * and call the form's DoOk only when that row has entries, while row deletion is always cancelled.
 */
namespace CarpaClient.Tc
{
    using CarpaServer.Tc.Proxy;
    using System;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Gaml;
    using Carpa.Collections;
    using System.Windows;
    using CarpaServer.Common.Proxy;
    using CarpaClient;
    using System.Collections;
    using System.Collections.Generic;
    using CarpaClient.Common;
    using CarpaClient.Vch;
    
    
    public class SnCodeSelectorAction : PageAction<SnCodeSelectorForm, SnCodeSelectorServiceProxy>
    {
        
        /// <summary>
        /// 返回的数据
        /// </summary>
        public Carpa.Collections.IHashObject ReturnData;
        
        public SnCodeSelectorAction(SnCodeSelectorForm form) : base(form)
        {
        }
        
        public SnCodeSelectorAction()
        {
        }
        
        public override void Initialize()
        {
            base.Initialize();

            // Each row of snData is changed in place and the same list is refreshed into the grid,
            // so the caller's list ends up holding the filled rows.
            System.Collections.IList SnCodeList = this.PageParams.GetValue<System.Collections.IList>("snData", null);
            foreach (IHashObject ficon in SnCodeList) {
                ClientBillUtils.SetPtypeValue(ficon, ficon.GetValue<string>("ptypeid", string.Empty), ficon.GetValue<int>("uccode", 0), true);
                ClientBillUtils.SetKtypeValue(ficon, ficon.GetValue<string>("ktypeid", string.Empty));
                ficon.Add("sncodesp", this.PageParams.GetValue<string>("snCode"));
                Carpa.Collections.IHashObject sndetails = new Carpa.Collections.HashObject();
                // Every row gets quantity 1 and one sndetails entry holding the snCode serial,
                // marked checked with an empty note.
                ficon["qty"] = 1;
                sndetails.Add("snno", this.PageParams.GetValue<string>("snCode"));
                sndetails.Add("checked", true);
                sndetails.Add("sndemo", "");
                System.Collections.IList list = new System.Collections.Generic.List<Carpa.Collections.IHashObject>();
                list.Add(sndetails);
                ficon["sndetails"] = list;
                ficon["discount"] = 1;
                ficon["vchtype"] = this.PageParams.GetValue<string>("vchtype");
                // Runs last so the recomputation driven by qty sees ptype, ktype, discount and
                // vchtype already set.
                ClientBillUtils.RowComput(ficon, "qty");
            }
			
			this.Form.Grid.RowDoubleClick += new EventHandler( Grid_RowDoubleClick );
			// DefaultRowCount matches the number of candidates, for example 3 for three snData
			// entries.
			this.Form.Grid.DefaultRowCount = SnCodeList.Count;
			// Enter reuses the double-click handler; its CancelEventArgs is received as plain
			// EventArgs.
			this.Form.Grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(Grid_RowDoubleClick);
            this.Form.Grid.Refresh(SnCodeList);
			this.Form.lblSnNo.Text = "序列号："+this.PageParams.GetValue<string>("snCode");
            this.Form.Grid.SelectedRowDeleting += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.MainGrid_SelectedRowDeleting);
            // Without view right 403, the price field is passed to SetBillFieldLimit.
            if (CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.View) == false)
            {
                ClientBillUtils.SetBillFieldLimit(this.Form.Grid, new string[]
                        {
                            "price"
                        });
            }
        }

        private void MainGrid_SelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling every delete keeps the candidate list intact.
            e.Cancel = true;
        }
		
		private void Grid_RowDoubleClick( object sender, EventArgs e )
		{
            // ReturnData is overwritten before the check, so after an empty selection it holds
            // that null or empty row and DoOk is not called.
            ReturnData = this.Form.Grid.SelectedRowData;
            if (this.ReturnData == null || this.ReturnData.Count <= 0)
            {
                return;
            }
            this.Form.DoOk();
		}
		
		/// <summary>
		/// Same selection rule as the row handlers, for the OK command.
		/// </summary>
		internal void DoOK( object sender, EventArgs e )
		{
			ReturnData = this.Form.Grid.SelectedRowData;
            if (this.ReturnData == null || this.ReturnData.Count <= 0)
            {
                return;
            }
			this.Form.DoOk();
		}

        /// <summary>
        /// 窗口装载事件响应
        /// </summary>
        internal void DoFormLoading(object sender, EventArgs e)
        {
            this.InitColumns();
        }

        /// <summary>
        /// Clears existing columns first so repeated loading doesn't duplicate them, then turns off
        /// the grid's expression, locate, export, copy, distributing and number-format options.
        /// </summary>
        private void InitColumns()
        {
            // 清除网格中的全部列
            Form.Grid.Columns.Clear();

            Form.Grid.AllowExpression = false;
            Form.Grid.AllowLocate = false;
            Form.Grid.AllowExport = false;
            Form.Grid.AllowCopyCellText = false;
            Form.Grid.AllowDistributing = false;
            Form.Grid.AllowDisplayNumberFormat = false;
            Form.Grid.AllowDisplayNumberFormat = false;
            Form.Grid.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            Form.Grid.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
            // isCost is true when vchtype (0 if missing) is not a physical-stock voucher type, and
            // is passed to the price column.
            bool isCost = VchTypeHelper.PhysicalStocksVchtypes((VchType)this.PageParams.GetValue<int>("vchtype", 0)) == false;
            Form.Grid.Columns.Add(HHColumn.PriceColumn("成本单价", "price", isCost, true));
            Form.Grid.Columns.Add(HHColumn.DateColumn("生产日期", "outfactorydate", true, true));
            Form.Grid.Columns.Add(HHColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate", true, true));
            Form.Grid.Columns.Add(HHColumn.TextColumn("批号", "jobnumber", true, true));

            // The remaining columns are built from field names alone by TextColumnVis with false
            // and true, unlike the titled columns above.
            Form.Grid.Columns.Add(HHColumn.TextColumnVis("goodsorderid", false, true));
            Form.Grid.Columns.Add(HHColumn.TextColumnVis("goodsorder", false, true));
            Form.Grid.Columns.Add(HHColumn.TextColumnVis("ubarcode", false, true));
            Form.Grid.Columns.Add(HHColumn.TextColumnVis("snno", false, true));
            Form.Grid.Columns.Add(HHColumn.TextColumnVis("sndemo", false, true));
            Form.Grid.Columns.Add(HHColumn.TextColumnVis("ucode", false, true));
            Form.Grid.Columns.Add(HHColumn.TextColumnVis("unitrate1", false, true));
            Form.Grid.Columns.Add(HHColumn.TextColumnVis("preprice2", false, true));
            Form.Grid.Columns.Add(HHColumn.TextColumnVis("preprice3", false, true));
            Form.Grid.Columns.Add(HHColumn.TextColumnVis("preprice4", false, true));
            Form.Grid.Columns.Add(HHColumn.TextColumnVis("recprice", false, true));
            Form.Grid.Columns.Add(HHColumn.TextColumnVis("pgmancode", false, true));
            Form.Grid.Columns.Add(HHColumn.TextColumnVis("snmancode", false, true));

            Form.Grid.Columns.Add(HHColumn.TextColumnVis("ptypetype", false, true));
        }

        protected override CarpaClient.Tc.SnCodeSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SnCodeSelectorForm>("Tc/SnCodeSelector.gaml");
        }
    }
}
