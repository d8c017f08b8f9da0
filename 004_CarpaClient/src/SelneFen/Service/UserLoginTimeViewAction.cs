/*
 * Opens the user login time control view page, loading its layout from
 * Service/UserLoginTimeView.gaml and adding nothing to the base page setup.
 */
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaServer.Service.Proxy;
using CarpaClient.Plug;
using CarpaClient.Service;


namespace SelneFen.Service
{
    /// <summary>
    /// 用户登录时间控制查看
    /// </summary> 
    public class UserLoginTimeViewAction
        : PageAction<UserLoginTimeViewForm, UserLoginTimeViewServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Both constructors pass straight to the base class, one with an existing form and one
        /// without.
        /// </summary>
        public UserLoginTimeViewAction(UserLoginTimeViewForm form)
            :base(form)
        {

        }

        public UserLoginTimeViewAction()
        {
        }

        protected override UserLoginTimeViewForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<UserLoginTimeViewForm>("Service/UserLoginTimeView.gaml");
        }

    }
}
