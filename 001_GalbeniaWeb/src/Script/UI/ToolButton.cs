/*
 * A toolbar button, derived from ToolItem, that draws itself as a fixed 16 by 16 image and sends
 * its pushed state to the client script. The same "ToolButton" name serves as both its CSS class
 * and its script type name. Render passes all three image settings on together, and InitScript
 * adds the pushed flag after the base class has set up its script.
 */
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;

namespace Galbenia.Web.Script.UI {
    [
    ToolboxBitmap(typeof(ToolButton), "ToolButton.bmp"),
    Description("工具按钮基类")
    ]
    public class ToolButton: ToolItem {

        #region 程序集相关常量定义

        /// <summary>
        /// Both GetCssClass and GetScriptTypeName return this one constant, so the CSS class and
        /// the script type cannot drift apart.
        /// </summary>
        private const string cToolButton = "ToolButton";

        #endregion

        private string iconSrc, icon, skinIcon;
        private bool pushed;

        public override string GetCssClass() {
            return cToolButton;
        }

        protected override string GetScriptTypeName() {
            return cToolButton;
        }

        protected override void InitScript() {
            // The base call runs first, so the inherited script properties are registered before
            // pushed is added.
            base.InitScript();
            AddScriptProperty("pushed", pushed, false);
        }

        protected override void Render(HtmlTextWriter writer) {
            // The size is always 16 by 16 whatever is set, and the source path, icon name and skin
            // icon are all passed unchanged, so RenderImg decides which of them is used.
            RenderImg(writer, iconSrc, icon, skinIcon, 16, 16);
        }

        /// <summary>
        /// 皮肤图标名称,除非特别定制皮肤，否则不要设置本属性
        /// </summary>
        [Description("皮肤图标名称"), UIHint(UIHintText.SkinFileName)]
        public string SkinIcon {
            get { return skinIcon; }
            set { skinIcon = value; }
        }

        /// <summary>
        /// 图标源路径
        /// </summary>
        [Description("图标源路径")]
        public string IconSrc {
            get { return iconSrc; }
            set { iconSrc = value; }
        }

        /// <summary>
        /// 图标名称
        /// </summary>
        [Description("自适应文件图标名字"),
            UIHint(UIHintText.IconName)]
        public string Icon {
            get { return icon; }
            set { icon = value; }
        }

        /// <summary>
        ///  是否是按下状态
        /// </summary>
        [Description("是否是按下状态")]
        public bool Pushed {
            get {
                return pushed;
            }
            set {
                pushed = value;
            }
        }
    }
}
