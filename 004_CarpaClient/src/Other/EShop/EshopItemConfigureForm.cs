using System.Xml.Serialization;
using System.Windows.Controls;

namespace CarpaClient.Other.EShop
{
    public partial class EshopItemConfigureForm
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public EshopItemConfigureForm()
        {
        }
    }
}
