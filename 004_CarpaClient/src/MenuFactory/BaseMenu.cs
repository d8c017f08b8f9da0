/*
 * Opens a page for a menu entry. ExecuteCreatPage fills a fresh parameter set through the
 * SetPageParams hook, then gets the page action from the subclass's Init_PageAction. It opens that
 * action as an MDI child unless IsMDI has been switched off, in which case it opens modally.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.MenuFactory
{
    abstract class BaseMenu
    {
        /// <summary>
        /// Defaults to MDI, so a subclass must set IsMDI to false before ExecuteCreatPage runs to
        /// get a modal page.
        /// </summary>
        private bool _isMDI = true;

        protected bool IsMDI
        {
            get { return this._isMDI; }
            set { _isMDI = value; }
        }

        protected abstract Galbenia.Windows.Controls.PageAction Init_PageAction();

        internal Form _Form;
        internal EventArgs _evt;
        internal object _sender;

        internal virtual string LogType
        {
            get
            {
                return "3";
            }
        }

        protected virtual void SetPageParams(IHashObject pageParams)
        {
        }

        internal void ExecuteCreatPage()
        {
            IHashObject pageParams = new HashObject();
            SetPageParams(pageParams);
            var pageaction = Init_PageAction();
            // Parameters already on the action win; the hook's set is used only when the action
            // has none or a Count of 0.
            if (pageaction.PageParams == null || pageaction.PageParams.Count== 0)
            pageaction.PageParams = pageParams;
            if (IsMDI)
                pageaction.ExecuteMDI();
            else
                pageaction.ExecuteModal();
        }
    }
}
