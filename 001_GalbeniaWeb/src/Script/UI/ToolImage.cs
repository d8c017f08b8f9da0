/*
 * A toolbar image, derived from ToolItem, whose width and height can be set and which may carry a
 * navigation address for the client script. Render refuses to draw until a positive width has been
 * set, and it asks for a pointer cursor only when a click handler is present. The same "ToolImage"
 * name serves as both its CSS class and its script type name.
 */
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;

namespace Galbenia.Web.Script.UI {
    [
    ToolboxBitmap(typeof(ToolImage), "ToolButton.bmp"),
    Description("工具图片")
    ]
    public class ToolImage: ToolItem {

        #region 程序集相关常量定义

        private const string cToolImage = "ToolImage";

        #endregion

        private string imageSrc, image, skinImage;
        /// <summary>
        /// Only height has a starting value, so width begins at 0 and has to be set before
        /// rendering, while height is 20 unless changed.
        /// </summary>
        private int width, height = 20;
        private string navigateUrl;

        public override string GetCssClass() {
            return cToolImage;
        }

        protected override string GetScriptTypeName() {
            return cToolImage;
        }

        protected override void InitScript() {
            base.InitScript();
            // The navigation address is handed to the client script as set, and it may be null.
            AddScriptProperty("navigateUrl", navigateUrl);
        }

        protected override void Render(HtmlTextWriter writer) {
            // For example, an unset width (0) or a width of -5 throws a MissingAttributeException
            // that names "Width". Height is never checked, so a height of 0 passes through
            // unchanged.
            if (width <= 0)
                throw new MissingAttributeException("Width");
            // The cursor argument is "pointer" only when OnClick holds text, and null when OnClick
            // is null or empty.
            RenderImg(writer, imageSrc, image, skinImage, width, height,
                string.IsNullOrEmpty(OnClick) ? null : "pointer");
        }

        /// <summary>
        /// 皮肤图标名称,除非特别定制皮肤，否则不要设置本属性
        /// </summary>
        [Description("皮肤图标名称"), UIHint(UIHintText.SkinFileName)]
        public string SkinImage {
            get { return skinImage; }
            set { skinImage = value; }
        }

        /// <summary>
        /// 图片源路径
        /// </summary>
        [Description("图片源路径")]
        public string ImageSrc {
            get { return imageSrc; }
            set { imageSrc = value; }
        }

        /// <summary>
        /// 图标名称
        /// </summary>
        [Description("自适应文件图标名字"),
            UIHint(UIHintText.ImageName)]
        public string Image {
            get { return image; }
            set { image = value; }
        }

        /// <summary>
        /// 图片显示宽度
        /// </summary>
        [Description("图片显示宽度")]
        public int Width {
            get {
                return width;
            }
            set {
                width = value;
            }
        }
        /// <summary>
        /// 图片显示高度
        /// </summary>
        [Description("图片显示高度")]
        public int Height {
            get {
                return height;
            }
            set {
                height = value;
            }
        }

        /// <summary>
        /// 点击后跳转到的地址
        /// </summary>
        [Description("点击后跳转到的地址")]
        public string NavigateUrl {
            get {
                return navigateUrl;
            }
            set {
                navigateUrl = value;
            }
        }
    }
}
