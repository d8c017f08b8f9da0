/*
 * Registers custom control tags under the cc prefix: five control types by type, and four grid
 * tags by name with TagInfo settings. Each grid tag is marked as a UI object container whose
 * server context property is PagerDataSource.
 */
using Galbenia.Windows.Gaml;

namespace CarpaClient.Controls
{
    public class CustomControl_TagLibrary : TagLibrary
    {
        public CustomControl_TagLibrary()
            : base("cc")
        {
            //注册标签
            base.RegisterTag(typeof(MarkerControl));
            base.RegisterTag(typeof(MarkerItem));
            base.RegisterTag(typeof(FloatingImgControl));
            base.RegisterTag(typeof(TimeBox));
            base.RegisterTag(typeof(FilterPages));//优化过滤器UI

            //超级报表
            TagInfo fXGridInfo = new TagInfo();
            fXGridInfo.ServerContextPropName = "PagerDataSource";
            fXGridInfo.IsUIObjectContainer = true;
            base.RegisterTag("FXGrid", fXGridInfo);


            //超级报表
            TagInfo treeGridInfo = new TagInfo();
            treeGridInfo.ServerContextPropName = "PagerDataSource";
            treeGridInfo.IsUIObjectContainer = true;
            base.RegisterTag("TreeGrid", treeGridInfo);

            // The TreeGrid TagInfo instance is reused for LanvatoTreeGrid, so both names share one
            // object with the same settings.
            treeGridInfo.ServerContextPropName = "PagerDataSource";
            treeGridInfo.IsUIObjectContainer = true;
            base.RegisterTag("LanvatoTreeGrid", treeGridInfo);

            //超级UI
            TagInfo rFGridInfo = new TagInfo();
            rFGridInfo.ServerContextPropName = "PagerDataSource";
            rFGridInfo.IsUIObjectContainer = true;
            base.RegisterTag("RFGrid", rFGridInfo);

            
        }
    }
}
