using System.Xml.Serialization;
using System.Windows.Controls;

namespace CarpaClient.Finance
{
    /// <summary>
    /// 科目新增/编辑。
    /// </summary>
    public partial class AcFtypeEditForm
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public AcFtypeEditForm()
        {
        }
    }
}
