using System;
using Carpa.Collections;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 菜单页面创建基类
    /// </summary>
    public abstract class BaseMenu
    {
        /// <summary>
        /// The caller sets these before calling ExecuteCreatPage; _Form is the owner passed on to
        /// the pages opened.
        /// </summary>
        public Galbenia.Windows.Controls.Form _Form;
        public EventArgs _evt;
        public object _sender;
        /// <summary>
        /// The parameters of the menu entry (MenuUtils.ShowPage), read by the pages it opens.
        /// </summary>
        public IHashObject ExecuteParam;

        public abstract void ExecuteCreatPage();

        protected BaseMenu()
        {
        }
    }
}
