/*
 * Makes sure a switch-type bill has its warehouses chosen before it saves.
 * ClientBillUtils.CheckMutiKtype, given the selected bill-type index, can waive each warehouse
 * requirement. HHD needs both the header warehouse (Ktype) and the second warehouse (Ktype2). GHD
 * needs Ktype, and HEJ needs Ktype2. After these type checks, an empty Ktype still blocks the save
 * when any detail product has a product type other than 1, except for HEJ. An empty Ktype2 blocks
 * it the same way for Grid2 rows, except for GHD. All checks run inside the invoker, and the first
 * failure reports and stops.
 */
using System;
using System.Collections.Generic;
using CarpaClient.Bill;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Bill.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient;
using Carpa.Collections;
using System.Collections;
using System.Collections.Generic;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;


namespace CarpaClient.Bill.SwitchBill
{
    /// <summary>
    /// 库存数量验证类
    /// </summary>
    public class StockValidation : GoodsValidation, IExecuteInvoker
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="bill">单据</param>
        public StockValidation(GoodsBill bill)
            : base(bill)
        { }
        /// <summary>
        /// 执行数量验证
        /// </summary>
        /// <returns>返回Action</returns>
        public ExecuteInvoker BeginInvoke()
        {
            // The checks are deferred until the invoker runs, so they read the form as it is at
            // that moment.
            return new ExecuteInvoker(e =>
            {
                var model = this.GoodsBill.BillModel;
                if (model.VchType == VchType.HHD)
                {
                    // The bill-type index is SelectedIndex only while the BillType control is
                    // visible, otherwise 0. The same expression repeats in every check below.
                    if (!ClientBillUtils.CheckMutiKtype(Form.BillType.IsVisible ? Form.BillType.SelectedIndex : 0, model.VchType, model.VchCode) && CustomString.Empty(model.KtypeID))
                    {
                        // Focus moves to the empty warehouse control before the message shows.
                        Form.Ktype.Focus(true);
                        e.NetworkFaildInvoke("必须输入发货仓库！");
                        return;
                    }
                    if (!ClientBillUtils.CheckMutiKtype(Form.BillType.IsVisible ? Form.BillType.SelectedIndex : 0, model.VchType, model.VchCode) && CustomString.Empty(Convert.ToString(Form.Ktype2.Value)))
                    {
                        Form.Ktype2.Focus(true);
                        e.NetworkFaildInvoke("必须输入入货仓库！");
                        return;
                    }

                }
                // For GHD the header warehouse is the receiving one, so its message differs from
                // the HHD message for the same control.
                if (model.VchType == VchType.GHD)
                {
                    if (!ClientBillUtils.CheckMutiKtype(Form.BillType.IsVisible ? Form.BillType.SelectedIndex : 0, model.VchType, model.VchCode) && CustomString.Empty(model.KtypeID))
                    {
                        Form.Ktype.Focus(true);
                        e.NetworkFaildInvoke("必须输入入货仓库！");
                        return;
                    }

                }
                if (model.VchType == VchType.HEJ)
                {
                    if (!ClientBillUtils.CheckMutiKtype(Form.BillType.IsVisible ? Form.BillType.SelectedIndex : 0, model.VchType, model.VchCode) && CustomString.Empty(Convert.ToString(Form.Ktype2.Value)))
                    {
                        Form.Ktype2.Focus(true);
                        e.NetworkFaildInvoke("必须输入入货仓库！");
                        return;
                    }
                }
                if (CustomString.Empty(model.KtypeID))
                {
                    if (!ClientBillUtils.CheckMutiKtype(Form.BillType.IsVisible ? Form.BillType.SelectedIndex : 0, model.VchType, model.VchCode) && model.VchType != VchType.HEJ)
                    {
                        int isSaveKtype = 0;
                        // Each product's type comes from AppUtilsClient.GetPtypeType, and rows
                        // without a PtypeID are skipped. One row not of type 1 is enough. For
                        // example, rows of types 1, 1, 2 require a warehouse.
                        foreach (IBillDetailModel model2 in model.BillDetials)
                        {
                            if (!CustomString.Empty(model2.PtypeID) && CarpaClient.AppUtilsClient.GetPtypeType(model2.PtypeID) != 1)
                            {
                                isSaveKtype = 1;
                                break;
                            }
                        }
                        if (isSaveKtype == 1)
                        {
                            e.NetworkFaildInvoke("必须输入仓库！");
                            return;
                        }
                    }
                }
                if (CustomString.Empty(Convert.ToString(Form.Ktype2.Value)))
                {
                    if (!ClientBillUtils.CheckMutiKtype(Form.BillType.IsVisible ? Form.BillType.SelectedIndex : 0, model.VchType, model.VchCode) && model.VchType != VchType.GHD)
                    {
                        int isSaveKtype = 0;
                        // Grid2 rows are read from SaveData and use the "ptypetype" value stored
                        // in each row. A row lacking it counts as 0, so it needs a warehouse.
                        IList detailObjs = Form.Grid2.SaveData();
                        for (int i = 0; i < detailObjs.Count; i++)
                        {
                            IHashObject detailObj = detailObjs[i] as IHashObject;
                            if (!CustomString.Empty(detailObj.GetValue<string>("ptypeid", string.Empty))
                                && detailObj.GetValue<int>("ptypetype", 0) != 1)
                            {
                                isSaveKtype = 1;
                                break;
                            }
                        }
                        if (isSaveKtype == 1)
                        {
                            e.NetworkFaildInvoke("必须输入仓库！");
                            return;
                        }
                    }
                }
                // Reached only when no warehouse rule failed.
                e.Invoke();
            }
            );
        }
    }
}
