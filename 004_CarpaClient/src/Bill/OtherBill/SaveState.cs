/*
 * Three save triggers, button, plantoproduct and close, numbered 0, 1 and 2 by their declared
 * order.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Bill.OtherBill
{
    public enum SaveState
    {
        /// 按钮
        button,
        /// 转成品入库
        plantoproduct,
        /// 关闭
        close,
    }
}
