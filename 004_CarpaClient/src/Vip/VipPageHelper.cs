using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.Vip
{
    /// <summary>
    /// 辅助信息类
    /// </summary>
    public static class VipPageHelper
    {
        /// <summary>
        /// 充值金额上限
        /// </summary>
        public const decimal Money_Upper_Limit = 10000000;        /// <summary>
        /// 充值金额下限
        /// </summary>
        public const decimal Money_Down_Limit = -10000000;
      
    }
}
