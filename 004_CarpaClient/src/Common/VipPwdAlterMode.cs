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
    /// New is 0, so an unset field of this type reads as New.
    /// </summary>
    public enum VipPwdAlterMode
    {
        New,
        Edit
    }
}
