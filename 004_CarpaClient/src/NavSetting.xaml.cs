/*
 * Lets the user arrange, add, delete, save and reset the icon buttons of one navigation canvas,
 * and copy that layout to other users. Initialize builds the canvas from the stored button list
 * through AddButtonIntoCanvas, which also appends a hidden delete marker at the top-left corner.
 * The three mouse handlers share the drag fields: button-down captures the pointer, move shifts
 * the button and shows the marker, and button-up clamps the button inside the canvas. A button
 * dropped on the marker's corner is removed. Save, OK and copy all read the canvas back through
 * GetButtonsConfig into the same keys AddButtonIntoCanvas reads, and send them to SaveIconConfig.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using Carpa.Net;
using CarpaClient;
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.CreateMenu;
using Button = Galbenia.Windows.Controls.Button;
using Label = Galbenia.Windows.Controls.Label;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient
{
    [WebServiceProxyType(typeof(NavPageServiceProxy))]
    public partial class NavSetting : Form
    {

        /// <summary>
        /// Set by the button-down handler and cleared on button-up; the move handler only moves the
        /// element while this is true.
        /// </summary>
        bool trackingMouseMove = false;
        /// <summary>
        /// Last pointer position, taken relative to the root (GetPosition(null)), so each move
        /// event can compute the offset since the previous event.
        /// </summary>
        System.Windows.Point mousePoint = new System.Windows.Point(0, 0);
        /// <summary>
        /// Stored button configurations passed to the constructor; they are turned into buttons
        /// only when Initialize runs.
        /// </summary>
        System.Collections.IList list;
        /// <summary>
        /// Canvas height, applied in Initialize and also used by SetDragArea as the basis for the
        /// lowest allowed top.
        /// </summary>
        double height;
        /// <summary>
        /// Canvas width, applied in Initialize and also used by SetDragArea as the basis for the
        /// rightmost allowed left.
        /// </summary>
        double width;
        /// <summary>
        /// Key under which the layout is saved, and the value RestoreIcons switches on to pick a
        /// default set.
        /// </summary>
        string navName;
        /// <summary>
        /// Only stores the arguments before InitializeComponent; sizing the canvas and creating the
        /// buttons waits for Initialize.
        /// </summary>
        public NavSetting(System.Collections.IList buttonsList,double canvasHeight, double canvasWidth,string navName)
        {
            this.list = buttonsList;
            this.height = canvasHeight;
            this.width = canvasWidth;
            this.navName = navName;
            InitializeComponent();
        }

        /// <summary>
        /// Typed view of the base form's service, cast to the proxy type named in the
        /// WebServiceProxyType attribute on the class.
        /// </summary>
        public new NavPageServiceProxy Service
        {
            get
            {
                return (NavPageServiceProxy)base.Service;
            }
        }


        /// <summary>
        /// Runs the base initialization first, then sizes the canvas from the constructor values
        /// and rebuilds its children from the stored list.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.canvas.Height = height;
            this.canvas.Width = width;
            this.AddButtonIntoCanvas(this.list, this.canvas);
        }

        /// <summary>
        /// Starts a drag: records the pointer position, turns tracking on and captures the mouse,
        /// so move and up events keep reaching this element even when the pointer leaves it.
        /// </summary>
        private void GraspMovableImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.FrameworkElement element = sender as System.Windows.FrameworkElement;
            mousePoint = e.GetPosition(null);
            trackingMouseMove = true;
            element.CaptureMouse();
            element.Cursor = System.Windows.Input.Cursors.Hand;
        }

        /// <summary>
        /// Moves the dragged element by the pointer's offset since the previous event. For example,
        /// if the last point was (100, 50) and the pointer is now at (110, 45), Top drops by 5 and
        /// Left rises by 10. No clamping happens here; the element can leave the canvas until the
        /// button is released.
        /// </summary>
        private void GraspMovableImage_MouseMove(object sender, MouseEventArgs e)
        {
            System.Windows.FrameworkElement element = sender as System.Windows.FrameworkElement;
            if (trackingMouseMove)
            {
                // Shows the delete marker while a drag is in progress, so the user can see where
                // to drop a button to remove it.
                GraspControls.AlsaLixage img = this.canvas.FindName("alsaLixg") as GraspControls.AlsaLixage;
                if (img != null)
                {
                    img.IsVisible = true;
                }

                double newVertical, newHorizontal;
                newVertical = e.GetPosition(null).Y - mousePoint.Y;
                newHorizontal = e.GetPosition(null).X - mousePoint.X;
                double top = (double)element.GetValue(Canvas.TopProperty) + newVertical;
                double left = (double)element.GetValue(Canvas.LeftProperty) + newHorizontal;
                element.SetValue(Canvas.TopProperty, top);
                element.SetValue(Canvas.LeftProperty, left);
                // Storing the new point makes the next event move by a fresh offset and not by the
                // total distance from where the drag started.
                mousePoint = e.GetPosition(null);
            }

        }

        /// <summary>
        /// Ends a drag. The element's position is clamped first, then tested against the delete
        /// zone; tracking, the marker, mouse capture and the cursor are reset in every case.
        /// </summary>
        private void GraspMovableImage_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            System.Windows.FrameworkElement element = sender as System.Windows.FrameworkElement;
            double t = (double)element.GetValue(Canvas.TopProperty);
            double l = (double)element.GetValue(Canvas.LeftProperty);
            // After clamping, both values are at least 0, so a drop beyond the top-left corner is
            // pulled back to 0 and falls inside the delete zone below.
            SetDragArea(ref t, ref l, element);
            // The delete zone is a top and a left between 0 and 2 inclusive, the corner where the
            // hidden marker sits. A button at (1, 0) is removed; one at (3, 0) stays.
            if (t >= 0 && t <= 2 && l >= -0 && l <= 2)
            {
                this.canvas.Children.Remove(element);
                // The delete marker is itself a child of the canvas, so a count below 2 means no
                // icon button is left. In that case the default set for this navigation name is
                // rebuilt.
                if (this.canvas.Children.Count < 2)
                {
                    MessageBox.Show("不能将所有图标删除，系统将自动为您恢复到默认状态！");
                    this.RestoreIcons();
                }
            }
            trackingMouseMove = false;
            GraspControls.AlsaLixage img = this.canvas.FindName("alsaLixg") as GraspControls.AlsaLixage;
            if (img != null)
            {
                img.IsVisible = false;
            }
            element.ReleaseMouseCapture();
            element.Cursor = null;
        }

        /// <summary>
        /// Clamps the position in place and writes it back to the element. With a height of 600 and
        /// a width of 800, top is kept within 0 to 480 and left within 0 to 700; a top of -30
        /// becomes 0 and a left of 750 becomes 700. The limits come from the canvas size fields,
        /// not from the element's own size.
        /// </summary>
        private void SetDragArea(ref double top, ref double left, FrameworkElement element)
        {
            if (top <= 0)
            {
                top = 0;
            }
            else if (top >= this.height - 120)
            {
                top = this.height - 120;
            }
            if (left <= 0)
            {
                left = 0;
            }
            else if (left >= this.width - 100)
            {
                left = this.width - 100;
            }
            element.SetValue(Canvas.TopProperty, top);
            element.SetValue(Canvas.LeftProperty, left);
        }

        /// <summary>
        /// Saves the current layout under the current user ID and the current version string, then
        /// closes the form.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Service.SaveIconConfig(this.navName, CarpaClient.UserInfo.UserID,
                                CarpaClient.SysData.TraDevVersion.ToString(), this.GetButtonsConfig());
            this.Close();
        }

        private System.Collections.IList GetButtonsConfig()
        {
            // Each entry holds the same keys that AddButtonIntoCanvas reads, so a saved list can
            // be passed back in to rebuild the same layout.
            System.Collections.IList buttonsConfig = new HashObjectList();
            // The delete marker is a AlsaLixage, not a Button, so it is taken off the canvas
            // before the loop casts every child to Button.
            GraspControls.AlsaLixage delImg = this.canvas.FindName("alsaLixg") as GraspControls.AlsaLixage;
            this.canvas.Children.Remove(delImg);
            // Each remaining child must be a Button whose Content is a AlsaLixage, as
            // AddButtonIntoCanvas and btnAdd_Click build them.
            foreach (System.Windows.Controls.Button button in this.canvas.Children)
            {
                IHashObject buttonConfig = new HashObject();
                // The button name, image, URL kind, tag, module tag and navigate URL all come from
                // the AlsaLixage content. The caption comes from the button's Tag, and the
                // position from the button's Canvas attached values.
                buttonConfig["btnname"] = (button.Content as GraspControls.AlsaLixage).BtnName;
                buttonConfig["btncaption"] = button.Tag;
                buttonConfig["btntop"] = button.GetValue(Canvas.TopProperty);
                buttonConfig["btnleft"] = button.GetValue(Canvas.LeftProperty);
                buttonConfig["urlkind"] = (button.Content as GraspControls.AlsaLixage).UrlKind;
                buttonConfig["image"] = (button.Content as GraspControls.AlsaLixage).Url;
                buttonConfig["tag"] = (button.Content as GraspControls.AlsaLixage).Tag;
                buttonConfig["moduletag"] = (button.Content as GraspControls.AlsaLixage).ModuleTag;
                buttonConfig["navigateurl"] = (button.Content as GraspControls.AlsaLixage).Label;
                buttonsConfig.Add(buttonConfig);
            }
            // The marker is put back so the window can go on being edited.
            if (delImg != null)
            {
                this.canvas.Children.Add(delImg);
            }
            return buttonsConfig;
        }
        /// <summary>
        /// Clears the canvas and then creates one draggable button per entry. Missing keys fall
        /// back to defaults: an empty string for text, 0 for position and Absolute for the URL
        /// kind. Because everything is cleared first, the delete marker is created again at the
        /// end, after every button.
        /// </summary>
        internal void AddButtonIntoCanvas(System.Collections.IList buttonList, Canvas canvas)
        {
            canvas.Children.Clear();

            foreach (IHashObject item in buttonList)
            {
                System.Windows.Controls.Button button = new System.Windows.Controls.Button();
                button.Style = this.Resources["ImageButtonStyle"] as System.Windows.Style;
                button.Tag = item.GetValue<string>("btncaption", String.Empty);
                // Hover click mode, with the same three drag handlers wired as in btnAdd_Click, so
                // buttons loaded from configuration and newly added ones behave alike.
                button.ClickMode = ClickMode.Hover;
                button.SetValue(Canvas.LeftProperty, item.GetValue<double>("btnleft", 0));
                button.SetValue(Canvas.TopProperty, item.GetValue<double>("btntop", 0));
                button.MouseLeftButtonDown += this.GraspMovableImage_MouseLeftButtonDown;
                button.MouseMove += this.GraspMovableImage_MouseMove;
                button.MouseLeftButtonUp += this.GraspMovableImage_MouseLeftButtonUp;
                GraspControls.AlsaLixage img = new GraspControls.AlsaLixage();
                img.Height = 90;
                img.Width = 90;
                img.Url = item.GetValue<string>("image", String.Empty);
                img.UrlKind = item.GetValue<UrlKind>("urlkind", UrlKind.Absolute);
                img.Tag = item.GetValue<string>("tag", String.Empty);
                // ModuleTag is set only when the stored value is non-empty, so a missing tag
                // leaves the AlsaLixage default in place.
                if (!string.IsNullOrEmpty(item.GetValue<string>("moduletag", String.Empty)))
                {
                    img.ModuleTag = item.GetValue<string>("moduletag", String.Empty);
                }
                img.BtnName = item.GetValue<string>("btnname", String.Empty);
                img.Label = item.GetValue<string>("navigateurl", String.Empty);
                button.Content = img;
                canvas.Children.Add(button);
            }
            // The delete marker is hidden at (0, 0). GraspMovableImage_MouseMove and
            // GraspMovableImage_MouseLeftButtonUp find it by the name set here, so the name must
            // stay in step with their FindName calls.
            GraspControls.AlsaLixage delImg = new GraspControls.AlsaLixage();
            delImg.SetValue(Canvas.LeftProperty, (double)0);
            delImg.SetValue(Canvas.TopProperty, (double)0);
            delImg.Url = "Images/DIcon/IconDel1.png";
            delImg.UrlKind = UrlKind.Absolute;
            delImg.Name = "alsaLixg";
            delImg.IsVisible = false;
            canvas.Children.Add(delImg);
        }

        /// <summary>
        /// Opens a modal picker listing the users from GetUser, with a checkbox column bound to
        /// "selected" and a hidden etypeid column. On OK, the current canvas layout is saved once
        /// for each checked row, under that row's etypeid in place of the current user.
        /// </summary>
        private void btnSetTemplateTo_Click(object sender, EventArgs e)
        {
            Form selectUserForm = new Form();
            selectUserForm.Title = "操作员选择";
            VBlock block = new VBlock();

            Label label = new Label();
            label.Text = "操作员选择";
            label.FontSize = 16;
            label.BoldFont = true;

            HBlock block1 = new HBlock();
            block1.AutoHeight = true;
            block1.AutoWidth = true;
            VBlock block2 = new VBlock();
            XWGrid grid = new XWGrid();
            grid.Name = "gridUser";
            grid.DataSource = this.Service.GetUser();
            grid.Width = 400;
            grid.AutoHeight = true;
            grid.AutoPagerPageSize = true;
            grid.AllowXiWa = false;
            grid.IsModifyOnly = true;
            grid.IsReadOnly = false;
            TextColumn tc_etypeid = new TextColumn();
            tc_etypeid.DataField = "etypeid";
            tc_etypeid.Caption = "etypeid";
            tc_etypeid.IsVisible = false;
            MultiSelectColumn multiSelectColumn = new MultiSelectColumn();
            multiSelectColumn.ShowHeaderCheckBox = true;
            multiSelectColumn.Caption = "选择";
            multiSelectColumn.DataField = "selected";
            multiSelectColumn.Width = 70;
            multiSelectColumn.IsReadOnly = false;
            TextColumn tc1 = new TextColumn();
            tc1.DataField = "eusercode";
            tc1.Caption = "职员编号";
            tc1.Width = 120;
            tc1.IsReadOnly = true;
            TextColumn tc2 = new TextColumn();
            tc2.DataField = "efullname";
            tc2.Caption = "职员全名";
            tc2.Width = 120;
            tc2.IsReadOnly = true;
            grid.Columns.Add(tc_etypeid);
            grid.Columns.Add(multiSelectColumn);
            grid.Columns.Add(tc1);
            grid.Columns.Add(tc2);

            block2.Items.Add(grid);
            block1.Items.Add(block2);

            VSpacer space = new VSpacer();
            space.Height = 20;

            HBlock block3 = new HBlock();
            Button btnOk = new Button();
            btnOk.Text = "确定";
            btnOk.HAlign = HorizontalAlignment.Right;
            btnOk.Click += (s, ea) =>
            {
                bool isSelected = false;
                // SaveData returns the grid rows including the edited checkbox values. Each
                // checked row triggers its own GetButtonsConfig and SaveIconConfig call.
                foreach (IHashObject obj in grid.SaveData())
                {
                    if (obj.GetValue<bool>("selected", false))
                    {
                        isSelected = true;
                        
                        Service.SaveIconConfig(navName, obj.GetValue<string>("etypeid", String.Empty),
                                CarpaClient.SysData.TraDevVersion.ToString(), this.GetButtonsConfig());
                    }
                }
                // The picker closes only when at least one row was checked. Otherwise a message is
                // shown and the form stays open so a user can be chosen.
                if (isSelected)
                {
                    MessageBox.Show("复制配置成功！");
                    selectUserForm.DoOk();
                }
                else
                {
                    MessageBox.Show("未选择职员，请选择！");

                }

            };
            
            HSpacer space4 = new HSpacer();
            space4.Width = 20;
            CancelButton btnCancel = new CancelButton();
            btnCancel.Text = "取消";
            block3.Items.Add(btnOk);
            block3.Items.Add(space4);
            block3.Items.Add(btnCancel);

            block.Items.Add(label);
            block.Items.Add(block1);
            block.Items.Add(space);
            block.Items.Add(block3);

            selectUserForm.Content = block;
            selectUserForm.ShowModal();
        }

        /// <summary>
        /// Saves the layout in the same way as btnSave_Click, but leaves the form open.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            Service.SaveIconConfig(this.navName, CarpaClient.UserInfo.UserID,
                                CarpaClient.SysData.TraDevVersion.ToString(), this.GetButtonsConfig());
        }

        /// <summary>
        /// Asks for confirmation first, because restoring replaces every button now on the canvas.
        /// Nothing changes if the user declines.
        /// </summary>
        private void btnRestoreDefault_Click(object sender, EventArgs e)
        {
            GraspMessageBox.Confirm("恢复到默认将清空已经配置的图标，是否继续", (ok) =>
            {
                if (ok)
                {
                    this.RestoreIcons();
                }
            });
        }

        /// <summary>
        /// Picks a default list from DefaultIconConfig according to navName, then rebuilds the
        /// canvas from it. Nothing is saved here; a restored layout persists only after a later
        /// save.
        /// </summary>
        private void RestoreIcons()
        {
            System.Collections.IList defaultConfig;
            switch (this.navName)
            {
                case "进货管理":
                    defaultConfig = DefaultIconConfig.CreateInstance().BuyCanvasConfig;
                    break;
                case "销售管理":
                    defaultConfig = DefaultIconConfig.CreateInstance().SaleCanvasConfig;
                    break;
                case "零售管理":
                    defaultConfig = DefaultIconConfig.CreateInstance().RetailManageList;
                    break;
                case "库存管理":
                    defaultConfig = DefaultIconConfig.CreateInstance().StockCanvasConfig;
                    break;
                case "钱流管理":
                    defaultConfig = DefaultIconConfig.CreateInstance().MoneyCanvasConfig;
                    break;
                case "生产组装":
                    defaultConfig = DefaultIconConfig.CreateInstance().ProductMakaList;
                    break;
                case "总账管理":
                    defaultConfig = DefaultIconConfig.CreateInstance().FinanceCanvasConfig;
                    break;
                case "系统维护":
                    defaultConfig = DefaultIconConfig.CreateInstance().SysCanvasConfig;
                    break;
                default:
                    // Any name without a default set gives an empty list, which leaves the canvas
                    // holding only the delete marker.
                    defaultConfig = new HashObjectList();
                    break;

            }
            this.AddButtonIntoCanvas(defaultConfig, this.canvas);
        }

        /// <summary>
        /// Builds the picture choices for the add dialog from a fixed set of file names. Each entry
        /// holds "name" as the file name and "url" as the path under Images/DIcon/.
        /// </summary>
        private System.Collections.IList GetIconsSource()
        {
            System.Collections.IList list = new HashObjectList();
            string[] gs = {"BillBuy.png","BillDamage.png","BillDismount.png","BillFee.png",
                           "BillMoney.png","BillOver.png", "BillPay.png","BillRec.png",
                           "BillSale.png","BuyOrder.png","BuyOut.png","CallBoards.png",
                           "CostPrice.png","Cunstom.png", "DataCopy.png","DataRes.png",
                           "DifPrice.png","Limit.png", "linker.png","NetGrasp.png",
                           "OtherIn.png","SaleOrder.png","SaleOut.png","SamePrice.png",
                           "Schedule.png", "Stock.png","UserSet.png","Version.png", "Financial.png",
                           "SunYi.png","VoucherAudit.png","VoucherInput.png","VoucherRecord.png"};
            foreach (string g in gs)
            {
                IHashObject obj = new HashObject();
                obj["name"] = g;
                obj["url"] = "Images/DIcon/" + g;
                list.Add(obj);
            }
            return list;
        }

        /// <summary>
        /// Asks the service for every icon function and keeps only those whose navigate URL maps to
        /// a menu the current user passes LimitUtils.CheckMenuLimit for. The add dialog therefore
        /// offers only permitted functions.
        /// </summary>
        private System.Collections.IList InitIconFunction()
        {
            System.Collections.IList functions = Service.GetIconFunction();
            System.Collections.IList list = new HashObjectList();
            foreach (HashObject function in functions)
            {
                string navigateUrl = function.GetValue<string>("navigateurl");
                if (LimitUtils.CheckMenuLimit(MenuUtils.GetLimitID(navigateUrl)))
                {
                    list.Add(function);
                }
            }
            return list;
        }

        /// <summary>
        /// Builds a modal dialog with a picture picker and preview, an icon name box and a function
        /// picker. The dialog adds a new draggable button to the canvas; nothing is saved until one
        /// of the save actions runs.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            Form addIconForm = new Form();
            addIconForm.Title = "新增图标配置";
            VBlock block = new VBlock();
            VSpacer space0 = new VSpacer();
            space0.Height = 10;
            Label label = new Label();
            label.Text = "新增图标配置";
            label.FontSize = 16;
            label.BoldFont = true;

            HBlock block1 = new HBlock();
            HPanel panel = new HPanel();
            panel.ShowBorder = true;
            panel.Caption = "选择图片";
            panel.Width = 300;
            GraspControls.GraspDropDownEdit picSelector = new GraspControls.GraspDropDownEdit();
            System.Collections.IList iconList = GetIconsSource();
            picSelector.Height = 20;
            picSelector.DataSource = iconList;
            picSelector.DataValueField = "url";
            picSelector.DataTextField = "name";
            picSelector.SelectedIndex = 0;
            picSelector.Required = true;
            picSelector.DropDownStyle = DropDownStyle.List;
            HSpacer space1 = new HSpacer();
            space1.Width = 20;
            GraspControls.AlsaLixage picGallery = new GraspControls.AlsaLixage();
            picGallery.Width = 90;
            picGallery.Height = 90;
            // The preview starts on the first picture, matching SelectedIndex 0 above; the fixed
            // name list in GetIconsSource is never empty.
            picGallery.Url = (iconList[0] as IHashObject).GetValue<string>("url", string.Empty);
            picGallery.UrlKind = UrlKind.Absolute;
            // Keeps the preview in step with the picker by indexing the same list that the picker
            // is bound to.
            picSelector.Change += (s1, e1) =>
            {
                int select = picSelector.SelectedIndex;
                picGallery.Url = (iconList[select] as IHashObject).GetValue<string>("url", string.Empty);
            };
            panel.Items.Add(picSelector);
            panel.Items.Add(space1);
            panel.Items.Add(picGallery);

            block1.Items.Add(panel);

            VSpacer space2 = new VSpacer();
            space2.Height = 10;

            HBlock block2 = new HBlock();
            VPanel panel2 = new VPanel();
            panel2.Caption = "图标名称与功能";
            panel2.ShowBorder = true;
            panel2.Width = 300;
            VSpacer space3 = new VSpacer();
            space3.Height = 10;
            GraspControls.GraspTextEdit iconNameEdit = new GraspControls.GraspTextEdit();
            iconNameEdit.Label = "图标名称";
            iconNameEdit.Width = 175;
            iconNameEdit.MaxLength = 180;
            VSpacer space5 = new VSpacer();
            space3.Height = 10; 
            GraspControls.GraspDropDownEdit iconFuncSelector = new GraspControls.GraspDropDownEdit();
            System.Collections.IList funcList = this.InitIconFunction();
            iconFuncSelector.Label = "图标功能";
            iconFuncSelector.Height = 20;
            iconFuncSelector.Width = 175;
            iconFuncSelector.DataSource = funcList;
            iconFuncSelector.DataValueField = "classname";
            iconFuncSelector.DataTextField = "dispcaption";
            iconFuncSelector.SelectedIndex = 0;
            // The name box starts as, and follows, the chosen function's display caption; the user
            // may still overwrite it before pressing OK.
            iconNameEdit.Text = iconFuncSelector.Text;
            iconFuncSelector.Change += (fs, fe) => { iconNameEdit.Text = iconFuncSelector.Text; };
            iconFuncSelector.Required = true;
            iconFuncSelector.DropDownStyle = DropDownStyle.List;
            VSpacer space6 = new VSpacer();
            space3.Height = 10;
            panel2.Items.Add(space3);
            panel2.Items.Add(iconNameEdit);
            panel2.Items.Add(space5);
            panel2.Items.Add(iconFuncSelector);
            panel2.Items.Add(space6);

            block2.Items.Add(panel2);

            VSpacer space4 = new VSpacer();
            space4.Height = 10;

            HBlock block3 = new HBlock();
            OkButton Ok = new OkButton();
            // Each OK press adds one more button at (20, 20). The name must be non-empty after
            // trimming. The image's Tag takes the function's classname value, Label takes its
            // navigate URL, and BtnName takes its display caption. These are the fields
            // GetButtonsConfig later writes out as "tag", "navigateurl" and "btnname".
            Ok.Click += (os, oe) =>
                {
                    int select = iconFuncSelector.SelectedIndex;
                    UIUtils.CheckError(string.IsNullOrEmpty(iconNameEdit.Text.Trim()), "图标名称不能为空！");
                    System.Windows.Controls.Button button = new System.Windows.Controls.Button();
                    button.Height = 112;
                    button.Width = 90;
                    button.Style = this.Resources["ImageButtonStyle"] as System.Windows.Style;
                    button.Tag = iconNameEdit.Text.Trim();
                    button.ClickMode = ClickMode.Hover;
                    button.SetValue(Canvas.LeftProperty, 20.0);
                    button.SetValue(Canvas.TopProperty, 20.0);
                    button.MouseLeftButtonDown += this.GraspMovableImage_MouseLeftButtonDown;
                    button.MouseMove += this.GraspMovableImage_MouseMove;
                    button.MouseLeftButtonUp += this.GraspMovableImage_MouseLeftButtonUp;
                    GraspControls.AlsaLixage img = new GraspControls.AlsaLixage();
                    img.Height = 90;
                    img.Width = 90;
                    img.Url = (picSelector.Value).ToString();
                    img.UrlKind = UrlKind.Absolute;
                    img.Tag = (iconFuncSelector.Value).ToString();
                    // SelectedIndex indexes funcList directly, because the function picker is
                    // bound to that same list.
                    img.Label = (funcList[select] as IHashObject).GetValue<string>("navigateurl", string.Empty);
                    string moduletag = (funcList[select] as IHashObject).GetValue<string>("moduletag", string.Empty);
                    // As in AddButtonIntoCanvas, ModuleTag is set only when the function supplies
                    // a non-empty value.
                    if (!string.IsNullOrEmpty(moduletag))
                    {
                        img.ModuleTag = moduletag;
                    }
                    img.BtnName = iconFuncSelector.Text;
                    button.Content = img;
                    canvas.Children.Add(button);
                };
            Ok.Text = "确定";

            HSpacer space2i = new HSpacer();
            space2i.Width = 20;
            CancelButton btnCancel = new CancelButton();
            btnCancel.Text = "取消";
            block3.Items.Add(Ok);
            block3.Items.Add(space2i);
            block3.Items.Add(btnCancel);

            VSpacer space5i = new VSpacer();
            space5i.Height = 10;

            block.Items.Add(label);
            block.Items.Add(space0);
            block.Items.Add(block1);
            block.Items.Add(space2);
            block.Items.Add(block2);
            block.Items.Add(space4);
            block.Items.Add(block3);
            block.Items.Add(space5i);

            addIconForm.Content = block;
            addIconForm.ShowModal();

        }

    }

}
