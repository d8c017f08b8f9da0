/*
 * Converts quantities on a grid row between qty, mqty, nqty and the invoice quantities, either by
 * a unit rate or by dividing an amount by a price, and passes each computed value through ToQty.
 * Every converter edits a GridRowData in place. The _calc wrappers load an IHashObject into a new
 * GridRowData, run one converter and write the fields back, so hash-based rows follow the same
 * rules. Every converter that divides an amount by a price leaves its target unchanged when the
 * price is zero, while the nqty converters set the quantity to 0 or null instead. ReplaceZero
 * separately trims trailing decimal zeros from number text.
 */
using System;
using SelneFen.Vch;
using System.Linq;
using Carpa.Collections;
using CarpaClient.Utils;

namespace CarpaClient.Vch
{
    public static class CalcFunction
    {
        //增值首次计算使用方法，1先前折算辅助计量单位
        public static void MQtyToQty(GridRowData data)
        {
            // A rate of exactly 1 copies mqty as it is, without ToQty. Any other rate, including
            // 0, multiplies: for example, mqty 3 at rate 12 gives qty 36.
            if (data.munitrate == 1)
            {
                data.qty = data.mqty;
            }
            else
            {
                data.qty = (data.mqty * data.munitrate).ToQty();
            }
        }

        //增值首次计算使用方法，2按辅助计量单位录入销售额计算标准数量
        public static void NSaleTotalToQty(GridRowData data)
        {
            // A zero price leaves qty as it was instead of dividing by zero. For example,
            // nsaletotal 120 over nsaleprice 10 gives qty 12.
            if (data.nsaleprice == 0)
            {
            }
            else
            {
                data.qty = (data.nsaletotal / data.nsaleprice).ToQty();
            }
        }

        //增值首次计算使用方法，2按金额计算数量
        public static void SaleTotalToQty(GridRowData data)
        {
            //金额变动单价=0时不更新数量
            if (data.price == 0)
            {
            }
            else
            {
                data.qty = (data.total / data.price).ToQty();
            }
        }

        //折算辅助计量单位
        public static void QtyToMQty(GridRowData data)
        {
            // This is the inverse of MQtyToQty: rate 0 leaves mqty unchanged, rate 1 copies qty,
            // and otherwise qty 36 at rate 12 gives mqty 3.
            if (data.munitrate == 0)
            {
            }
            else if(data.munitrate==1)
            {
                data.mqty = data.qty;
            }
            else
            {
                data.mqty = (data.qty / data.munitrate).ToQty();
            }
        }


        //按辅助计量单位录入销售额计算辅助计量单位
        public static void NSaleTotalToMQty(GridRowData data)
        {
            // Divides nsaletotal by curmsaleprice, whereas SaleTotalToMQty divides total by
            // msaleprice.
            if (data.curmsaleprice == 0)
            {
            }
            else
            {
                data.mqty = (data.nsaletotal / data.curmsaleprice).ToQty();
            }
        }

        //金额反算辅助计量单位
        public static void SaleTotalToMQty(GridRowData data)
        {
            //金额变动单价=0时不更新辅助计量数量
            if (data.msaleprice == 0)
            {
            }
            else
            {
                data.mqty = (data.total / data.msaleprice).ToQty();
            }
        }

        //本次折扣额反算辅助
        public static void NTotalToMQty(GridRowData data)
        {
            if (data.curmdiscountprice == 0)
            {
            }
            else
            {
                data.mqty = (data.ntotal / data.curmdiscountprice).ToQty();
            }
        }

        //累计折扣额反算辅助
        public static void DiscountTotalToMQty(GridRowData data)
        {
            // Follows the same zero-price rule as the other amount converters; for example,
            // discounttotal 50 over mdiscountprice 25 gives mqty 2.
            if (data.mdiscountprice == 0)
            {
            }
            else
            {
                data.mqty = (data.discounttotal / data.mdiscountprice).ToQty();
            }
        }

        //本次折扣税额反算辅助
        public static void NTaxTotalToMQty(GridRowData data)
        {
            if (data.curmtaxprice == 0)
            {
            }
            else
            {
                data.mqty = (data.ntaxtotal / data.curmtaxprice).ToQty();
            }
        }



