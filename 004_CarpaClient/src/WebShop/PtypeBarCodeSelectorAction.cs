/*
 * Lets the user pick a product barcode from a grid and copy its names and full barcode into the
 * form's fields. Rows whose status is "异常" are drawn in red and are refused when chosen, with a
 * message asking for the system code to be made unique. Enter, double-click and the save command
 * all go through save, which confirms the form with DoOk only after a valid row's fields have been
 * copied. Search reloads the grid's pager with the form's current field values.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.WebShop
{
    public class PtypeBarCodeSelectorAction : PageAction<PtypeBarCodeSelectorForm, CarpaServer.WebShop.Proxy.PtypeBarCodeSelectorServiceProxy>
    {
        public PtypeBarCodeSelectorAction(PtypeBarCodeSelectorForm form)
            : base(form)
        {
        }

        public PtypeBarCodeSelectorAction()
        {
        }

        protected override PtypeBarCodeSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PtypeBarCodeSelectorForm>("WebShop/PtypeBarCodeSelector.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Hooks row rendering so that abnormal rows are coloured as soon as the grid draws
            // them.
            this.Form.grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(grid_RowRendering);
        }

        private void grid_RowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // A row with no status reads as "" and keeps its default colour.
            if ((e.RowData as Carpa.Collections.IHashObject).GetValue<string>("status", "").Equals("异常"))
            {
                e.TextColor = "red";
            }
        }

        internal void doEnder(object sender, CancelEventArgs e)
        {

            save(sender, e);
        }
        internal void save(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject obj = Form.grid.SelectedRowData;
            if (obj == null) return;
            if (obj.GetValue<string>("status", "").Equals("异常"))
            {
                Galbenia.Windows.Common.MessageBox.Show("不能选择状态为异常的商品，请修改系统码，保证系统码是唯一的！");
            }
            else
            {
                // The names of the product and its two sub-parts, plus the full barcode, are
                // copied into the form before DoOk confirms it.
                Form.pname.Value = obj.GetValue<string>("ptypeid_pfullname", "");
                Form.cname.Value = obj.GetValue<string>("pctypeid_pcfullname", "");
                Form.sname.Value = obj.GetValue<string>("pstypeid_psfullname", "");
                Form.sbarcode.Value = obj.GetValue<string>("fullbarcode", "");
                Form.DoOk();
            }
        }

        internal void btnSearch_Click(object sender, EventArgs e)
        {
            // Uses the form's current field values as the pager's query parameters.
            Carpa.Collections.IHashObject obj = Form.SaveData();
            Form.GetControl<DataGrid>("grid").Pager.Refresh(obj);
        }

        internal void doDbClick(object sender, EventArgs e)
        {
            save(sender, e);
        }
    }
}
