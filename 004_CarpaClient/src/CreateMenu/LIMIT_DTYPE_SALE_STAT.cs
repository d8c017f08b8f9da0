/*
 * Opens the query-condition page for sales statistics by department class. A QueryTypeInputAction
 * gets inputType "D" and bflag "1" in its page parameters and is shown modally.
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
    /// 【部类的销售统计】按钮事件类
    /// </summary>
    public class LIMIT_DTYPE_SALE_STAT : BaseMenu
    {
        #region BaseMenu成员
        /// <summary>
        /// 创建页面
        /// </summary>
        public override void ExecuteCreatPage()
        {
            PageAction tagActionClass = ObjectFactory.Create<PageAction>(typeof(QueryTypeInputAction));
            // These parameters are set before ExecuteModal, so the input page already has them
            // while it initializes.
            tagActionClass.PageParams["inputType"] = "D";
            tagActionClass.PageParams["bflag"] = "1";
            tagActionClass.ExecuteModal();
        }

        #endregion
    }
}
