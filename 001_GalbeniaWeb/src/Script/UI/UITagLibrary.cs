namespace Galbenia.Web.Script.UI {
    /// <summary>
    /// 页面标签库。
    /// 包含了所有可在脚本中使用的UI标签。
    /// </summary>
    public class UITagLibrary : TagLibrary {
        /* 构造函数。
        */
        public UITagLibrary() {
            //Page 页面
            RegisterTag("Page", typeof(PageTag));
            //Script 脚本引用
            RegisterTag(typeof(Script));
            //Meta META
            RegisterTag(typeof(Meta));
            //Label 文本标签
            RegisterTag("Label", typeof(LabelTag));
            //Title 标题
            RegisterTag(typeof(Title));
            //TextLabel 文本 
            RegisterTag(typeof(TextLabel));
            //HSpacer 横向空白
            RegisterTag(typeof(HSpacer));
            //VSpacer 纵向空白
            RegisterTag(typeof(VSpacer));
            //SDIPanel SDI面板
            RegisterTag(typeof(SDIPanel));
            //MDIPanel MDI面板
            RegisterTag(typeof(MDIPanel));


            //Button 按钮
            RegisterTag(typeof(Button));
            //TextEdit 文本编辑框
            RegisterTag(typeof(TextEdit));
            //PasswordEdit 密码编辑框
            RegisterTag(typeof(PasswordEdit));
            //NumberEdit 数值编辑框
            RegisterTag(typeof(NumberEdit));
            //ButtonEdit 按钮编辑框
            RegisterTag(typeof(ButtonEdit));
            //SelectorEdit 选择编辑框
            RegisterTag(typeof(SelectorEdit));
            //DateEdit 日期编辑框
            RegisterTag(typeof(DateEdit));
            //DateLimitEdit 限制范围的日期编辑控件
            RegisterTag(typeof(DateLimitEdit));
            //DateTimeEdit 日期时间编辑框
            RegisterTag(typeof(DateTimeEdit));
            //TimeEdit 时间编辑框
            RegisterTag(typeof(TimeEdit));
            //SpinEdit 数值数放编辑框
            RegisterTag(typeof(SpinEdit));
            //DropDownEdit 下拉编辑框
            RegisterTag(typeof(DropDownEdit));
            //ImageDropDownEdit 图片下拉编辑框
            RegisterTag(typeof(ImageDropDownEdit));
            //MemoEdit 备忘录编辑框
            RegisterTag(typeof(MemoEdit));
            //CheckBoxList 复选框组
            RegisterTag(typeof(CheckBoxList));
            //RadioButtonList  单选框组
            RegisterTag(typeof(RadioButtonList));
            //FileEdit 文件编辑框
            RegisterTag(typeof(FileEdit));
            //FileUpload 文件上传按钮
            RegisterTag(typeof(FileUpload));
            //HiddenField 隐藏域
            RegisterTag(typeof(HiddenField));
            //ImageButton 图片按钮
            RegisterTag(typeof(ImageButton));
            //CheckBox 复选框
            RegisterTag(typeof(CheckBox));
            //RadioButton 单选框
            RegisterTag(typeof(RadioButton));

            //ListItem 列表项
            RegisterTag(typeof(ListItem));
            //ListBox 列表框
            RegisterTag(typeof(ListBox));


            // Grid 表格
            RegisterTag(typeof(Grid));
            //Column通用列           
            RegisterTag(typeof(Column));
            //TextColumn 文本列
            RegisterTag(typeof(TextColumn));
            //NumberColumn 数值列
            RegisterTag(typeof(NumberColumn));
            //PercentColumn 数值列
            RegisterTag(typeof(PercentColumn));
            //DateColumn 日期列
            RegisterTag(typeof(DateColumn));
            //DateTimeColumn 日期时间列
            RegisterTag(typeof(DateTimeColumn));
            //SelectorColumn 选择列
            RegisterTag(typeof(SelectorColumn));
            //CheckBoxColumn 选中列
            RegisterTag(typeof(CheckBoxColumn));
            //DropDownColumn 下拉列
            RegisterTag(typeof(DropDownColumn));
            //HyperLinkColumn 超链接列
            RegisterTag(typeof(HyperLinkColumn));
            //ButtonColumn 按钮列
            RegisterTag(typeof(ButtonColumn));
            //MemoColumn 备忘列
            RegisterTag(typeof(MemoColumn));
            //DynamicColumn 动态列
            RegisterTag(typeof(DynamicColumn));
            //MultiSelectColumn 多选列
            RegisterTag(typeof(MultiSelectColumn));
            //RowDeleter 行删除器
            RegisterTag(typeof(RowDeleteColumn));
            // Image 图片
            RegisterTag(typeof(ImageColumn));
            // ImageList 图片列
            RegisterTag(typeof(ImageListColumn));

            // Pager 翻页器
            RegisterTag(typeof(Pager));

            //HPanel 横向面板
            RegisterTag(typeof(HPanel));
            //VPanel 纵向面板
            RegisterTag(typeof(VPanel));

            //OkButton 确认按钮
            RegisterTag(typeof(OkButton));
            //CancelButton 取消按钮
            RegisterTag(typeof(CancelButton));
            //CloseButton 关闭按钮
            RegisterTag(typeof(CloseButton));
            //OkCancelButton 确认、取消按钮
            RegisterTag(typeof(OkCancelButton));
            //SpeedButton 工具按钮
            RegisterTag(typeof(SpeedButton));

            //MenuBar 菜单栏
            RegisterTag(typeof(MenuBar));
            //MenuItem 菜单项
            RegisterTag(typeof(MenuItem));
            //DynamicMenuItem 动态菜单
            RegisterTag(typeof(DynamicMenu));
            //PopupMenu弹出菜单
            RegisterTag(typeof(PopupMenu));
            //Hotkey 热键
            RegisterTag(typeof(Hotkey));

            //Style 页面样式
            RegisterTag(typeof(Style));

            //HtmlPanel 面板
            RegisterTag(typeof(HtmlPanel));
            // HtmlLabel goes through the type-only overload like most entries here, so its tag
            // name comes from RegisterTag's handling of the type, not from a string given in this
            // constructor. Only Page, Label, Object, WebService, Run, ReportAction, Field and
            // IMStatus are given their tag names explicitly, because those names differ from their
            // class names. For example, "Label" maps to LabelTag, while HtmlLabel keeps its own
            // type as the key. Renaming the HtmlLabel class may therefore change the tag that page
            // scripts must write.
            RegisterTag(typeof(HtmlLabel));
            //Image图片
            RegisterTag(typeof(Image));
            //iFrame 内嵌窗体
            RegisterTag(typeof(IFrame));

            //PageControl 分页控制器
            RegisterTag(typeof(PageControl));
            //TabPage 标签页
            RegisterTag(typeof(TabPage));
            //TreeView 树视图
            RegisterTag(typeof(TreeView));
            //TreeNode 树节点
            RegisterTag(typeof(TreeNode));
            //NavTreeView 树导航条
            RegisterTag(typeof(NavTreeView));
            //NavTreeNode 树导航条节点
            RegisterTag(typeof(NavTreeNode));
            //ServerStatus 服务器运行状态
            RegisterTag(typeof(ServerStatus));

            //Object对象运行标签
            RegisterTag("Object", typeof(ObjectTag));

            //CPrintOCX 中文打印控件
            RegisterTag(typeof(CPrintOCX));
            //CPrintWriteData 中文打印机数据发送区
            RegisterTag(typeof(CPrintWriteData));
            //BarcodePrint 条码打印控件签
            RegisterTag(typeof(BarcodePrint));
            //PosPrint 小票打印
            RegisterTag(typeof(PosPrint));
            //ServerRedirect 服务器重定向
            RegisterTag(typeof(ServerRedirect));
            //ToolBar 工具栏
            RegisterTag(typeof(ToolBar));
            //ToolButton 工具按钮
            RegisterTag(typeof(ToolButton));
            //ToolSeperator 工具栏分隔符
            RegisterTag(typeof(ToolSeperator));
            //ToolSpacer 工具栏空白
            RegisterTag(typeof(ToolSpacer));
            //ToolImage 工具栏图片
            RegisterTag(typeof(ToolImage));
            //ToolSpeedButton 工具栏速按钮
            RegisterTag(typeof(ToolSpeedButton));
            //LargeToolBar 大尺寸工具栏
            RegisterTag(typeof(LargeToolBar));
            //LargeToolButton 大尺寸工具按钮
            RegisterTag(typeof(LargeToolButton));
            //ToolTextButton 工具栏文本按钮
            RegisterTag(typeof(ToolTextButton));
            //LargeToolText 工具栏的文本
            RegisterTag(typeof(ToolText));
            //ControlItem 控件项
            RegisterTag(typeof(ControlItem));
            //CustomToolBar 自定义工具栏
            RegisterTag(typeof(CustomToolBar));
            //StatusBar 状态栏
            RegisterTag(typeof(StatusBar));

            //NavBar 工具栏
            RegisterTag(typeof(NavBar));
            //NavGroup 工具栏组
            RegisterTag(typeof(NavGroup));
            //SmallNavItem 小尺寸工具栏项
            RegisterTag(typeof(SmallNavItem));
            //LargeNavItem 大尺寸工具栏项
            RegisterTag(typeof(LargeNavItem));
            //CustomNavGroup 自定义工具栏组
            RegisterTag(typeof(CustomNavGroup));

            //HtmlEditor 富文本编辑器
            RegisterTag(typeof(HtmlEditor));
            //VerificationCode 验证码输入框
            RegisterTag(typeof(VerificationCode));

            //Chart 图表
            RegisterTag(typeof(Chart));

            //日程安排标签
            RegisterTag(typeof(Scheduler));

            // 日历控件
            RegisterTag(typeof(Calendar));

            //FlashChart 图表
            RegisterTag(typeof(FlashChart));
            //MediaPlayer播放器
            RegisterTag(typeof(MediaPlayer));

            // silverlight声明标签
            RegisterTag(typeof(Silverlight));

            //WebService服务接口
            RegisterTag("WebService", typeof(WebServiceTag));

            //Invoker类方法调用器               
            RegisterTag("Run", typeof(Galbenia.Web.Script.Core.RunTag));
            //ReportAction 报表动作
            RegisterTag("ReportAction", typeof(Galbenia.Web.Script.Actions.Report));
            //MasterFields 主表列
            RegisterTag(typeof(Galbenia.Web.Script.Actions.MasterFields));
            //DetailFields 子表列
            RegisterTag(typeof(Galbenia.Web.Script.Actions.DetailFields));
            //Field指定显示的列
            RegisterTag("Field", typeof(Galbenia.Web.Script.Actions.ReportField));
            //HBlock
            RegisterTag(typeof(Galbenia.Web.Script.Content.HBlock));
            //Block
            RegisterTag(typeof(Galbenia.Web.Script.Content.Block));
            //VBlock
            RegisterTag(typeof(Galbenia.Web.Script.Content.VBlock));

            // 图片下拉列
            RegisterTag(typeof(ImageDropDownColumn));

            // 音乐播放器
            RegisterTag(typeof(Galbenia.Web.Script.Content.MusicPlayer));

            // 提示栏
            RegisterTag(typeof(HintBlock));

            // 垂直分割线
            RegisterTag(typeof(VSplitter));
            // 水平分割线
            RegisterTag(typeof(HSplitter));

            // im状态标签，用于显示用户在线状态icon
            RegisterTag("IMStatus", typeof(IMStatusTag));

            // im状态图片列
            RegisterTag(typeof(IMStatusColumn));
            // 下拉列 带复选框
            RegisterTag(typeof(DropDownCheckBoxList));
        }
    }
}