        //本次销售数量折算标准数量
        public static void NQtyToQty(GridRowData data)
        {
            // If either input is null, qty is cleared rather than left at a stale value. Rate 1
            // copies nqty; otherwise nqty 2 at rate 6 gives qty 12.
            if (data.nqty == null)
            {
                data.qty = null;
            }
            else if (data.unitrate == null)
            {
                data.qty = null;
            }
            else if (data.unitrate == 1)
            {
                data.qty = data.nqty;
            }
            else
            {
                data.qty = (data.nqty * data.unitrate).ToQty();
            }
        }

        //标准数量反算本次销售数量
        public static void QtyToNQty(GridRowData data)
        {
            // With no qty, nqty is cleared. With qty set, a missing nunit clears both unitrate and
            // nqty, and a zero or null unitrate is stored as 0 with nqty 0.
            if (data.qty == null)
            {
                data.nqty = null;
            }
            else
            {
                if (data.nunit == "" || data.nunit == null)
                {
                    data.unitrate = null;
                    data.nqty = null;
                }
                else if (data.unitrate == 0)
                {
                    //辅助计量实际为1按主计单位管理时，换算率存为0，这时候辅助计量单位的数量为0

                    data.unitrate = 0;
                    data.nqty = 0;
                }
                else if (data.unitrate == null)
                {
                    // A null rate is normalised to 0, the same state as the zero-rate case above.
                    data.unitrate = 0;
                    data.nqty = 0;
                }
                else
                {
                    if (data.qty != null)
                    {
                        // nqty is recomputed only while isFillQty is 0; any other value keeps the
                        // nqty already on the row. For example, qty 36 at rate 12 gives nqty 3.
                        if (data.isFillQty == 0)
                        {
                            if (data.unitrate == 1)
                            {
                                data.nqty = data.qty;
                            }
                            else
                            {
                                data.nqty = (data.qty / data.unitrate).ToQty();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 标准数量反算本次开票数量
        /// </summary>
        /// <param name="data"></param>
        public static void InvoiceqtyToInvoiceNqty(GridRowData data)
        {
            // Applies the QtyToNQty rules to invoiceqty and invoicenqty but without the isFillQty
            // check, so invoicenqty is always recomputed when invoiceqty, nunit and a nonzero rate
            // are all present.
            if (data.invoiceqty == null)
            {
                data.invoicenqty = null;
            }
            else
            {
                if (data.nunit == "" || data.nunit == null)
                {
                    data.unitrate = null;
                    data.invoicenqty = null;
                }
                else if (data.unitrate == 0)
                {
                    data.unitrate = 0;
                    data.invoicenqty = 0;
                }
                else if (data.unitrate == null)
                {
                    data.unitrate = 0;
                    data.invoicenqty = 0;
                }
                else
                {
                    if (data.invoiceqty != null)
                    {

                        if (data.unitrate == 1)
                        {
                            data.invoicenqty = data.invoiceqty;
                        }
                        else
                        {
                            data.invoicenqty = (data.invoiceqty / data.unitrate).ToQty();
                        }

                    }
                }
            }
        }

        /// <summary>
        /// FillHash writes into the same _data that was passed in, so the caller sees the converted
        /// values there; the GridRowData is only a local working copy.
        /// </summary>
        public static void _calcMQty(IHashObject _data)
        {
            GridRowData data = new GridRowData();
            data.FromHash(_data);
            QtyToMQty(data);
            data.FillHash(_data);
        }

        public static void _calcQty(IHashObject _data)
        {
            GridRowData data = new GridRowData();
            data.FromHash(_data);
            MQtyToQty(data);
            data.FillHash(_data);
        }

        public static void _calcNQty(IHashObject _data)
        {
            GridRowData data = new GridRowData();
            data.FromHash(_data);
            QtyToNQty(data);
            data.FillHash(_data);
        }
        /// <summary>
        /// Text without a '.' is returned untouched, so integers skip parsing, and temp must not be
        /// null. Otherwise trailing zeros are removed first and then a bare trailing point, so
        /// "12.500" becomes "12.5" and "3.000" becomes "3" before formatting.
        /// </summary>
        public static string ReplaceZero(string temp)
        {
            string result = string.Empty;
            if (!temp.Contains("."))
            {
                return temp;
            }
            while (temp[temp.Length - 1] == '0' && temp.Contains("."))
            {
                temp = temp.Substring(0, temp.Length - 1);
            }
            if (temp[temp.Length - 1] == '.') temp = temp.Substring(0, temp.Length - 1);
            //计算单价会超过DataFormat默认的位数，统一使用DecimalExt.toString
            temp = DecimalExt.toString(decimal.Parse(temp));
            return temp;
        }
    }
}
