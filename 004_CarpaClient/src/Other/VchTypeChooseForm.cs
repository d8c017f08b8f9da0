using System.Xml.Serialization;
using System.Windows.Controls;

namespace CarpaClient.Other
{
    public partial class VchTypeChooseForm
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public VchTypeChooseForm()
        {
        }
    }
}
