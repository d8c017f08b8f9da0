using System.Collections.Generic;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// 样式类
    /// </summary>
    public class ReportStyleItem
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ReportStyleItem() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ReportStyleItem(string styleName, string styleContent)
        {
            // Both values are stored as given; null is not rejected.
            this.StyleName = styleName;
            this.StyleContent = styleContent;
        }

        /// <summary>
        /// 样式名称
        /// </summary>
        public string StyleName { get; set; }

        /// <summary>
        /// 样式内容
        /// </summary>
        public string StyleContent { get; set; }
    }

    /// <summary>
    /// 样式集合
    /// </summary>
    public class ReportStyleCollection : List<ReportStyleItem>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ReportStyleCollection() { }
    }

    /// <summary>
    /// 报表样式
    /// </summary>
    public class ReportStyle
    {
        /// <summary>
        /// Created eagerly, so StyleCollection is never null; the getter has no setter and the list
        /// is only filled in place.
        /// </summary>
        private ReportStyleCollection styleCollection = new ReportStyleCollection();

        /// <summary>
        /// 构造函数
        /// </summary>
        public ReportStyle() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="reportName">报表名称</param>
        /// <param name="reportStyleItem">报表样式项</param>
        public ReportStyle(string reportName, ReportStyleItem reportStyleItem)
        {
            this.ReportName = reportName;
            // The item is added even when it is null.
            this.styleCollection.Add(reportStyleItem);
        }

        /// <summary>
        /// 报表名称
        /// </summary>
        public string ReportName { get; set; }

        /// <summary>
        /// 报表样式集合
        /// </summary>
        public ReportStyleCollection StyleCollection
        {
            get { return this.styleCollection; }
        }
    }

    /// <summary>
    /// 报表样式集合
    /// </summary>
    public class ReportStylesCollection :List<ReportStyle>
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ReportStylesCollection() { }
    }

    /// <summary>
    /// Holds several ReportStyle entries. Styles is never null and is filled in place.
    /// </summary>
    public class ReportStyles
    {
        private ReportStylesCollection styles = new ReportStylesCollection();

        /// <summary>
        /// 构造函数
        /// </summary>
        public ReportStyles() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ReportStyles(ReportStyle reportStyle)
        {
            // The style is added even when it is null.
            styles.Add(reportStyle);
        }

        /// <summary>
        /// 报表样式集合
        /// </summary>
        public ReportStylesCollection Styles
        {
            get { return this.styles; }
        }
    }
}
