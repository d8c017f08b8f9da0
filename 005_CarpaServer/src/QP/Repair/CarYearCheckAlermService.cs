/*
 * Backs the vehicle annual inspection reminder page. Initialize registers a pager data source that
 * runs Web_QueryCarYearCheckAlerm with the page parameters and the current user id.
 * getAllDataTable turns the rows that pager holds into phone and name pairs for the page.
 */
using System;

using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.QP.Repair
{
	/// <summary>
	/// 车辆年检提醒
	/// </summary>
	[NeedLogin]
    public class CarYearCheckAlermService:DbPageService
	{
		/// <summary>
		/// 取车辆年检提醒初始化数据
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
		    Context["CarYearCheckAlermDataSource"] = new CarYearCheckAlermDataSource(PageParams);

		}
        /// <summary>
        /// 取得全部提醒的电话和名称
        /// </summary>
        [WebMethod]
        public IHashObjectList getAllDataTable(string PagerId)
        {
            IHashObjectList List = new HashObjectList();
            DataTable table = base.GetDbPagerDataTable(PagerId);
            // DefaultView.ToTable copies only the rows the view's filter lets through, in the
            // view's sort order.
            foreach (DataRow dr in table.DefaultView.ToTable().Rows)    
            {
                IHashObject item = new HashObject();
                // Each item takes btel from column mobile and bname from fullname; a DBNull there
                // is copied as is.
                item["btel"] = dr["mobile"];
                item["bname"] = dr["fullname"];
                List.Add(item);
            }
            return List;
        }
	}

    #region 数据源
    /// <summary>
    /// 车辆年检提醒GRID表格数据源
    /// </summary>
    [Serializable]
    class CarYearCheckAlermDataSource : XWDbPagerDataSource
    {
        public CarYearCheckAlermDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // yearchecktotal is the only summary column.
            items.Add("yearchecktotal");
        }
        /// <summary>
        /// 每次翻页都会调用这个执行查询
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // queryParams 在这个类的构造函数里已经赋值了
            return AppUtilsFunction.ExecuteProcedure("Web_QueryCarYearCheckAlerm", queryParams);
        }
    }
    #endregion 数据源
}
