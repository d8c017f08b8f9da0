/*
 * Locks the session. It picks the V1 or the standard lock page by AppUtilsClient.produceName and
 * shows it modally. The form cannot be moved, has no close button and is sized to the application
 * host. It then stops the IM timer and removes this user's online entry. Any exception raised in
 * these steps is caught and dropped.
 */
using System.Windows;
using Galbenia.Windows.Controls;

using CarpaClient.Plug;

namespace CarpaClient.CreateMenu 
{
    public class SystemLock : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            try
            {
                Size screenSize = Galbenia.Windows.Common.UIUtils.ApplicationHostSize;
                PageAction pageSLock;
                if (AppUtilsClient.produceName == "V1")
                { pageSLock = ObjectFactory.Create<PageAction>(typeof(SystemLockPageV1Action)); }
                else 
                {
                pageSLock = ObjectFactory.Create<PageAction>(typeof(SystemLockPageAction));    
                }
                
                pageSLock.Form.AllowMove = false;
                pageSLock.Form.ShowCloseButton = false;
                pageSLock.ExecuteModal();
                // The size is set after ExecuteModal and uses the host size read at the start: for
                // example, a 1280x800 host gives a 1280x800 lock form.
                pageSLock.Form.Width = screenSize.Width;
                pageSLock.Form.Height = screenSize.Height;

                // The IM shutdown runs only when a timer exists and the IM button is visible.
                if (MainAction.iMNoSockUtils.Timer != null && MainAction.IsIMbtnVisible)
                {
                    MainAction.iMNoSockUtils.Timer.Stop();
                    MainAction.iMNoSockUtils.DeleteOnlineUserInfo(UserInfo.UserID);
                }
            }
            catch
            { }
        }
    }

}
