/*
 * Runs an outbound-warehouse goods bill page built on GoodsBillAction. Initialize hides the branch
 * field unless SysData.IfSType is on and sets "isini". A page opened with "showsourcebill" set to
 * 1 becomes view-only. doSaveCheck validates the header and then each detail row, showing one
 * alert for the first problem found and blocking the save. _doRefresh does nothing except set
 * "isini" again.
 */
using System;

using System.Windows;
using System.Windows.Controls;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Silverlight;
using CarpaClient.Vch;
using CarpaClient.Utils;

using CarpaServer.Service.Proxy;


namespace CarpaClient.Service
{
    public class NoInKindOutBillAction : GoodsBillAction<NoInKindOutBillForm, NoInKindOutBillServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            if (!SysData.IfSType)
            {
                Form.Subsite.IsVisible = false;
            }
            
            PageParams["isini"] = 1;
            // With "showsourcebill" at 1 the bill can only be viewed. The header inputs, the grid,
            // the save button and the product lookups listed here are all disabled.
            if (PageParams.GetValue<int>("showsourcebill") == 1)
            {
                Form.BillDate.IsEnabled = false;
                Form.BillCode.IsEnabled = false;
                Form.Subsite.IsEnabled = false;
                Form.Explain.IsEnabled = false;
                Form.Comment.IsEnabled = false;
                Form.Grid.IsReadOnly = true;
                Form.SaveBill.IsEnabled = false;
                Form.UserCodeOrFullName.IsEnabled = false;
                Form.QueryFilter.IsEnabled = false;
                Form.QueryPtype.IsEnabled = false;
            }
        }
        protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
        {
            
            // Header checks run first, and the rows are inspected only if they all pass.
            return CheckHead(data) && CheckDetails(data);
        }

        private bool CheckHead(CarpaClient.Vch.Bill data)
        {
            // The date rule is enforced only when Pack.BillDate is not null, and an empty date
            // appears as DateTime.MinValue. Each failing check moves focus to its field before
            // returning false.
            if (UIUtils.CheckAlert(Pack.BillDate != null && data.billdate == DateTime.MinValue, "单据日期不能为空！"))
            {
                Form.BillDate.Focus();
                return false;
            }
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(data.billcode), "单据编号不能为空！"))
            {
                Form.BillCode.Focus();
                return false;
            }
            // The branch field is mandatory only when SysData.IfSType is on, the same condition
            // under which Initialize leaves it visible.
            if (UIUtils.CheckAlert(SysData.IfSType && string.IsNullOrEmpty(data.stypeid), "分支机构不能为空!"))
            {
                Form.Subsite.Focus();
                return false;
            }
            return true;
            
        }

        private bool CheckDetails(CarpaClient.Vch.Bill data)
        {
            // Validation walks the rows in order and stops at the first bad one. Messages show
            // __rowIndex + 1, so the row at index 4 is reported as row 5.
            for (int i = 0; i < data.details.Count; i++)
            {
                BillDetail bd = data.details[i];
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(bd.ktypeid), "第{0}行没有填写出库仓库！", bd.__rowIndex + 1))
                {
                    return false;
                }
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(bd.fullname), "第{0}行没有填写商品信息！", bd.__rowIndex + 1))
                {
                    return false;
                }
                // A missing quantity is caught here, before the zero check, so the next test only
                // ever sees a value.
                if (UIUtils.CheckAlert(!bd.qty.HasValue, "第{0}行没有填写商品数量！", bd.__rowIndex + 1))
                {
                    return false;
                }
                // Rejects a quantity entered as exactly 0. For example, qty 0 raises the alert and
                // qty 2 passes.
                if (UIUtils.CheckAlert(bd.qty == 0 && bd.qty != null, "第{0}行没有商品数量不能为0！", bd.__rowIndex + 1))
                {
                    return false;
                }
            }

            return true;
        }

        public override void _doRefresh()
        {
            PageParams["isini"] = 1;
        }


        public NoInKindOutBillAction(NoInKindOutBillForm form)
            : base(form)
        {
        }
        public NoInKindOutBillAction()
        {
        }

        protected override NoInKindOutBillForm CreateForm()
        {
            return GamlReader.LoadForm<NoInKindOutBillForm>("Service/NoInKindOutBill.gaml");
        }
    }




}
