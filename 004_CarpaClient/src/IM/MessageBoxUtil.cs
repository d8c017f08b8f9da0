/*
 * Shows a message-list popup above a control while the mouse moves over it, and keeps it open as
 * the pointer passes between the control and the popup. Each mouse-move handler records whether
 * the pointer sits at the edge facing the other element. The matching leave handler then keeps the
 * popup open only if that flag is set, and clears the flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;


namespace CarpaClient.IM
{
    public class MessageBoxUtil
    {
        #region 变量定义
        private Galbenia.Windows.Controls.Control control;
        private IMMessageBox messageBoxUI;
        /// <summary>
        /// True while the pointer on the control is at or above its top edge, toward the popup.
        /// </summary>
        private bool isShow = false;
        /// <summary>
        /// True while the pointer in the popup is at its lower edge, toward the control.
        /// </summary>
        private bool isShow2 = false;
        #endregion

        #region 构造函数
        public MessageBoxUtil(Galbenia.Windows.Controls.Control control, System.Collections.IList MessageList)
        {
            messageBoxUI = new IMMessageBox(control, MessageList);
            this.control = control;
            control.MouseMove += new MouseEventHandler(control_MouseMove);
            control.MouseLeave += new MouseEventHandler(control_MouseLeave);
            messageBoxUI.LayoutRoot.MouseMove += new MouseEventHandler(LayoutRoot_MouseMove);
            messageBoxUI.LayoutRoot.MouseLeave += new MouseEventHandler(LayoutRoot_MouseLeave);
        }
        #endregion

        #region 方法
        void control_MouseLeave(object sender, MouseEventArgs e)
        {
            // The flag is read before it is reset, so the popup stays open only when the pointer
            // left through the top edge.
            messageBoxUI.popBox.IsOpen = isShow;
            isShow = false;
        }

        void control_MouseMove(object sender, MouseEventArgs e)
        {
            Point mousePoint = e.GetPosition(null);
            Point controlPoint = control.Position;
            // The +1 gives one pixel of slack at the top edge.
            if (mousePoint.Y <= controlPoint.Y + 1) isShow = true; else isShow = false;
            messageBoxUI.popBox.IsOpen = true;
            // Places the popup to the left of and above the control, rising 26 per list item. For
            // example, 3 items give a top of Y − (45 + 78) − 15 = Y − 138.
            messageBoxUI.popBox.SetValue(Canvas.LeftProperty, controlPoint.X - 95 - 13);
            messageBoxUI.popBox.SetValue(Canvas.TopProperty, controlPoint.Y - (45 + 26 * messageBoxUI.lbMessage.Items.Count) - 15);
        }

        void LayoutRoot_MouseMove(object sender, MouseEventArgs e)
        {
            Point mousePoint = e.GetPosition(null);
            Point MsgBoxPoint = new Point((double)messageBoxUI.popBox.GetValue(Canvas.LeftProperty), (double)messageBoxUI.popBox.GetValue(Canvas.TopProperty));
            // Uses the same 45 + 26 × count span as the placement, with 2 pixels of slack, to
            // detect the popup's lower edge.
            if (mousePoint.Y >= MsgBoxPoint.Y + (45 + 26 * messageBoxUI.lbMessage.Items.Count) - 2) 
            {
                isShow2 = true;
            }
            else isShow2 = false;
        }
        void LayoutRoot_MouseLeave(object sender, MouseEventArgs e)
        {
            messageBoxUI.popBox.IsOpen = isShow2;
            isShow2 = false;
        }
        #endregion


    }
}
