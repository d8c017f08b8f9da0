/*
 * Shows an image on which the user places, moves and deletes markers of three types, and keeps the
 * marker list as a JSON string in a form data field. OnApplyTemplate fetches the template parts
 * and fills the palette stackPanel with one item per entry of the static markTypes table. It then
 * parses value into markers and places each one over the image by margin. Pressing a palette item,
 * which lies beyond root's width or height, adds a copy to root as a new marker; pressing a placed
 * marker moves that marker. On release the position is stored as a fraction of the image size.
 * DataBind reloads markers from the data controller, and SaveData turns them back into JSON.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Galbenia.Windows.Controls;
using Galbenia.Web.Ajax;
using CarpaClient.Utils;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Control = Galbenia.Windows.Controls.Control;
using MenuItem = Galbenia.Windows.Controls.MenuItem;

namespace CarpaClient.Controls
{
    /// <summary>
    /// 标识控件
    /// </summary>
    public class MarkerControl : Control, IControl, IFormInject, IDataBoundControl
    {
        #region field

        //内部变量
        StackPanel stackPanel = new StackPanel();
        /// <summary>
        /// Fetched from the template part "Root" by GetControls; placed markers live among its
        /// children and its Width and Height measure every position.
        /// </summary>
        Grid root = new Grid();
        Form form;
        /// <summary>
        /// The bound value, expected to be a JSON array string; null or an empty string means there
        /// are no markers.
        /// </summary>
        object value;
        string dataField;
        /// <summary>
        /// Set by a left press and cleared on release; marker_MouseMove does nothing while it is
        /// false.
        /// </summary>
        private bool IsDrag = false;
        /// <summary>
        /// True when the press lies inside root's width and height, meaning an existing marker is
        /// moved rather than a palette item copied.
        /// </summary>
        private bool IsInMap = false;

        /// <summary>
        /// The placed markers, each also a child of root; SaveData serializes exactly this list.
        /// </summary>
        List<MarkerItem> markers = new List<MarkerItem>();

        //保存所有标识类型数组
        static Dictionary<MarkerType, MarkerItemType> markTypes;

        //标识类型的图片
        Galbenia.Windows.Controls.Image imgPhoto;

        /// <summary>
        /// Keeps an ImageSource value that could not be applied because imgPhoto did not yet exist;
        /// InitialMarkerControlTypes applies it later, or a default image when it is null.
        /// </summary>
        string imgurl;

        /// <summary>
        /// Rebuilt by InitPopMenu on every right-click.
        /// </summary>
        private PopupMenu popmenu;

        //拖动起始点（相对imgPhoto的）
        double beginX;
        //拖动起始点（相对imgPhoto的）
        double beginY;

        /// <summary>
        /// The marker being dragged, or the one last right-clicked; the release handler and the
        /// delete menu act on it.
        /// </summary>
        MarkerItem DragMarkerItem;

        #endregion

        /// <summary>
        /// 初始化标识类型集合
        /// </summary>
        static MarkerControl()
        {
            // A static constructor runs once for the type, so every MarkerControl shares the same
            // three marker types.
            markTypes = new Dictionary<MarkerType, MarkerItemType>();
            AddMarkerTypes();
        }

        /// <summary>
        ///  构造函数
        ///  初始化标识控件
        /// </summary>
        public MarkerControl()
        {
            this.DefaultStyleKey = typeof(MarkerControl);
        }

        #region IDataBoundControl members
        /// <summary>
        /// 设置指定控件的值到关联的表单的数据控制器上
        /// </summary>
        /// <param name="dataController"></param>
        void IDataBoundControl.SaveData(IFormDataController dataController, bool ignoreValidation)
        {
            // The markers are serialized every time, but the result is written only when DataField
            // is set.
            string value = SaveData();
            if (!string.IsNullOrEmpty(DataField))
            {
                dataController.SetValue(DataField, value);
            }
        }
        /// <summary>
        /// 从表单数据控制器获取数据并绑定到指定控件上
        /// </summary>
        /// <param name="dataController"></param>
        void IDataBoundControl.DataBind(IFormDataController dataController)
        {
            // Without a DataField nothing is loaded and the markers already shown stay in place.
            if (string.IsNullOrEmpty(this.DataField)) return;

            this.value = dataController.GetValue(this.DataField);

            //清空之前图片上的标识
            foreach (MarkerItem item in markers)
            {
                root.Children.Remove(item);
            }
            markers.Clear();

            // BindMarkItems places nothing while imgPhoto is null, before the template has been
            // applied; OnApplyTemplate runs these same two steps again later.
            GetMarkerOption();
            BindMarkItems();
        }
        #endregion

        #region IFormBound members
        /// <summary>
        /// 把指定的Form注入到标识控件中去
        /// </summary>
        /// <param name="form"></param>
        void IFormInject.SetForm(Form form)
        {
            this.form = form;
        }
        #endregion

        public string DataField
        {
            get { return this.dataField; }
            set
            {
                this.dataField = value;
            }
        }

        /// <summary>
        /// 控件是否可见
        /// </summary>
        public bool IsVisible
        {
            get { return UIUtils.GetElementVisible(this); }
            set { UIUtils.SetElementVisible(this, value); }
        }

        /// <summary>
        /// 控件所属Form
        /// </summary>
        public Form Form
        {
            get
            {
                return UIUtils.GetForm(this, ref form);
            }
        }

        /// <summary>
        /// 控件是否能获得焦点
        /// </summary>
        public bool CanFocus
        {
            get
            {
                //must be false to escape to browser to focus the next control
                return false;
            }
        }

        bool IControl.Focus()
        {
            return base.Focus();
        }

        /// <summary>
        /// 图片的路径
        /// </summary>
        public string ImageSource
        {
            get
            {
                return this.imgPhoto.Url;

            }
            set
            {
                // Before OnApplyTemplate imgPhoto is null, so the assignment throws and the value
                // is kept in imgurl for InitialMarkerControlTypes to apply.
                try
                {
                    this.imgPhoto.Url = value;
                }
                catch (Exception)
                {
                    this.imgurl = value;
                }
                
            }
        }

        #region SilverLigth Control member

        /// <summary>
        /// Gets or sets the name of a control.
        /// </summary>
        /// <value></value>
        string IControl.Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the control is enabled.
        /// </summary>
        bool IControl.IsEnabled
        {
            get { return base.IsEnabled; }
            set { base.IsEnabled = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control is a tab stop.
        /// </summary>
        /// <value><c>true</c> if this instance is tab stop; otherwise, <c>false</c>.</value>
        bool IControl.IsTabStop
        {
            get { return base.IsTabStop; }
            set { base.IsTabStop = value; }
        }

        /// <summary>
        /// Gets or sets a width.
        /// </summary>
        /// <value></value>
        double IControl.Width
        {
            get { return base.Width; }
            set { base.Width = value; }
        }

        /// <summary>
        /// Gets or sets a Height.
        /// </summary>
        /// <value></value>
        double IControl.Height
        {
            get { return base.Height; }
            set { base.Height = value; }
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// 序列化想要保存的集合
        /// </summary>
        /// <returns></returns>
        public string SaveData()
        {
            // Each marker becomes one object with type, X and Y as fractions of the image size,
            // Name and Url, and the whole list is serialized as a JSON array.
            IHashObject ho = new HashObject();
            IHashObjectList hol = new HashObjectList();
            IHashObject ho1;


            foreach (MarkerItem item in markers)
            {
                ho1 = new HashObject();
                ho1["type"] = item.Type;
                ho1["X"] = item.PointX;
                ho1["Y"] = item.PointY;
                ho1["Name"] = item.Name;
                ho1["Url"] = item.ImgUrl;
                hol.Add(ho1);
            }

            JavaScriptSerializer jss = JavaScriptSerializer.CreateInstance();
            return jss.Serialize(hol);
        }

        public void GetMarkerOption()
        {

            List<MarkerItem> markerlist = new List<MarkerItem>();

            IHashObject itobj = new HashObject();


            // Null or an empty string clears all markers; any other value is parsed as a JSON
            // array with one MarkerItem built per element.
            if (value == null || value.Equals(""))
            {
                //清空之前图片上的标识
                foreach (MarkerItem item in markers)
                {
                    root.Children.Remove(item);
                }
                markers.Clear();
            }
            else
            {
                itobj["data"] = JavaScriptSerializer.CreateInstance().DeserializeObject(value as string);
                // The foreach casts each parsed element to HashObject, so the data must be a list
                // of such objects.
                foreach (HashObject a in itobj["data"] as IList)
                {
                    markerlist.Add(new MarkerItem(a));
                }
                // The old items are not taken off root here; DataBind removes them before calling
                // this method.
                this.markers = markerlist;
            }
        }

        #endregion

        #region Private method

        /// <summary>
        /// The image and root are fixed at 437 by 220, the size GetMargin and the drop checks
        /// measure against.
        /// </summary>
        private void InitialMarkerControlTypes()
        {
            imgPhoto.UrlKind = UrlKind.Absolute;
            ImageSource = this.imgurl ?? "~/images/testimg.png";
            this.imgPhoto.Width = 437;
            this.imgPhoto.Height = 220;
            root.Width = 437;
            root.Height = 220;

            //绑定标识集合数据到该控件
            MarkerItem DragMarkerItem_t;
            foreach (var item in markTypes)
            {
                // Palette items get the same mouse handlers as placed markers; a press on one
                // starts a copy because it lies outside root's area.
                DragMarkerItem_t = new MarkerItem(
                    item.Key,
                    item.Value.name,
                    item.Value.Url);
                BindMarkerItemEvent(DragMarkerItem_t);

                DragMarkerItem_t.Margin = new Thickness(10, 5, 0, 5);
                stackPanel.Children.Add(DragMarkerItem_t);
            }
        }
        /// <summary>
        /// 加载xaml
        /// </summary>
        private void GetControls()
        {
            stackPanel = this.GetTemplateChild("stackPanel") as StackPanel;
            imgPhoto = this.GetTemplateChild("imgPhoto") as Galbenia.Windows.Controls.Image;
            root = this.GetTemplateChild("Root") as Grid;
        }

        /// <summary>
        /// 初始化标识控件的标识类型集合
        /// </summary>
        private static void AddMarkerTypes()
        {
            markTypes.Clear();
            MarkerItemType markerTypeUp = new MarkerItemType(MarkerType.Up, "上凸", "images/upimg.png");
            MarkerItemType markerTypeDown = new MarkerItemType(MarkerType.Down, "下陷", "images/dwon.png");
            MarkerItemType markerTypeWound = new MarkerItemType(MarkerType.Wound, "刮伤", "images/imgthree.png");

            markTypes.Add(MarkerType.Up, markerTypeUp);
            markTypes.Add(MarkerType.Down, markerTypeDown);
            markTypes.Add(MarkerType.Wound, markerTypeWound);
        }

        /// <summary>
        /// 根据已加载的标识数据集合
        /// 绑定事件 当有值的情况下
        /// </summary>
        private void BindMarkItems()
        {
            if (markers.Count == 0) return;
            foreach (MarkerItem item in markers)
            {
                // Every marker goes into root's column 0 and is positioned only by its margin.
                Grid.SetColumn(item, 0);
                // Returning here ends the whole loop, so no marker is placed while the image part
                // is missing.
                if (imgPhoto == null) return;
                item.Margin = GetMargin(item);
                BindMarkerItemEvent(item);

                // A marker that already has a parent is removed from root before it is added, so
                // binding again does not add it twice.
                if (item.Parent != null)
                {
                    root.Children.Remove(item);
                }
                root.Children.Add(item);
            }
        }

        /// <summary>
        /// 计算标识在图片上的margin值
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private Thickness GetMargin(MarkerItem item)
        {
            // With PointX 0.5 and PointY 0.25 on a 437 by 220 root, left is 218.5 and top is 55;
            // the right and bottom margins also subtract 45, giving 173.5 and 120.
            double left = root.Width * item.PointX;
            double top = root.Height * item.PointY;

            return new Thickness(left, top, root.Width - left - 45, root.Height - top - 45);
        }

        /// <summary>
        /// 绑定标识控件的事件
        /// </summary>
        /// <param name="markeritem"></param>
        private void BindMarkerItemEvent(MarkerItem markeritem)
        {
            markeritem.MouseEnter += new MouseEventHandler(marker_MouseEnter);
            markeritem.MouseLeftButtonDown += new MouseButtonEventHandler(marker_MouseLeftButtonDown);
            markeritem.MouseLeftButtonUp += new MouseButtonEventHandler(marker_MouseLeftButtonUp);
            markeritem.MouseMove += new MouseEventHandler(marker_MouseMove);
            markeritem.MouseRightButtonDown += new MouseButtonEventHandler(DragMarkerItem_MouseRightButtonDown);
        }

        /// <summary>
        /// 初始化弹出菜单
        /// </summary>
        private void InitPopMenu()
        {
            // A new menu with a single delete item is created for each right-click.
            popmenu = this.Form.CreateControl<PopupMenu>();
            popmenu.Width = 20;
            MenuItem menuitem = new MenuItem { Text = "删除标识" };
            menuitem.MouseLeftButtonUp += new MouseButtonEventHandler(menu_MouseLeftButtonUp);
            popmenu.Items.Add(menuitem);
        }

        /// <summary>
        /// 复制控件，解决拖拉时出现缠绕
        /// </summary>
        private void CopyDragMarkerItem(MarkerItem curMarkItem)
        {
            // The copy takes the pressed item's type and image, has an empty name and starts at
            // the press point.
            DragMarkerItem = new MarkerItem(curMarkItem.Type, string.Empty, curMarkItem.ImgUrl);
            DragMarkerItem.Cursor = Cursors.Hand;
            DragMarkerItem.Margin = new Thickness(beginX, beginY, imgPhoto.Width - beginX - 45, imgPhoto.Height - beginY - 45);
        }

        #endregion

        //初始化
        /// <summary>
        /// 加载模板时执行 （初始化窗体）
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            GetControls();
            InitialMarkerControlTypes();
            GetMarkerOption();
            BindMarkItems();
        }

        //事件

        /// <summary>
        /// 标识按钮的鼠标进入事件
        /// 鼠标变成小手状
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void marker_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as MarkerItem).Cursor = Cursors.Hand;
        }

        /// <summary>
        /// 鼠标移动事件
        /// 按下按钮后移动处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void marker_MouseMove(object sender, MouseEventArgs e)
        {
            if (!IsDrag)
            {

                return;
            }

            double moveX = e.GetPosition(imgPhoto).X;
            double moveY = e.GetPosition(imgPhoto).Y;


            //复制matrix后修改偏移量再重新赋值
            Matrix m = (DragMarkerItem.RenderTransform as MatrixTransform).Matrix;
            // Only the RenderTransform offset changes while the Margin stays fixed; beginX and
            // beginY then follow the pointer, so each move adds just its delta, for example 100 to
            // 112 adds 12.
            m.OffsetX += moveX - beginX;
            m.OffsetY += moveY - beginY;
            DragMarkerItem.RenderTransform = new MatrixTransform { Matrix = m };

            beginX = moveX;
            beginY = moveY;
        }

        /// <summary>
        /// 鼠标左键按下事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void marker_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            IsDrag = true;

            beginX = e.GetPosition(root).X;
            beginY = e.GetPosition(root).Y;

            // A press inside root's size is on a placed marker; any other press comes from the
            // palette.
            if (beginX < root.Width && beginY < root.Height)
                IsInMap = true;


            if (!IsInMap)
            {
                // At most 100 markers: a palette press beyond that shows a message and cancels the
                // drag before anything is copied.
                if (markers.Count >= 100)
                {
                    Galbenia.Windows.Common.MessageBox.Show("标识数量已达上限,不能再添加新的标识!");
                    IsDrag = false;
                    return;
                }
                MarkerItem item = sender as MarkerItem;
                CopyDragMarkerItem(item);
                root.Children.Add(DragMarkerItem);
                markers.Add(DragMarkerItem);
                BindMarkerItemEvent(DragMarkerItem);
            }
            else
            {
                DragMarkerItem = sender as MarkerItem;
            }

            // Capturing the mouse keeps the move and release events on this marker while the
            // pointer leaves it.
            DragMarkerItem.CaptureMouse();
        }

        /// <summary>
        /// 鼠标左键被释放事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void marker_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // beginX and beginY hold the last pointer position; a release within 10 units of
            // root's right or bottom edge, or left of or above its origin, deletes the dragged
            // marker.
            if (beginX >= root.Width - 10 || beginY >= root.Height - 10 || beginX < 0 || beginY < 0)
            {
                markers.Remove(DragMarkerItem);
                root.Children.Remove(DragMarkerItem);

                IsInMap = false;
                IsDrag = false;
            }
            else
            {
                Matrix dm = (DragMarkerItem.RenderTransform as MatrixTransform).Matrix;
                // The position is the margin plus the drag offset, divided by root's size and
                // rounded to four decimals through format and parse; margin 100 plus offset 30 on
                // width 437 gives 0.2975.
                DragMarkerItem.PointX = double.Parse(((DragMarkerItem.Margin.Left + dm.OffsetX) / root.Width).ToString("0.0000"));
                DragMarkerItem.PointY = double.Parse(((DragMarkerItem.Margin.Top + dm.OffsetY) / root.Height).ToString("0.0000"));

                IsInMap = false;
                IsDrag = false;
                DragMarkerItem.ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// 弹出菜单中选项的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void menu_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Acts on the marker last right-clicked, which DragMarkerItem_MouseRightButtonDown
            // stored.
            root.Children.Remove(DragMarkerItem);
            markers.Remove(DragMarkerItem);
        }

        void DragMarkerItem_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A right-click beyond root's width opens no menu, so palette items cannot be deleted.
            if (e.GetPosition(root).X > root.Width)
                return;
            InitPopMenu();
            popmenu.PopupAt(e.GetPosition(null));
            DragMarkerItem = sender as MarkerItem;
        }
    }
}
