/*
 * Drives a bill-detail sale-status query page. Initialize narrows the unit and product selectors
 * from page parameters, doStat checks the date range and then refreshes the grid pager with the
 * form's saved values, doShowBill opens the voucher behind the selected row, and doRowRendering
 * hands row styling to a traveler.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.SaleSystem.Proxy;

namespace CarpaClient.SaleSystem
{
    public class UQuerySaleStatusForBillDetailAction : PageAction<UQuerySaleStatusForBillDetailForm, UQuerySaleStatusForBillDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The first five characters of ctypeid choose the unit selector's select type. For
            // example, "0000100002" gives "30" and any other prefix gives "32". ctypeid needs at
            // least five characters, or Substring throws.
            if(PageParams["ctypeid"].ToString().Substring(0,5)=="00001")
                CarpaClient.Selector.SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
            else
                CarpaClient.Selector.SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");

            // The product selector is switched to "rmPtype" only when no vchildtypeid is passed;
            // otherwise the form's own TypeName stays.
            if (!PageParams.ContainsKey("vchildtypeid"))
            {
                Form.sPtype.TypeName = "rmPtype";
            }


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
            // Equal start and end dates pass this check, so a single-day query is allowed.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // This runs only after all three checks pass, so the pager never queries with a
            // missing or reversed range.
            IHashObject hash = Form.SaveData();
            Form.grid.Pager.Refresh(hash);
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            // With no selected row, nothing is opened.
            if (data == null)
                return;
            string vchtype = data["vchtype"].ToString();
            // The cast needs vchcode to be stored as a boxed int; another numeric type throws
            // InvalidCastException.
            int vchcode = (int)data["vchcode"];
            CarpaClient.vch.VchUtils_OperateBill.ShowBill(vchtype, vchcode);
        }

        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            ShowRowRenderingTraveler traveler = new ShowRowRenderingTraveler();
            traveler.ShowRowRendering(sender, e);
        }

        /**
		 * <summary>Creates a new instance of the UQuerySaleStatusForBillDetailAction class.</summary>
		 * */
        public UQuerySaleStatusForBillDetailAction(UQuerySaleStatusForBillDetailForm form)
            : base(form)
        {
        }

        /**
         * <summary>Creates a new instance of the UQuerySaleStatusForBillDetailAction class.</summary>
         * */
        public UQuerySaleStatusForBillDetailAction()
            : base()
        {
        }

        /**
         * <summary>Create a new form.</summary>
         * <returns>a new instance of the form of the UQuerySaleStatusForBillDetailAction.</returns>
         * */
        protected override UQuerySaleStatusForBillDetailForm CreateForm()
        {
            // 从 <code>GamlReader</code> 中构造表单.
            UQuerySaleStatusForBillDetailForm form = Galbenia.Windows.Gaml.GamlReader.LoadForm<UQuerySaleStatusForBillDetailForm>("SaleSystem/UQuerySaleStatusForBillDetail.gaml");
            return form;
        }


    }
}
