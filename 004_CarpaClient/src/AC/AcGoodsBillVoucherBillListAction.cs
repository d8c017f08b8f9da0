/*
 * Opens the bill behind a selected row of a voucher's bill list. When the page's vouchertype is 5
 * or 6, the row's billtype picks the page action: 2 opens FixedDepartmentChangeAction and 1 opens
 * ProvisionForImpairmentAction. That action then runs modally and read-only. For any other
 * vouchertype, the grid is handed to ShowBillTraveler in AuditBill mode. The form comes from the
 * AC/AcGoodsBillVoucherBillList.gaml layout.
 */
using System;
using System.Linq;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaServer.AC.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.Vch;
using CarpaClient.Account;

namespace CarpaClient.AC
{
    public class AcGoodsBillVoucherBillListAction : PageAction<AcGoodsBillVoucherBillListForm, AcGoodsBillVoucherBillListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }



        /// <summary>
        /// This handler checks the selected row before delegating, so a missing or empty selection
        /// returns without doing anything.
        /// </summary>
        public void doDShowBill(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null || data.Count <= 0)
                return;
            doShowBill(sender, e);
        }

        public void doShowBill(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            // A null row, or a row with no fields, means nothing is selected, so the method
            // returns quietly.
            if (data == null || data.Count <= 0)
                return;
            //如果是凭证，则需要转到相应的单据中去。
            if (PageParams.GetValue<int>("vouchertype") == 5 || PageParams.GetValue<int>("vouchertype") == 6)
            {
                // Any billtype other than 1 or 2 leaves action null, and the check below returns
                // without opening anything.
                PageAction action = null;
                if (data.GetValue<int>("billtype") == 2)
                    action = ObjectFactory.Create<PageAction>(typeof(FixedDepartmentChangeAction));
                else if (data.GetValue<int>("billtype") == 1)
                    action = ObjectFactory.Create<PageAction>(typeof(ProvisionForImpairmentAction));
                if (action == null)
                    return;
                // The bill page gets the row's bill id. Its voucherid is this page's own
                // billnumberid, which links the bill back to the voucher listed here.
                action.PageParams["id"] = data["billnumberid"];
                action.PageParams["ishavevoucher"] = "是";
                action.PageParams["voucherid"] = PageParams["billnumberid"];
                action.PageParams["isreadonly"] = 1;
                action.PageParams["visible"] = false;
                // The call is modal, so this list waits until the bill page closes.
                action.ExecuteModal();

            }
            else
                new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid);

        }

        #region 构造方法
        public AcGoodsBillVoucherBillListAction(AcGoodsBillVoucherBillListForm form)
            : base(form)
        {

        }
        public AcGoodsBillVoucherBillListAction()
        {

        }
        #endregion


        // 创建Form
        protected override AcGoodsBillVoucherBillListForm CreateForm()
        {
            return GamlReader.LoadForm<AcGoodsBillVoucherBillListForm>("AC/AcGoodsBillVoucherBillList.gaml");
        }


    }
}
