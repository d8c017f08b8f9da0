using System.Xml.Serialization;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using System.Windows;

namespace CarpaClient.Other.EShop
{
    public partial class EshopRegisterForm
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public EshopRegisterForm()
        {
        }
    }
}
