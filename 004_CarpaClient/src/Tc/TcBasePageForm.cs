//---------------------------------------------------------------------------
// 文件描述：
//      TC基础资料选择器相关窗体的基本信息文件。
//---------------------------------------------------------------------------

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Tc
{
    /// <summary>
    /// TC基础资料选择器窗口。
    /// </summary>
    public partial class TcBasePageForm : BaseSelectorPageForm<TcBasePageAction>
    {
        /// <summary>
        /// 创建TC基础资料选择器窗体。
        /// </summary>
        public TcBasePageForm()
        {
            // Builds the form by loading its own layout through InitializeComponent.
            InitializeComponent();
        }

        /// <summary>
        /// The loader overload leaves construction to the base class.
        /// </summary>
        public TcBasePageForm(IGamlLoader loader)
            : base(loader)
        {
        }

        /// <summary>
        /// Loads the controls described in the form's gaml layout resource into this instance,
        /// located through its runtime type.
        /// </summary>
        protected override void InitializeComponent()
        {
            GamlReader.LoadFormControl(this, GetType(), "CarpaClient.Tc.TcBasePageForm.gaml");
        }
    }
}
