/*
 * Before a goods bill continues, checks custom header fields 1 to 10. For each field whose value
 * key exists in the bill data, it asks the service whether that field is required. It fails when
 * the field is required, its value is empty and its edit control is visible. The first such field
 * stops the loop, reports its caption and takes focus; later fields are not checked.
 */
using System;
using CarpaClient;
using GraspControls;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Bill;
using CarpaServer.Bill.Proxy;

namespace CarpaClient.Bill
{
    /// <summary>
    /// 自定义款式表头是否必须输入验证
    /// </summary>
    public class VSFHeaderMustValidate : GoodsValidation, IExecuteInvoker
    {
        public VSFHeaderMustValidate(GoodsBill bill) : base(bill) { }

        public ExecuteInvoker BeginInvoke()
        {

            return new ExecuteInvoker((e) =>
            {
                // With no items in the header pane, all the field checks are skipped.
                if (this.Form.TopPane4.Items.Count==0)
                {
                    e.Invoke();
                    return;
                }
                for (int i = 1; i <= 10; i++)
                {
                    // Keys absent from bill data are skipped; e.g. if only xw_vsf3_value is
                    // present, only index 3 is queried.
                    if (!this.GoodsBill.Data.ContainsKey(string.Format("xw_vsf{0}_value", i.ToString()))) continue;
                    IHashObject hsb = this.Action.Service.GetVSFHeaderMust("Xw_Vsf" + i.ToString());
                    GraspDynamicEdit edit = this.Form.FindName("custom" + i.ToString()) as GraspDynamicEdit;
                    if (hsb.GetValue<bool>("must",false)&&string.IsNullOrEmpty(this.GoodsBill.Data.GetValue<string>(string.Format("xw_vsf{0}_value",i.ToString()), string.Empty))&&edit.IsVisible)
                    {
                        e.NetworkFaildInvoke(hsb.GetValue<string>("displaycaption", string.Empty) + "必须录入数据！");
                        edit.Focus(true);
                        return;
                    }
                }
                e.Invoke();
                return;
            });
        }

    }
}
