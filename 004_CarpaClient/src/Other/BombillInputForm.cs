using System.Xml.Serialization;
using System.Windows.Controls;

namespace CarpaClient.Other
{
    public partial class BombillInputForm
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BombillInputForm()
        {
        }
    }
}
