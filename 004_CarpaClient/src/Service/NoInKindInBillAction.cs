/*
 * Runs an inbound-warehouse goods bill page built on GoodsBillAction. Initialize hides the branch
 * field when SysData.IfSType is off and sets "isini". When the page is opened with
 * "showsourcebill" set to 1, it also locks the header, grid and save controls. Before a save,
 * doSaveCheck runs the header checks and then the per-row checks, stopping at the first failure so
 * only one alert appears. _doRefresh only sets "isini" again.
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
    public class NoInKindInBillAction : GoodsBillAction<NoInKindInBillForm, NoInKindInBillServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            if (!SysData.IfSType)
            {
                Form.Subsite.IsVisible = false;
            }
            
            PageParams["isini"] = 1;
            // A "showsourcebill" value of 1 turns the page into a view. The header fields listed
            // here, the detail grid, save and the product query controls are all disabled.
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
            
            // Because && short-circuits, the detail rows are checked only after the header passes.
            return CheckHead(data) && CheckDetails(data);
        }

        private bool CheckHead(CarpaClient.Vch.Bill data)
        {
            // The date check applies only when Pack.BillDate is not null, and an unset billdate
            // shows up as DateTime.MinValue. When CheckAlert returns true, the offending field
            // gets focus and the save stops.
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
            // A branch is required only when SysData.IfSType is on, which matches Initialize
            // hiding the field otherwise.
            if (UIUtils.CheckAlert(SysData.IfSType && string.IsNullOrEmpty(data.stypeid), "分支机构不能为空!"))
            {
                Form.Subsite.Focus();
                return false;
            }
            return true;
        }

        private bool CheckDetails(CarpaClient.Vch.Bill data)
        {
            // Rows are checked in list order, and the first faulty row ends the loop. The reported
            // row number is __rowIndex + 1, so index 0 appears as row 1.
            for (int i = 0; i < data.details.Count; i++)
            {
                BillDetail bd = data.details[i];
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(bd.ktypeid), "第{0}行没有填写入库仓库！", bd.__rowIndex + 1))
                {
                    return false;
                }
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(bd.fullname), "第{0}行没有填写商品信息！", bd.__rowIndex + 1))
                {
                    return false;
                }
                if (UIUtils.CheckAlert(!bd.qty.HasValue, "第{0}行没有填写商品数量！", bd.__rowIndex + 1))
                {
                    return false;
                }
                // This is reached only once qty has a value, so it rejects an entered quantity of
                // exactly 0. For example, qty 0 raises the alert and qty 3 passes.
                if (UIUtils.CheckAlert(bd.qty == 0 && bd.qty != null, "第{0}行商品数量不能为0！", bd.__rowIndex + 1))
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


        public NoInKindInBillAction(NoInKindInBillForm form)
            : base(form)
        {
        }
        public NoInKindInBillAction()
        {
        }

        protected override NoInKindInBillForm CreateForm()
        {
            return GamlReader.LoadForm<NoInKindInBillForm>("Service/NoInKindInBill.gaml");
        }
    }




}
