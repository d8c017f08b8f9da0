/*
 * Checks a switch-type bill before saving. Both detail sets must have rows. For HEJ, every Grid
 * row must be matched by an "upnumber" row in the second set. For other types except HHD and GHD,
 * the bill's tax-inclusive total is compared with the customer's allowed switch amount from the
 * web service. Structural errors are thrown directly from BeginInvoke. It returns null when there
 * is nothing to confirm, or an invoker that either asks the user or passes straight through. The
 * bill's isSwitchTotalChecked flag records an accepted overrun, so later runs skip the server
 * call.
 */
using System;
using Carpa.Collections;
using CarpaClient.Bill;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Bill.Proxy;
using CarpaServer.Common.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.SwitchBill
{
    /// <summary>
    /// 取核心资料中客户允许换货金额验证类
    /// </summary>
    public class GetBtypeCanHHTotalValidation : GoodsValidation, IExecuteInvoker
    {

        /// <summary>
        /// 取核心资料中客户允许换货金额验证类构造函数
        /// </summary>
        /// <param name="bill">单据</param>
        public GetBtypeCanHHTotalValidation(GoodsBill bill)
            : base(bill)
        { }

        private static ExecuteInvoker cui;

        /// <summary>
        /// 执换货金额的验证
        /// </summary>
        /// <returns> 执换货金额的验证</returns>
        public ExecuteInvoker BeginInvoke()
        {
            ExecuteInvoker invoker = null;
            var model = this.GoodsBill.BillModel;
            var feilds = Form.Grid.SaveData();
            // For HEJ the second set is the bill's proFinDetails rather than Grid2's saved rows.
            var feilds2 = model.VchType == VchType.HEJ ? GoodsBill.proFinDetails : Form.Grid2.SaveData();
            // If either set is empty, the bill cannot be saved. The message prefix names the
            // missing side for each bill type.
            if (feilds.Count == 0 || feilds2.Count == 0)
            {
                string message = string.Empty;
                switch (model.VchType)
                {
                    case VchType.HHD:
                        message = "无出库或入库";
                        break;
                    case VchType.GHD:
                        message = "无委外品或入库";
                        break;
                    case VchType.HEJ:
                        message = "无物料品或入库";
                        break;
                    default:
                        message = "无换入或换出";
                        break;
                }
                throw new Exception(message + "商品不能保存，请将单据补充完整后重试！");
            }
            if (model.VchType == VchType.HEJ)
            {
                // Each Grid row needs at least one second-set row with the same "upnumber", and a
                // missing value counts as 0. For example, a Grid row with upnumber 3 and no 3 in
                // the second set gets selected, and the save throws.
                foreach (IHashObject obj in feilds)
                {
                    int hhcount = 0;
                    int number = obj.GetValue<int>("upnumber", 0);
                    foreach (IHashObject objnew in feilds2)
                    {

                        if (number == objnew.GetValue<int>("upnumber", 0))
                        {
                            hhcount++;
                        }
                    }
                    if (hhcount == 0)
                    {
                        Form.Grid.Focus();
                        Form.Grid.SelectedRowIndex = obj.GetValue<int>("__rowIndex", 0);
                        throw new Exception("无物料品或入库商品不能保存，请将单据补充完整后重试！");
                    }
                }

            }
            // These three types return after the structural checks and never reach the amount
            // limit.
            if (model.VchType == VchType.HHD || model.VchType == VchType.GHD || model.VchType == VchType.HEJ) //出库不检查
            {
                return null;
            }
            // Short-circuit order matters: the server is asked only when the overrun is not yet
            // confirmed and a customer is set. Math.Abs means a total of -500 is compared as 500.
            if (!this.GoodsBill.isSwitchTotalChecked && !CustomString.Empty(model.BtypeID) && Math.Abs(FormatData.FormatTotal(Form.Grid.Columns[ClientBillUtils.VchColConGetFeild("hantaxtotal", Form.Grid)].SummaryValue)) > this.GoodsBill.BillWebService.GetBtypeCanHHTotal(model.BtypeID, (int)model.VchType, model.BillDate))
            {
                if (invoker == null)
                {
                    invoker = new ExecuteInvoker(e =>
                    {
                        // Declining resets Form.IsKeyPressed and does not call e.Invoke, so the
                        // chain ends there. Accepting sets the flag and continues.
                        GraspMessageBox.Confirm("换货金额超过允许换货金额！是否继续操作？", ok =>
                        {
                            if (!ok)
                            {
                                Form.IsKeyPressed.Value = false;
                                return;
                            }
                            this.GoodsBill.isSwitchTotalChecked = true;

                            e.Invoke();
                        });
                    }
                    );
                }
                return invoker;
            }
            else
            {
                // Once the overrun has been confirmed, a pass-through invoker is returned instead
                // of null.
                if (this.GoodsBill.isSwitchTotalChecked) //修改单据之后还原验证标志
                {
                    return new ExecuteInvoker(e =>
                    {
                        e.Invoke();
                    }
                    );
                }
            }
            // Null here means no customer, or a total within the limit with no earlier
            // confirmation.
            return null;
        }


    }
}
