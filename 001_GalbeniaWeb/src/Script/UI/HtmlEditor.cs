/*
 * Builds an online HTML editor as an outer div holding two toolbars and an iframe that serves as
 * the editing body. BeginRender opens the div, and EndRender renders the toolbars and the iframe
 * and then closes the div. While RenderToolBar creates each button or image, AddItem records the
 * item's RealName against its command name in the commands dictionary. InitScript passes that
 * dictionary to the script object along with the guid, auto-save and image settings. The Show*
 * flags only decide whether their buttons are added.
 */
using System.Web.UI;
using System.Collections.Generic;

namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// 在线编辑器。
    /// </summary>
    public class HtmlEditor : WebControlEx
    {
        #region 常量
        /// <summary>
        /// Used as both the CSS class and the script type name.
        /// </summary>
        private const string cHtmlEditor = "HtmlEditor";
        private const string cSkinName = "ui";
        #endregion

        #region 外部属性
        private string guid;
        /// <summary>
        /// 文章的guid.
        /// </summary>
        public string GUID
        {
            get { return guid; }
            set { guid = value; }
        }

        private bool autoSave;
        /// <summary>
        /// 是否自动保存。
        /// </summary>
        public bool AutoSave
        {
            get { return autoSave; }
            set { autoSave = value; }
        }

        private bool showInsertFace = true;
        /// <summary>
        /// 显示插入表情工具按钮。
        /// </summary>
        public bool ShowInsertFace { get => showInsertFace; set => showInsertFace = value; }

        private bool showInsertImgButton = true;
        /// <summary>
        /// 显示插入图像工具按钮。
        /// </summary>
        public bool ShowInsertImgButton { get => showInsertImgButton; set => showInsertImgButton = value; }

        private bool showInsertTextArea = true;
        /// <summary>
        /// 显示插入文本框工具按钮。
        /// </summary>
        public bool ShowInsertTextArea { get => showInsertTextArea; set => showInsertTextArea = value; }

        private bool showImgJustify = true;
        /// <summary>
        /// 显示图像排版工具按钮。
        /// </summary>
        public bool ShowImgJustify { get => showImgJustify; set => showImgJustify = value; }

        /// <summary>
        /// 当前控件宽度。
        /// </summary>
        public int Width
        {
            get { return Style.Width; }
            set { Style.Width = value; }
        }

        /// <summary>
        /// 当前控件高度。
        /// </summary>
        public int Height
        {
            get { return Style.Height; }
            set { Style.Height = value; }
        }

        /// <summary>
        /// The Show* fields already start true. ImgAutoResize has no initializer, so this
        /// assignment is what makes it default to true.
        /// </summary>
        public HtmlEditor()
        {
            ShowImgJustify = true;
            ShowInsertFace = true;
            ShowInsertImgButton = true;
            ShowInsertTextArea = true;
            ImgAutoResize = true;
        }
        #endregion

        #region 内部属性

        /// <summary>
        /// Maps each toolbar item's RealName to its command name. AddItem fills it while the
        /// toolbars render, and InitScript hands the whole dictionary to the script. Keys must be
        /// unique because Dictionary.Add throws on a repeated key.
        /// </summary>
        private Dictionary<string, object> commands = new Dictionary<string, object>();
        private bool imgAutoResize;
        /// <summary>
        /// 自动调整图片的显示大小。
        /// </summary>
        public bool ImgAutoResize { get => imgAutoResize; set => imgAutoResize = value; }

        private string imgHostUrl;
        /// <summary>
        /// 图片绝对路径。
        /// </summary>
        public string ImgHostUrl { get => imgHostUrl; set => imgHostUrl = value; }

        #endregion

        #region 内部方法
        protected override string GetCssClass()
        {
            return cHtmlEditor;
        }

        protected override string GetScriptTypeName()
        {
            return cHtmlEditor;
        }

        /// <summary>
        /// 初始化脚本选项。
        /// </summary>
        protected override void InitScript()
        {
            base.InitScript();

            AddScriptProperty("guid", GUID);
            AddScriptProperty("autoSave", AutoSave);

            AddScriptProperty("commands", commands);

            AddScriptProperty("imgAutoResize", ImgAutoResize);
            // imgHostUrl is sent only when set; a null or empty value leaves it out of the script
            // options.
            if (!string.IsNullOrEmpty(ImgHostUrl))
            {
                AddScriptProperty("imgHostUrl", ImgHostUrl);
            }
        }

        protected override void BeginRender(HtmlTextWriter writer)
        {
            base.BeginRender(writer);

            writer.WriteBeginDiv();
        }

        protected override void EndRender(HtmlTextWriter writer)
        {
            base.EndRender(writer);

            // The toolbars come after base.EndRender and before the iframe, so they sit above the
            // editing body inside the div opened by BeginRender.
            RenderToolBar(writer);

            writer.WriteBeginIFrame();
            writer.WriteIdAttribute(this.ClientID + "_iframe");
            writer.WriteClassAttribute("HtmlEditorBody");
            writer.WriteAttribute("frameborder", 0);

            CssStyleCollection scs = new CssStyleCollection();
            // The iframe height leaves 50 pixels for the toolbars. A Height of 300 gives "250",
            // while a Height of 50 or less, including 0, falls back to "100%". The width always
            // fills the div.
            const int cOtherHeight = 50;
            scs.WidthWithUnit = "100%";
            scs.HeightWithUnit = Height > cOtherHeight ? (Height - cOtherHeight).ToString() : "100%";

            writer.WriteStyleAttribute(scs.Value);

            // The first WriteEndTag closes the iframe and the second closes the div opened in
            // BeginRender.
            writer.WriteEndTag();

            writer.WriteEndTag();
        }

        #region 工具按钮
        private ToolBar toolBar;

        /// <summary>
        /// Each call replaces toolBar with a fresh bar, so the Add* helpers always add to the bar
        /// currently being built. Its bottom line and handle are hidden.
        /// </summary>
        private void NewToolBar()
        {
            toolBar = CreateControl<ToolBar>();
            toolBar.ShowBottomLine = false;
            toolBar.ShowHandle = false;
        }

        /// <summary>
        /// Renders two toolbars in turn: each one is filled and rendered before NewToolBar starts
        /// the next. Items with beginGroup true open a new group, such as orderedList after the
        /// three pickers.
        /// </summary>
        private void RenderToolBar(HtmlTextWriter writer)
        {
            NewToolBar();

            AddButton("paste", "粘贴");
            AddButton("cut", "剪切");
            AddButton("copy", "复制");
            // The font name, font size and paragraph pickers are images of fixed width (70, 60 and
            // 60) rather than buttons.
            AddImage("fontName", 70, true);
            AddImage("fontSize", 60, false);
            AddImage("paraFormat", 60, false);
            AddButton("orderedList", "编号列表", true);
            AddButton("unorderedList", "项目列表");
            AddButton("outdent", "减少缩进");
            AddButton("indent", "增加缩进");
            AddButton("insertHr", "插入横线", true);
            if (ShowInsertFace)
            {
                AddButton("insertFace", "插入表情");
            }
            AddButton("preview", "预览文章", true);

            toolBar.RenderTag(writer);

            NewToolBar();

            AddButton("undo", "撤消");
            AddButton("redo", "恢复");
            AddButton("bold", "粗体", true);
            AddButton("italic", "斜体");
            AddButton("underline", "下划线");
            AddButton("fontColor", "文字颜色");
            AddButton("bgColor", "背景颜色");
            AddButton("justifyLeft", "左对齐", true);
            AddButton("justifyCenter", "居中对齐");
            AddButton("justifyRight", "右对齐");
            AddButton("justifyFull", "两端对齐");
            if (ShowInsertImgButton)
            {
                AddButton("insertImg", "插入图片", true);
            }
            AddButton("insertLink", "插入链接");
            AddButton("insertTable", "插入表格");
            if (ShowInsertTextArea)
            {
                AddButton("insertTextArea", "插入文本框");
            }
            if (ShowImgJustify)
            {
                AddButton("imgJustify", "图片排版", true);
            }
            AddButton("togglePara", "文章排版");
            AddButton("toggleHtml", "显示源代码", true);

            toolBar.RenderTag(writer);
        }

        private void AddButton(string name, string hint)
        {
            AddButton(name, hint, false);
        }

        /// <summary>
        /// Builds the skin-relative icon path from the command name; for example, "bold" gives
        /// "htmlEditor/editor/bold.gif".
        /// </summary>
        private static string GetSkinImage(string name)
        {
            return string.Format("htmlEditor/editor/{0}.gif", name);
        }

        /// <summary>
        /// Adds the item to the current bar and registers it for the script under its RealName.
        /// Buttons and images both go through here.
        /// </summary>
        private void AddItem(ToolItem item, string name)
        {
            toolBar.AddItem(item);
            commands.Add(item.RealName, name);
        }

        /// <summary>
        /// The name serves as the control name, the icon file and the command; hint becomes the
        /// button's Hint text.
        /// </summary>
        private void AddButton(string name, string hint, bool beginGroup)
        {
            ToolButton toolButton = CreateControl<ToolButton>();
            toolButton.Name = name;
            toolButton.SkinName = cSkinName;
            toolButton.SkinIcon = GetSkinImage(name);
            toolButton.Hint = hint;
            toolButton.BeginGroup = beginGroup;

            AddItem(toolButton, name);
        }

        /// <summary>
        /// Unlike AddButton, this sets no Name or Hint on the image; only its skin image, width and
        /// grouping are set before it is registered.
        /// </summary>
        private void AddImage(string name, int width, bool beginGroup)
        {
            ToolImage toolImage = CreateControl<ToolImage>();

            toolImage.SkinName = cSkinName;
            toolImage.SkinImage = GetSkinImage(name);
            toolImage.Width = width;
            toolImage.BeginGroup = beginGroup;

            AddItem(toolImage, name);
        }

        /// <summary>
        /// A separator goes onto the bar without an entry in commands.
        /// </summary>
        private void AddSeperator()
        {
            ToolSeperator seperator = CreateControl<ToolSeperator>();

            toolBar.AddItem(seperator);
        }
        #endregion
        #endregion
    }
}
