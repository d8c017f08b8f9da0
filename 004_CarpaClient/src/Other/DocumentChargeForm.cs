using System.Xml.Serialization;
using Galbenia.Windows.Controls;
using System.Windows.Controls;

namespace CarpaClient.Other
{
    /// <summary>
    /// 单据订阅。
    /// </summary>
    public partial class DocumentChargeForm
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DocumentChargeForm()
        {
        }
    }
}
