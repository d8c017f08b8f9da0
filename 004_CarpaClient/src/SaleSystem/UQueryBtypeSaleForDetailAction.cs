/*
 * Shows the bill-level detail rows for one customer. doStat checks the date range and refreshes
 * the grid pager with the form's saved data. doShowBill opens the bill behind the selected row,
 * and doRowRendering passes each row-rendering event to ShowRowRenderingTraveler.
 * UQueryBtypeSaleAction opens this page with btypeid, bfullname, ctypeid, cfullname and the two
 * dates as its PageParams.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.SaleSystem
{
    public class UQueryBtypeSaleForDetailAction : PageAction<UQueryBtypeSaleForDetailForm, UQueryBtypeSaleForDetailServiceProxy>
    {
        #region Initialize override
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        internal void doShowBill(Object sender, EventArgs e)
        {
            IHashObject dr = Form.grid.SelectedRowData as IHashObject;
            if (dr == null) return;

            if (dr == null) return;
            // The row must hold both vchtype and vchcode; vchcode is unboxed with a direct (int)
            // cast, so a value stored as any other numeric type throws InvalidCastException.
            String vchtype = dr["vchtype"].ToString();
            int vchcode = (int)dr["vchcode"];
            vch.VchUtils_OperateBill.ShowBill(vchtype, vchcode);
        }

        internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }

            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }

            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            IHashObject selectparams = Form.SaveData() as IHashObject;
            ((DataGrid)Form.grid).Pager.Refresh(selectparams);
        }

        internal void doRowRendering(Object sender, DataGridRowRenderingEventArgs e)
        {
            // A new traveler is created for each rendering event, and the action keeps none
            // between events.
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        #region constructor
        public UQueryBtypeSaleForDetailAction(UQueryBtypeSaleForDetailForm form) : base(form) { }
        public UQueryBtypeSaleForDetailAction() { }
        #endregion
        #region  method CreateForm
        protected override UQueryBtypeSaleForDetailForm CreateForm()
        {
            return GamlReader.LoadForm<UQueryBtypeSaleForDetailForm>(@"SaleSystem/UQueryBtypeSaleForDetail.gaml");
        }
        #endregion
    }
}
