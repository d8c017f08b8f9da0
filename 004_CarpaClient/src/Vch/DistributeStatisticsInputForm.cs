using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using System.Windows;
namespace CarpaClient.Vch
{
    /// <summary>
    /// 配送统计条件选择
    /// </summary>
    public partial class DistributeStatisticsInputForm : Galbenia.Windows.Controls.Form
    {       
    }
}
