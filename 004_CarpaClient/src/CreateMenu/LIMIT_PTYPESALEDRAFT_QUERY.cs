/*
 * Opens the query page for item sales drafts. A QueryTypeDraftInputAction gets inputType "P",
 * isshowservice, flag "0", bflag "1" and draft "1" in its page parameters and is shown modally.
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
    /// 【商品的销售草稿】按钮事件类
    /// </summary>
    public class LIMIT_PTYPESALEDRAFT_QUERY : BaseMenu
    {
        #region BaseMenu成员
        /// <summary>
        /// 创建页面
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction tagActionClass = ObjectFactory.Create<PageAction>(typeof(QueryTypeDraftInputAction));
            tagActionClass.PageParams["inputType"] = "P";
            // isshowservice is stored as a bool, while the other parameters are strings, so
            // readers must fetch it as a bool.
            tagActionClass.PageParams["isshowservice"] = true;
            tagActionClass.PageParams["flag"] = "0";
            tagActionClass.PageParams["bflag"] = "1";//总部销售
            tagActionClass.PageParams["draft"] = "1";//草稿
            tagActionClass.ExecuteModal();
        }

        #endregion
    }
}
