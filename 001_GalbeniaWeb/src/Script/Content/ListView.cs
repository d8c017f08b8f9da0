/*
 * Provides the shared server side of list views: data source resolution, paging, per-row state and
 * the row operations the client calls back into. Full rendering goes through RenderBody, which
 * creates the pagers, sets PageIndex and hands off to the subclass's DoRenderBody. Subclasses pull
 * rows from GetPageDataSource and call DoRowRendering before each row, which keeps curRowIndex,
 * curRowData and the context entries in step. Insert, update, delete and command requests build a
 * DataAdapter from either the DataAdapter instance or DataAdapterType, load it with the row data
 * and invoke the matching operation. Read-only views report no ClientID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script.UI;

namespace Galbenia.Web.Script.Content {
	public delegate void RowRenderingEventHandler(object sender, RowRenderingEventArgs e);

	/// <summary>
	/// 在该包下的所有 ListView 必须有一个数据源（DataSource 或 DataAdapterType 或 DataAdapter）
	/// </summary>
	public abstract class CustomListView : ContentControl, IUpdatePanel, IRowContainer, IListView, ICustomView {
		/// <summary>
		/// Key for the row-rendering handler in ServerEvents.
		/// </summary>
		private static readonly object EventRowRendering = new object();
		private string borderCssClass;
		private object dataSource;
		private DataAdapter dataAdapter;
		private Type dataAdapterType;
		private string dataKeyField;
		private bool readOnly;
		private string onRowModify, onRowDelete, onRowCommand, onChange;
		private PagerPosition pagerPosition = PagerPosition.None;
		private int pagerPageSize;
		private bool pagerShowAll;
		private HAlign pagerAlign;
		private bool pagerAlignSetted;
		private bool pagerShowLink;
		private int pagerNumericButtonCount = 10;
		/// <summary>
		/// pager1 is the bottom pager, pager2 the top one, and pager whichever CreatePager made
		/// last. Every creation path makes the bottom pager after the top one, so with
		/// TopAndBottom, paging goes through the bottom pager.
		/// </summary>
		private ContentPager pager1, pager2, pager;
		private IHashObject queryParams;
		private object pagerDataSummary; //可能会在请求分页后被设置
		private int pageIndex;
		/// <summary>
		/// Set by the Width setter; only when it is true does CreatePager copy the width to the
		/// pager.
		/// </summary>
		private bool hasWidth;
		/// <summary>
		/// 一个 ListView 可以有行样式。该行样式是象 table 的 column group 那样隔行显示的
		/// 基于除第 0 行外（方便区分列头）
		/// </summary>
		protected string curRowCssClass;
		/// <summary>
		/// 当前行号。包括所有有数据的行（分页的包括分页前所有有数据的行）
		/// </summary>
		protected int curRowIndex = -1;
		private object curRowData;

		#region 渲染
		protected abstract void DoRenderRow(HtmlTextWriter writer, IHashObject rowData);

		protected abstract void DoRenderBody(HtmlTextWriter writer);

		protected override string GetCssClass() {
			return borderCssClass;
		}

		protected override void InitScript() {
			base.InitScript();
			AddScriptEvent("rowModify", onRowModify);
			AddScriptEvent("rowDelete", onRowDelete);
			AddScriptEvent("rowCommand", onRowCommand);
			AddScriptEvent("change", onChange);
			// pager is set only after CreatePager has run, so the pager id is sent only once a
			// pager exists.
			if (pager != null)
				AddScriptProperty("pagerId", pager.ID);
		}

		private DataAdapter GetDataAdapter(IHashObject rowData) {
			DataAdapter adapter = null;
			// An explicit instance wins over DataAdapterType. With neither set, null is returned
			// and every caller skips the operation.
			if (dataAdapter != null)
				adapter = dataAdapter;
			else if (dataAdapterType != null) {
				if (!dataAdapterType.IsSubclassOf(typeof(DataAdapter)))
					throw new InvalidOperationException(dataAdapterType.Name + " 没有从 DataEntity 继承");
				// A new adapter is created with its parameterless constructor on every call.
				adapter = (DataAdapter)Activator.CreateInstance(dataAdapterType);
			}
			//若是 dataAdapter，没有任何值也要初始化，以便 Request
			if (adapter != null) {
				JavaScriptSerializer ser = JavaScriptSerializer.CreateInstance();
				// Init runs before SetData, so the adapter has its converter and context before
				// the row values arrive.
				adapter.Init(new ParamsConverter(ser, "rowData"), context);
				adapter.SetData(rowData);
			}
			return adapter;
		}

		#region IListView 变量只初始化，不输出 HTML
		void IListView.AddRow(IHashObject rowData) {
			DataAdapter adapter = GetDataAdapter(rowData);
			if (adapter != null)
				adapter.Insert();
		}

		void IListView.RenderRow(HtmlTextWriter writer, IHashObject rowData) {
			//content tag 的常规过程
			InvokeBody(writer);
			// Advances the row index and the context before the subclass renders the row.
			DoRowRendering(rowData);
			//若要同时处理分页，curRowIndex 必须从 0 开始
			DoRenderRow(writer, rowData);
		}

		/// <summary>
		/// 客户端尝试编辑行时调用
		/// </summary>
		void IListView.ModifyRow(IHashObject rowData) {
			DataAdapter adapter = GetDataAdapter(rowData);
			if (adapter != null)
				adapter.Update();
		}

		/// <summary>
		/// 客户端调用命令列按钮时，由 ListViewHandler 调用该方法
		/// </summary>
		/// <param name="keyValue">数据行键值</param>
		/// <param name="command">列命令</param>
		/// <param name="rowData">行单元格值集合</param>
		void IListView.ExecuteRowCommand(object keyValue, string command, IHashObject rowData) {
			if (rowData == null)
				rowData = new HashObject();
			rowData[dataKeyField] = keyValue;
			DataAdapter adapter = GetDataAdapter(rowData);
			if (adapter != null)
				adapter.ExecuteCommand(command);
		}

		void IListView.DeleteRow(object keyValue, IHashObject otherParams) {
			IHashObject rowData = otherParams ?? new HashObject();
			// The key overwrites any entry of the same name in otherParams.
			rowData[dataKeyField] = keyValue;
			DataAdapter adapter = GetDataAdapter(rowData);
			if (adapter != null)
				adapter.Delete();
		}

		void IListView.UpdatePage(HtmlTextWriter listViewWriter, HtmlTextWriter pagerWriter, IHashObject queryParams, int pageIndex, out object pagerDataSummary) {
			// Stored before RenderBody because GetPageDataSource passes these parameters to the
			// pager.
			this.queryParams = queryParams;
			RenderBody(listViewWriter, pageIndex);
			// Read after RenderBody, because GetPageDataSource fills this field while it fetches
			// the page.
			pagerDataSummary = this.pagerDataSummary;
			if (pager != null)
				//RenderTagInnerHtml 会导致 body id 丢失
				//非分页（pagerWriter为null）时不要输出 body，以便在后面添加新行
				pager.RenderBody(pagerWriter, pageIndex);
		}
		#endregion

		void ICustomView.RenderBody(HtmlTextWriter writer) {
			// Always renders the first page, index 0.
			RenderBody(writer, 0);
		}

		public bool HasPager {
			get { return pagerPosition != PagerPosition.None; }
		}
		private void RenderBody(HtmlTextWriter writer, int pageIndex) {
			//content tag 的常规过程
			InvokeBody(writer);
			// Both pagers are created before PageIndex is set. CreatePager copies DataSource into
			// them, so the data source must already be assigned.
			CreateTopPagger();
			CreateBottomPagger();

			PageIndex = pageIndex;
			//DoRenderBody 是通过该方法重写 GridView，基于该方法重写 CardView
			DoRenderBody(writer);
		}

		#region 数据源
		/// <summary>
		/// 可能是 DataTable 或 ICollection 类型
		/// 如果是 DataTable，则将转换成 DataTable.Rows
		/// </summary>
		public object DataSource {
			get { return dataSource; }
			set { dataSource = value; }
		}
		/// <summary>
		/// 注意，分页器的数据源已经被设置，返回值中其实只是当前页
		/// 成为 protected 方法是以便 M2View 可以在里面恢复临时缓存的 DataTable
		/// </summary>
		protected ICollection GetPageDataSource() {
			// Example: with a bottom pager and PageIndex 2, src becomes the pager's item list for
			// that page. A DataTable result is then turned into its Rows collection, and anything
			// else must be an ICollection.
			object src = dataSource;
			ICollection rows = null;
			int rowCount = 0;
			if (dataSource != null) {
				if (pager != null)//主要用于 GridView，CardView 默认没页
					//DataSource 会既是所有行也是分页所需的数据源，那么这里要返回符合当前分页条件的行
					//如果该方法只是 DoTag 后才会被调用，那么可以将首页数据保存到 pager.DataSource，
					//但 Request 时就不得不重新读取数据源
					src = pager.GetDataSourcePageItemList(queryParams, pager.GetPageIndex(pageIndex), out pagerDataSummary);
				if (src is System.Data.DataTable)
					src = ((System.Data.DataTable)src).Rows;
				else if (!(src is ICollection))
					throw new ScriptException(string.Format(src is IPagerDataSource ? "DataSource 类型“{0}”是分页器的数据源，请指定 Pager=\"Bottom\"" : "DataSource 的值类型“{0}”没有实现 ICollection", src.GetType().Name));
				rows = (ICollection)src;
				rowCount = rows.Count;
			}
			// rowCount is the number of rows returned for this page, and 0 when DataSource is
			// null.
			context["rowCount"] = rowCount;
			return rows;
		}

		/// <summary>
		/// 当设置该属性时，将忽略 DataSource 属性
		/// </summary>
		public DataAdapter DataAdapter {
			get { return dataAdapter; }
			set { dataAdapter = value; }
		}
		/// <summary>
		/// 当设置该属性时，将忽略 DataSource 属性
		/// </summary>
		public Type DataAdapterType {
			get { return dataAdapterType; }
			set { dataAdapterType = value; }
		}
		#endregion

		public string DataKeyField {
			get { return dataKeyField; }
			set { dataKeyField = value; }
		}
		/// <summary>
		/// 是否只读（简单数据展示，无编辑功能）
		/// </summary>
		public bool ReadOnly {
			get { return readOnly; }
			set { readOnly = value; }
		}
		internal bool NeedClientScript {
			// Read-only mode turns off client script and the client ID.
			get { return !readOnly; }
		}
		/// <summary>
		/// 定义 ClientID 是为了获得网址 id 参数，有  ClientID 才进行该操作
		/// </summary>
		public override string ClientID {
			//baseID 可能已经被设置
			get { return NeedClientScript ? base.ClientID : null; }
		}
		public string Width {
			get { return Style.WidthWithUnit; }
			set {
				hasWidth = true;
				Style.WidthWithUnit = value;
			}
		}
		/// <summary>
		/// 通常不需要
		/// </summary>
		public string Height {
			get { return Style.HeightWithUnit; }
			set { Style.HeightWithUnit = value; }
		}
		public string BorderCssClass {
			set { borderCssClass = value; }
			get { return borderCssClass; }
		}
		/// <summary>
		/// 一般不要定义 showBars.Width 和 .Height，让控件自己去对比
		/// </summary>
		public ScrollBars ScrollBars {
			get {
				throw new InvalidOperationException("ScrollBars 只读");
			}
			set {
				// Each value adds its own overflow style, and a later call adds to earlier ones;
				// any other value leaves Style unchanged.
				switch (value) {
					case ScrollBars.Vertical: Style["overflow-y"] = "auto"; break;
					case ScrollBars.Horizontal: Style["overflow-x"] = "auto"; break;
					case ScrollBars.Both: Style.Overflow = "auto"; break;
					default: break;
				}
			}
		}
		public string OnRowModify {
			get { return onRowModify; }
			set { onRowModify = value; }
		}
		public string OnRowDelete {
			get { return onRowDelete; }
			set { onRowDelete = value; }
		}
		public string OnRowCommand {
			get { return onRowCommand; }
			set { onRowCommand = value; }
		}
		/// <summary>
		/// 当前渲染的行号。如果有表头，在 render 前将加 1
		/// </summary>
		public int CurRowIndex {
			get { return curRowIndex; }
		}
		object IRowContainer.CurRowIndex {
			get { return curRowIndex; }
		}
		object IRowContainer.CurRowData {
			get { return curRowData; }
		}
		private void InitContext(object rowData) {
			curRowData = rowData;
			//必须每次都重新分配，否则客户端对自定义指令的访问无效
			context["rowData"] = new ContextRowData(rowData);
			context["rowIndex"] = curRowIndex;
		}
		/// <summary>
		/// render 每行前的处理
		/// curRowIndex 和 context 被修改了
		/// color 很可能在此方法里改变
		/// </summary>
		protected void DoRowRendering(object rowData) {
			// Starts from -1, so the first row rendered gets index 0.
			curRowIndex++;
			InitContext(rowData);
			//若没有 color_tr 则使用 color 列定义并且只有基于 pos.X 带小计的才有用
			curRowCssClass = null;
			//color_tr | pos.X 比 color 列定义优先级高
			if (HasServerEvents()) {
				RowRenderingEventHandler handler = ServerEvents[EventRowRendering] as RowRenderingEventHandler;
				if (handler != null) {
					RowRenderingEventArgs e = new RowRenderingEventArgs(rowData, curRowIndex);
					handler(this, e);
					// If the handler leaves RowTextCssClass empty, GetRowCssClass falls back to
					// the alternating classes.
					curRowCssClass = e.RowTextCssClass;
				}
			}
		}
		public event RowRenderingEventHandler OnServerRowRendering {
			add { ServerEvents.AddHandler(EventRowRendering, value); }
			remove { ServerEvents.RemoveHandler(EventRowRendering, value); }
		}

		#region 分页器
		public PagerPosition Pager {
			get { return pagerPosition; }
			set { pagerPosition = value; }
		}
		/// <summary>
		/// 0 或负值表示使用 Config.Web.Script.Content.RowsPerPage
		/// </summary>
		public int PagerPageSize {
			get { return pagerPageSize; }
			set { pagerPageSize = value; }
		}
		/// <summary>
		/// 显示所有行（默认显示底部分页器）
		/// </summary>
		public bool PagerShowAll {
			get { return pagerShowAll; }
			set {
				if (value && pagerPosition == PagerPosition.None)
					pagerPosition = PagerPosition.Bottom;
				pagerShowAll = value;
			}
		}
		public bool PagerShowLink {
			get { return pagerShowLink; }
			set { pagerShowLink = value; }
		}
		public int PagerNumericButtonCount {
			get { return pagerNumericButtonCount; }
			set { pagerNumericButtonCount = value; }
		}
		public HAlign PagerAlign {
			get { return pagerAlign; }
			set {
				pagerAlignSetted = true;
				pagerAlign = value;
			}
		}
		public int PageIndex {
			get { return pageIndex; }
			set { pageIndex = value; }
		}
		/// <summary>
		/// 可能需要通过在子类中定义 CustomAttribute 对象并调用其 DoTag 方法的方式渲染（如 GridView）
		/// 也可能直接调用该方法渲染（CardView）
		/// 后者不需要约定 WriteListViewTag 的参数
		/// </summary>
		protected ContentPager CreateTopPagger() {
			// Leaves pager2 unchanged when the position has no top pager, and returns null if none
			// was ever created.
			if (pagerPosition == PagerPosition.Top || pagerPosition == PagerPosition.TopAndBottom)
				pager2 = CreatePager("ContentPagerTop", "pager2");
			return pager2;
		}
		/// <summary>
		/// 供因对容器内容宽度有严格要求，不能直接输出到 component 而需将分页器先输出到文档流（如 M2View）
		/// </summary>
		protected void CreateThenRenderTopPagger(HtmlTextWriter writer) {
			CreateTopPagger();
			if (pager2 != null)
				pager2.RenderTagWithoutScript(writer);
		}

		/// <summary>
		/// 供 M2GridView 将分页器插入到文档流
		/// </summary>
		protected ContentPager CreateBottomPagger() {
			if (pagerPosition == PagerPosition.Bottom || pagerPosition == PagerPosition.TopAndBottom)
				pager1 = CreatePager("ContentPagerBottom", "pager1");
			return pager1;
		}
		/// <summary>
		/// 供 M2GridView 将分页器插入到文档流
		/// </summary>
		protected void RenderBottomPagger(HtmlTextWriter writer) {
			if (pager1 != null)
				pager1.RenderTagWithoutScript(writer);
		}
		/// <summary>
		/// 分页器输出到最后，而不是调用时
		/// </summary>
		private ContentPager CreatePager(string cssClass, string id) {
			//分页器必须是 ListView 的 child 才能找到 DataAta.ListViewModel 以支持 ajax request
			pager = new ContentPager(this);
			pager.CssClass = cssClass;
			// Example: a list with ID "list1" gets the pager IDs "list1_pager1" and
			// "list1_pager2".
			pager.ID = ID + "_" + id;
			//若是 dataAdapter，必须此这里提供 DataSource
			pager.DataSource = DataSource;
			pager.Target = ID;//分页器与 listView 是同伴关系，不是父子关系
			if (hasWidth) {
				string width = Width;
				if (width != "100%")//me bug IE6 100%  会跳到第二行
				    pager.Style.WidthWithUnit = width;
			}
			if (pagerPageSize > 0)
				pager.PageSize = pagerPageSize;
			pager.ShowAll = pagerShowAll;
			pager.ShowLink = pagerShowLink;
			pager.NumericButtonCount = pagerNumericButtonCount;
			if (pagerAlignSetted)
				pager.Align = pagerAlign;
			//需要注意分页器可能有 ajax_requestSrc 调用自己
			if (pagerShowAll)//将来分页时可能用完整的 ListView 替换整个分页器从而丢失这次设置
				pager.Visible = false;

			//DataSource Web 初始化只需输出 Pager.DataSource
			//IPagerDataSource，只需输出 rowCount 属性
			//ICollection，只需输出 style.display="none";
			//DataTable：既要输出 Pager.DataSource 又要分页，真惨！
			return pager;
		}
		#endregion

		public override void RegisterInitScript(HtmlTextWriter writer) {
			// Pager scripts are written after the list view's own script, top pager before bottom.
			base.RegisterInitScript(writer);
			if (pager2 != null)
				pager2.RegisterInitScript(writer);
			if (pager1 != null)
				pager1.RegisterInitScript(writer);
		}

		protected void RenderRowDataKeyValue(HtmlTextWriter writer, object rowData) {
			// _isRow marks every row. _key holds the text of the key field, which is empty when
			// the row has no value for it.
			writer.WriteAttribute("_isRow", true);
			if (!string.IsNullOrEmpty(DataKeyField)) { //有时名称查询界面是没有 keyValue 的
				string keyValue = ContentTag.GetRowDataText(rowData, DataKeyField);
				writer.WriteAttribute("_key", keyValue);
			}
		}

		protected string GetRowCssClass(string defaultCssClass, string evenRowCssClass) {
			if (!string.IsNullOrEmpty(curRowCssClass))
				return curRowCssClass;
			// Example: indices 0, 1 and 2 get the default, even-row and default classes; a class
			// from the row handler overrides both.
			bool oddRow = (curRowIndex % 2) == 1;
			return oddRow && !string.IsNullOrEmpty(evenRowCssClass) ? evenRowCssClass : defaultCssClass;
		}
		/// <summary>
		/// 行值或内容等发生变化时
		/// 内部方法  ListView.listBox.r_change(rowIndex, null, null, state)，绑定到每行或其 checkbox（如果有）的 change 事件上
		/// 提供 type=checked|value（当前行所代表的意义），用于客户端多选综合情况如名称搜索查询界面
		/// 业务逻辑加在本事件被调用之后，若查询类型非 0 则给出一条明细查询请求
		/// </summary>
		public string OnChange {
			get { return onChange; }
			set { onChange = value; }
		}
		#endregion
	}
}
