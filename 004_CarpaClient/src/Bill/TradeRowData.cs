/*
 * Decides whether a new detail row gets the system default quantity through
 * ClientBillUtils.SetSysDefaultQty. The decision depends on SysData.TraDevVersion, the row's
 * "snmancode" or "pgmancode" value, the bill type, and the grid ("Grid" or "Grid2") holding the
 * row. Any version other than 2 or 3 sets the default unconditionally.
 */
using Carpa.Collections;
using System.Windows.Controls.Primitives;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaClient;
using CarpaServer.Bill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    ///<summary>明细行行数据类型判断</summary>
    public static class TradeRowData
    {

        ///<summary>设置数量默认值</summary>
        ///<param name="rowData">数据行</param>
        ///<param name="vchType">单据类型</param>
        ///<param name="gridName">grid名称</param>
        public static void SetDefaultQty(IHashObject rowData, VchType vchType, string gridName)
        {
            switch (SysData.TraDevVersion)
            {
                case 3:
                    #region
                    // In version 3, rows with snmancode 0 always get the default. Other rows get
                    // it only when the bill type is not a serial-input type, or when they sit in
                    // Grid of a GHD bill.
                    if (rowData.GetValue<int>("snmancode", 0) == 0)
                    {
                        ClientBillUtils.SetSysDefaultQty(rowData);

                    }
                    else
                    {
                        if (!VchTypeHelper.SNInPutVchtypes(vchType))
                        {
                            ClientBillUtils.SetSysDefaultQty(rowData);
                        }
                        else
                        {

                            if (gridName == "Grid" && vchType == VchType.GHD)
                            {
                                ClientBillUtils.SetSysDefaultQty(rowData);
                            }
                        }
                    }
                    #endregion
                    break;
                case 2:
                    #region
                    //当前商品不是批次商品或者批号为手动时
                    if (rowData.GetValue<int>("pgmancode", 0) == 0 || (VchTypeHelper.MxmInputVchtypes(vchType) && rowData.GetValue<int>("pgmancode", 0) == 2)) //兼容出库,设置数量
                    {
                        // In version 2, rows with pgmancode 0, and pgmancode-2 rows in Mxm-input
                        // bill types, get the default and leave the switch at once.
                        ClientBillUtils.SetSysDefaultQty(rowData);
                        break;
                    }
                    //出库输入类单据、手动批次、出库管理类单据--
                    if (!VchTypeHelper.MxmInputVchtypes(vchType) && !VchTypeHelper.MxmMangeVchtypes(vchType))
                    {
                        // The checks after this point are independent ifs, so more than one of
                        // them can match the same row and call SetSysDefaultQty again.
                        ClientBillUtils.SetSysDefaultQty(rowData);
                    }
                    if (gridName == "Grid" && vchType == VchType.GHD)
                    {
                        ClientBillUtils.SetSysDefaultQty(rowData);
                    }

                    //返修入库的配置明细，回填行数据
                    VchType[] addChangVchTypes = { VchType.GHD, VchType.HHD };
                    // Grid2 rows of GHD or HHD bills with pgmancode 2 get the default.
                    if (gridName == "Grid2" && VchTypeHelper.CheckExists(vchType, addChangVchTypes) && rowData.GetValue<int>("pgmancode", 0) == 2)
                    {
                        ClientBillUtils.SetSysDefaultQty(rowData);
                    }


                    //采购订单批次手工输入批号,设置默认数量
                    if (vchType == VchType.PO && rowData.GetValue<int>("pgmancode", 0) == 2)
                    {
                        // PO bills with pgmancode 2 get the default. This break and the one after
                        // the region both leave the switch.
                        ClientBillUtils.SetSysDefaultQty(rowData);
                        break;
                    }
                    #endregion
                    break;
                default:
                    // Any other version sets the default no matter what codes the row has.
                    ClientBillUtils.SetSysDefaultQty(rowData);
                    break;
            }
        }

    }
}
