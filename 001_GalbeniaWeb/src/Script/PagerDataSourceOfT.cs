using System;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// A pager data source whose query parameters are kept as an object of type T, converted
    /// from the client's parameters each time they are set.
    /// </summary>
    [Serializable]
    public abstract class PagerDataSource<T> : PagerDataSource where T : new()
    {
        protected T queryParams = new T();

        public override void SetQueryParams(IHashObject queryParams)
        {
            base.SetQueryParams(queryParams);
            this.queryParams = ConvertToType<T>(queryParams);
        }
    }
}
