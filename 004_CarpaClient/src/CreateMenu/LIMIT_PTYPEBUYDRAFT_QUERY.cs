/*
 * Opens the query page for item purchase drafts. A fresh parameter set with inputType "G" and
 * bflag "1" is passed, together with this menu's _Form, to doExecuteModal for a
 * QueryTypeBuyDraftInputAction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Stat;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 【商品的采购草稿】按钮事件类
    /// </summary>
    public class LIMIT_PTYPEBUYDRAFT_QUERY : BaseMenu
    {
        #region BaseMenu成员
        /// <summary>
        /// 创建页面
        /// </summary>
        public override void ExecuteCreatPage()
        {
            IHashObject pageParams = new HashObject();
            pageParams["inputType"] = "G";
            pageParams["bflag"] = "1";
            ActionFormEvent doExecutor = new ActionFormEvent();
            doExecutor.doExecuteModal(ObjectFactory.Create<PageAction>(typeof(QueryTypeBuyDraftInputAction)), pageParams, this._Form);
        }

        #endregion
    }
}
