using CarpaClient.Common;
using Galbenia.Windows.Controls;
using System.Windows.Browser;
using CarpaClient.Vip;
using CarpaClient.Bill;
using CarpaClient;

namespace CarpaClient.Common
{
    /// <summary>
    /// Use, Stop and Lost are 0, 1 and 2, but Clear is set to 9, so the values are not contiguous.
    /// </summary>
    public enum VipCardStates
    {
        Use,    //使用
        Stop,   //停用
        Lost,   //挂失
        Clear = 9,  //注销
        // 停用 and 挂失 under the names the member update page's check gives them ("该卡已经停用或者挂失")
        Lock = Stop,
        LoseTake = Lost
    }
}
