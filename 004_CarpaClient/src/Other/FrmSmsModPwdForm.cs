using System.Xml.Serialization;
using System.Windows.Controls;

namespace CarpaClient.Other
{
    public partial class FrmSmsModPwdForm
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmSmsModPwdForm()
        {
        }
    }
}
