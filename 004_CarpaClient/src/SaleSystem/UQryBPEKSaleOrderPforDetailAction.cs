/*
 * Runs a sales order detail query page. Initialize sets the sBtype selector's select type from the
 * ctypeid page parameter. doStat checks the date range and then refreshes the grid pager with the
 * form's saved values. doShowBill opens the voucher behind the selected row, and doRowRendering
 * hands row styling to ShowRowRenderingTraveler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CarpaClient;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using Carpa.Collections;

using CarpaServer.SaleSystem.Proxy;
using DalreMex;
using CarpaClient;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Selector;
using CarpaClient.vch;
using MessageBox = Galbenia.Windows.Common.MessageBox;



namespace CarpaClient.SaleSystem
{
    public class UQryBPEKSaleOrderPforDetailAction : PageAction<UQryBPEKSaleOrderPforDetailForm, UQryBPEKSaleOrderPforDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Compares the first five characters of ctypeid with "00001" to pick select type "30",
            // otherwise "32"; ctypeid needs at least five characters.
            if (PageParams["ctypeid"].ToString().Substring(0, 5) == "00001")
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
            else
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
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
                return ;
            }
            // Equal dates pass; only a start date later than the end date is rejected.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return ;
            }
            // The form's current values become the query that the pager refresh uses.
            IHashObject retObject = Form.SaveData();
            Form.grid.Pager.Refresh(retObject);
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            IHashObject item = Form.grid.SelectedRowData;

            if (item == null) return;

            string vchtype = item["vchtype"].ToString();
            // vchcode must be stored as a boxed int for this cast to succeed.
            int vchcode = (int)item["vchcode"];

            VchUtils_OperateBill.ShowBill(vchtype, vchcode);

        }

        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        public UQryBPEKSaleOrderPforDetailAction(UQryBPEKSaleOrderPforDetailForm form) : base(form) { }
        public UQryBPEKSaleOrderPforDetailAction() { }
        /// <summary>
        /// The form layout comes from the SaleSystem GAML file.
        /// </summary>
        protected override UQryBPEKSaleOrderPforDetailForm CreateForm()
        {
            return GamlReader.LoadForm<UQryBPEKSaleOrderPforDetailForm>("SaleSystem/UQryBPEKSaleOrderPforDetail.gaml");
        }
    }
}
