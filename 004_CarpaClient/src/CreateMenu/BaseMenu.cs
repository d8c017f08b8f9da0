using System;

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

        public abstract void ExecuteCreatPage();

        protected BaseMenu()
        {
        }
    }
}
