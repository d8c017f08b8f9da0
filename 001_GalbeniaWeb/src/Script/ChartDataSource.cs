/*
 * Chart data sources hold the list of chart items and receive query parameters. The base class
 * adds items and colors each one by its position. The derived classes store the parameters either
 * as a dictionary or converted to a typed object, then call the DoRefresh hook so a subclass can
 * rebuild its items. The typed variant needs SetObjectConverter to be called first.
 */
using System.Collections.Generic;

namespace Galbenia.Web.Script {
    [System.Serializable]
    public abstract class ChartDataSourceBase {
        private IList<ChartItem> chartItems = new List<ChartItem>();
        private bool isBetweenLabels = true;
        /// <summary>
        /// Excluded from serialization, so after deserialization the converter is null until
        /// SetObjectConverter is called again.
        /// </summary>
        [System.NonSerialized]
        private IObjectConverter objectConverter;

        /// <summary>
        /// 获取或设置一个值，指示图表数据是否落到 X 坐标刻度的交叉点上。
        /// </summary>
        public bool IsBetweenLabels {
            get { return isBetweenLabels; }
            set { isBetweenLabels = value; }
        }

        /// <summary>
        /// 获取图表项的列表。
        /// </summary>
        public IList<ChartItem> ChartItems {
            get { return chartItems; }
        }

        /// <summary>
        /// 在派生类中实现，根据查询参数动态加载图表项。
        /// </summary>
        /// <param name="queryParams"></param>
        public abstract void SetQueryParams(IDictionary<string, object> queryParams);

        internal void SetObjectConverter(IObjectConverter objectConverter) {
            this.objectConverter = objectConverter;
        }

        /// <summary>
        /// 将对象转换为指定类型。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        protected T ConvertToType<T>(IDictionary<string, object> queryParams) {
            return (T)objectConverter.ConvertObjectToType(queryParams, typeof(T));
        }

        /// <summary>
        /// 清空图表项。
        /// </summary>
        public void ClearItems() {
            chartItems.Clear();
        }

        /// <summary>
        /// 添加图表项。
        /// </summary>
        /// <returns></returns>
        public ChartItem AddItem() {
            return AddItem(string.Empty);
        }

        /// <summary>
        /// 添加指定名称的图表项。
        /// </summary>
        /// <param name="Title"></param>
        /// <returns></returns>
        public ChartItem AddItem(string Title) {
            // The item is added before its color is picked, so Count - 1 is its own zero-based
            // position. The third item gets palette entry 2, and the seventh and later items get
            // random colors. ClearItems restarts the sequence.
            ChartItem item = new ChartItem();
            chartItems.Add(item);
            item.Title = Title;
            string color = ChartCommon.MakeColor(chartItems.Count - 1);
            item.WebColor = color;
            item.Color = ChartCommon.ToColor(color);
            return item;
        }

        /// <summary>
        /// 添加指定名称和数值的图表项。
        /// </summary>
        /// <param name="Title"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        public ChartItem AddItem(string Title, double Value) {
            ChartItem item = AddItem(Title);
            // The single value is stored under key 1 of the item's Data.
            item.Data.Add(1, Value);
            return item;
        }

        /// <summary>
        /// 刷新数据。
        /// </summary>
        protected virtual void DoRefresh() { }
    }

    [System.Serializable]
    public class ChartDataSource : ChartDataSourceBase {
        /// <summary>
        /// Starts as an empty HashObject, so it is non-null before any parameters arrive.
        /// </summary>
        protected IDictionary<string, object> queryParams;
        /// <summary>
        /// 获取或设置一个值，表示是否保留查询参数。
        /// </summary>
        private bool saveQueryParams;

        /// <summary>
        /// 创建实例。
        /// </summary>
        public ChartDataSource() {
            queryParams = new HashObject();
        }

        /// <summary>
        /// 创建实例，指定是否保留查询参数。
        /// </summary>
        /// <param name="saveQueryParams">为真，则保留查询参数；为假，则保存为对同一引用的编辑。</param>
        public ChartDataSource(bool saveQueryParams) : this() {
            this.saveQueryParams = saveQueryParams;
        }

        public override void SetQueryParams(IDictionary<string, object> queryParams) {
            // Without saving, the incoming reference replaces the stored one, null included. With
            // saving, keys are merged into the existing dictionary and overwrite old values: {a:1}
            // plus {a:2, b:3} gives {a:2, b:3}, and a null input changes nothing. DoRefresh runs
            // in every case.
            if (!saveQueryParams) {
                this.queryParams = queryParams;
            }
            else if (queryParams != null) {
                if (this.queryParams == null) {
                    this.queryParams = new HashObject();
                }
                foreach (var pair in queryParams) {
                    this.queryParams[pair.Key] = pair.Value;
                }
            }
            DoRefresh();
        }
    }

    [System.Serializable]
    public class ChartDataSource<T> : ChartDataSourceBase where T : new() {
        /// <summary>
        /// Built through the new() constraint, so a T exists even if parameters are never set.
        /// </summary>
        protected T queryParams;

        public ChartDataSource() {
            queryParams = new T();
        }

        public override void SetQueryParams(IDictionary<string, object> queryParams) {
            // The whole dictionary is converted into a fresh T, which replaces the previous one
            // rather than merging into it.
            this.queryParams = ConvertToType<T>(queryParams);
            DoRefresh();
        }
    }
}
