/*
 * Declares a SetSelectedRowData delegate matching the one in CarpaClient.Common; they stay
 * distinct types, so an instance of one can't be assigned to the other.
 */
using System.Windows.Controls;
using System.Windows;
using CarpaClient;
using CarpaClient.PromoForBill;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaClient.QP.QPSelector;
using CarpaClient.Common;
namespace CarpaClient.Coupon
{
    #region 设置选择之后的行
    public delegate void SetSelectedRowData(ref IHashObject rowdata, IHashObject currentrowdata);
    #endregion
}
