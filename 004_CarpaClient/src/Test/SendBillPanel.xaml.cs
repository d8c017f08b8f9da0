/*
 * Shows a draggable chat panel inside a Popup that the panel builds itself, with the operator list
 * bound to the ClientOperation's chat users. The grid mouse handlers move the popup by changing
 * its offsets. Sending raises OnSendChatMessage with the clicked button tagged with this panel and
 * then clears the message box. Closing hides the popup and raises OnClose with this panel as
 * sender. The sender and receiver properties return an empty string in place of null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System.Windows.Controls.Primitives;
using CarpaClient.IM;
using Button = System.Windows.Controls.Button;

namespace CarpaClient.Test
{
    public partial class SendBillPanel : UserControl
    {
        
        Popup popUp = null;
        Grid grid = null;

        private double beginX = 0;
        private double beginY = 0;
        private bool IsDrag = false;
        private string reciveName;
        private string reciveIPAndPort;
        private string senderName;
        private string senderIPAndPort;
        private string senderID;
        private string reciveID;
        private ClientOperation operation;

        public SendBillPanel(ClientOperation operation)
        {
            this.operation = operation;
            InitializeComponent();
            InitUI();
            this.dgOperators.ItemsSource = operation.LstChatUsers;
        }

        public event SendEventHandler OnSendChatMessage;
        public event CloseEventHandler OnClose;

        /// <summary>
        /// The panel adds itself to a new grid that becomes the popup's child, so IsOpen, Show and
        /// the offset properties control its visibility and position through the popup.
        /// </summary>
        private void InitUI()
        {
            popUp = new Popup();
            grid = new Grid();
            popUp.Child = grid;
            grid.Children.Add(this);
            popUp.AllowDrop = true;
            this.dgOperators.ItemsSource = operation.LstChatUsers;
        }

        public bool IsOpen
        {
            get { return popUp.IsOpen; }
            set { popUp.IsOpen = value; }
        }

        public double HorizontalOffset
        {
            get { return popUp.HorizontalOffset; }
            set { popUp.HorizontalOffset = value; }
        }

        public double VerticalOffset
        {
            get { return popUp.VerticalOffset; }
            set { popUp.VerticalOffset = value; }
        }

        #region 发送者和接收者信息
        /// <summary>
        /// 发送者ID
        /// </summary>
        public string SenderID
        {
            // The getters here and below turn a null or unset field into an empty string, so
            // callers never receive null.
            get { return senderID == null ? string.Empty : senderID; }
            set { senderID = value; }
        }
        /// <summary>
        /// 接收者ID
        /// </summary>
        public string ReciverID
        {
            get { return reciveID == null ? string.Empty : reciveID; }
            set { reciveID = value; }
        }

        /// <summary>
        /// 发送者名称
        /// </summary>
        public string SenderName
        {
            get { return senderName == null ? string.Empty : senderName; }
            set { senderName = value; }
        }

        /// <summary>
        /// 发送者IP和端口
        /// </summary>
        public string SenderIPAndPort
        {
            get { return senderIPAndPort == null ? string.Empty : senderIPAndPort; }
            set { senderIPAndPort = value; }
        }
        /// <summary>
        /// 接收者名称
        /// </summary>
        public string ReciverName
        {
            get { return reciveName == null ? string.Empty : reciveName; }
            // The setter also copies the name into txtReciverName, so the visible label follows
            // the property.
            set { reciveName = value; txtReciverName.Text = value; }
        }
        /// <summary>
        /// 接收者IP和端口
        /// </summary>
        public string ReciverIPAndPort
        {
            get { return reciveIPAndPort == null ? string.Empty : reciveIPAndPort; }
            set { reciveIPAndPort = value; }
        }
        #endregion


        #region Grid Mouse Event
        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Positions are taken relative to the root (GetPosition(null)), and capturing the
            // mouse keeps move events arriving while the pointer is outside the grid during a
            // drag.
            beginX = e.GetPosition(null).X;
            beginY = e.GetPosition(null).Y;
            IsDrag = true;
            (sender as UIElement).CaptureMouse();
        }

        private void Grid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            IsDrag = false;
            (sender as UIElement).ReleaseMouseCapture();
        }

        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            if (!IsDrag)
                return;

            double endX = e.GetPosition(null).X;
            double endY = e.GetPosition(null).Y;

            // The popup's current offsets are read back, and the pointer delta since the last
            // event is added to them.
            double widthLength = (double)popUp.GetValue(Popup.HorizontalOffsetProperty);
            double heightLength = (double)popUp.GetValue(Popup.VerticalOffsetProperty);

            // For example, an offset of 100 with beginX 50 and endX 70 gives 120.
            double moveWidth = widthLength + endX - beginX;
            double moveHeight = heightLength + endY - beginY;

            // Each check tests the offset from before this move. When the popup already lies past
            // an edge of the host content, that axis is pinned to the edge, and the last matching
            // check decides both values.
            if (heightLength < 0)
            {
                moveWidth = widthLength + endX - beginX;
                moveHeight = 0;

            }
            if (heightLength > Application.Current.Host.Content.ActualHeight - this.Height)
            {
                moveWidth = widthLength + endX - beginX;
                moveHeight = Application.Current.Host.Content.ActualHeight - this.Height;
            }
            if (widthLength < 0)
            {
                moveWidth = 0;
                moveHeight = heightLength + endY - beginY;
            }

            if (widthLength > Application.Current.Host.Content.ActualWidth - this.Width)
            {
                moveWidth = Application.Current.Host.Content.ActualWidth - this.Width;
                moveHeight = heightLength + endY - beginY;
            }

            popUp.SetValue(Popup.HorizontalOffsetProperty, moveWidth);
            popUp.SetValue(Popup.VerticalOffsetProperty, moveHeight);
            // Resetting the start point makes the next move add only the change since this event.
            beginX = endX;
            beginY = endY;
        }
        #endregion
        public void Show()
        {
            popUp.IsOpen = true;
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Send_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber, the click does nothing and the typed message is kept.
            if (OnSendChatMessage == null)
                return;
            (sender as Button).Tag = this;
            OnSendChatMessage(sender, e);
            this.message.Text = string.Empty;
        }

        private void CloseButton_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // With no OnClose subscriber, the popup stays open.
            if (null != OnClose)
            {
                popUp.IsOpen = false;
                sender = this;
                OnClose(sender, e);
            }
        }

    }
}
