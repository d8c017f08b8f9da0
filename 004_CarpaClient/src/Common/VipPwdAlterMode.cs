/*
 * Two password modes, New (0) and Edit (1); a default-initialized value is New.
 */
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using CarpaClient.Vip;
using CarpaClient.Bill;
using CarpaClient;

namespace CarpaClient.Common
{
    public enum VipPwdAlterMode
    {
        New,
        Edit
    }
}
