namespace CarpaClient.WeiXinPublic
{
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
    public partial class WxPublicSettingForm : Form
    {
    }
}
