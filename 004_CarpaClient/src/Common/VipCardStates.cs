using System.ServiceModel;
using System.ServiceModel.Web;
using System.Json;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using System.Net.Browser;
using Proxy.CarpaServerScheme;
using System.Windows.Browser;
using System.Json;
using CarpaClient.Vip;
using CarpaClient.ST;
using CarpaClient.Bill;
using CarpaClient;
using Galbenia.Windows.Controls.Charts;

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
        Clear = 9   //注销
    }
}
