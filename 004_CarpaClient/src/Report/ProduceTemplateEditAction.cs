/*
 * Runs the production-template edit page. It builds the grid of component products and keeps each
 * row's stock, need and spare quantities, plus the "可生产量" label, in step with the warehouse, the
 * production quantity and the per-unit quantities. It saves the template header and its component
 * rows through the page service. Every edit of the grid or the header fields goes through
 * SetModified, which keeps the Modified flag and the Save button's enabled state together. Closing
 * the page while Modified asks the user first. CreateDraft turns the template into a draft bill:
 * it saves one header, and the header's returned code keys one detail row per component plus one
 * row for the produced product.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.ComponentModel;
using CarpaServer.Report.Proxy;
using GraspControls;
using GraspControls.Tc;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClient;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using SelneFen.Report;
using CarpaClient.Vch;
using MenuItem = Galbenia.Windows.Controls.MenuItem;

namespace CarpaClient.Report
{
    public class ProduceTemplateEditAction : PageAction<ProduceTemplateEditForm, ProduceTemplateEditServiceProxy> 
    {
        public ProduceTemplateEditAction(ProduceTemplateEditForm form): base(form) { }
        public ProduceTemplateEditAction() { }
        /// <summary>
        /// 建立表单
        /// </summary>
        /// <returns>表单实例<returns>
        protected override ProduceTemplateEditForm CreateForm()
        {
            // The page layout comes from the GAML resource at this path. The grid columns are not
            // defined there; DoFormLoading adds them when the form loads.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ProduceTemplateEditForm>("Report/ProduceTemplateEdit.gaml");
        }
        
        /// <summary>
        /// This selector mode is shared by the code and name columns built in DoFormLoading.
        /// DoKtypeChange writes the chosen warehouse into its KtypeId.
        /// </summary>
        private SelectorMode ptypeMode;                               //ptype选择器模式
        /// <summary>
        /// Read once in Initialize. It decides whether SaveData adds or rewrites the template. It
        /// also makes DoKeyInsert do nothing in view mode.
        /// </summary>
        private NormaleStatus billStatus;                             //单据状态
        /// <summary>
        /// This is the template id the page was opened with, or 0 when none was passed. modifyData
        /// uses it as the header's tableID. When it is non-zero, modifyData also uses it to delete
        /// and rewrite the component rows.
        /// </summary>
        private int billId;                                           //当前id
        /// <summary>
        /// CheckVaild treats this bound as exclusive: a per-unit quantity must be strictly greater
        /// than it. The validation messages show it.
        /// </summary>
        private int minQty = 0;                                       //配套数量最小下限
        /// <summary>
        /// CheckVaild treats this bound as inclusive: a per-unit quantity may equal it but not
        /// exceed it.
        /// </summary>
        private int maxQty = 1000000;                                 //配套数量最大上限
        /// <summary>
        /// Only SetModified and DoGridSelectedRowDeleting write this flag. DoClosing reads it to
        /// decide whether to stop the close and ask about saving.
        /// </summary>
        private bool Modified;                                        //是否修改过数据
        /// <summary>
        /// Set once the grid has raised Loaded. DoTemplateTextChanged ignores text changes until
        /// then, so filling the name during start-up does not mark the page as modified.
        /// </summary>
        private bool IsLoaded;

        public override void Initialize()
        {  
            base.Initialize();
            //得到打开该页面的参数
            billStatus = PageParams.GetValue<NormaleStatus>("mode");
            billId = PageParams.GetValue<int>("id", 0);

            // ServerContext must hold both "fullname" and "comment". ToString is called on each
            // value, so a null entry would throw here.
            Form.TemplateName.Text = ServerContext["fullname"].ToString();
            Form.Comment.Text = ServerContext["comment"].ToString();

            // This runs after the name and comment are filled in, so the page starts unmodified
            // and the Save button starts disabled.
            SetModified(false);
            Form.Grid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(Grid_PopopMenuLoaded);
            // These two values record which operator right, and which kind of access to it, the
            // form's limit controls check.
            Form.limit.Value = OperatorLimit.生产模板管理;
            Form.limittype.Value = OperatorLimit.修改;
            Form.Grid.Loaded += DoGridLoaded;
            Form.Grid.SelectedRowDeleting += new EventHandler<CancelEventArgs>(DoGridSelectedRowDeleting);
            // The shared helper hooks row-deletion handling on the grid. The deleting handler
            // registered just above only flags the page as modified when the row being removed
            // holds a product.
            ReportCommon.GridRowDeleted(Form.Grid);
            // Precision is 10 plus the configured quantity scale, so the production quantity
            // always allows ten digits before the decimal point. For example, with a scale of 2
            // the precision is 12 and the scale is 2.
            Form.ProduceQty.DecimalPrecision = 10 + CarpaClient.DitDefInfo.DitQty;
            Form.ProduceQty.DecimalScale = CarpaClient.DitDefInfo.DitQty; 
            // This has to run after base.Initialize, because it looks up the grid's "pusercode"
            // and "pfullname" columns and hooks their selectors.
            RegisterModeEvent();
        }

        private void DoGridSelectedRowDeleting(object sender, EventArgs e)
        {
            // A deletion only counts as a change when the row being deleted has a product code or
            // name. Removing a blank row leaves Modified untouched.
            IHashObject newrow = Form.Grid.SelectedRowData;
            if (newrow == null) return;
            string pusercode = newrow.GetValue<string>("pusercode", string.Empty);
            string pfullname = newrow.GetValue<string>("pfullname", string.Empty);
            if (!string.IsNullOrEmpty(pusercode) || !string.IsNullOrEmpty(pfullname))
            {
                // Only the field is set here; the Save button is left as it is, unlike in
                // SetModified.
                Modified = true;
            }
        }
        /// <summary>
        /// 权限编辑模式注册事件
        /// </summary>
        private void RegisterModeEvent()
        {
            
            // For each product column that exists, pressing Enter in the selector routes the
            // picked record to TcSearch. The selector's mode-switch callback goes to UpdateTcMode
            // with that same column.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pusercode"))
            {
                GraspXWSelectorColumn pusercodee = Form.Grid.Columns["pusercode"] as GraspXWSelectorColumn;
                (pusercodee.Selector as Tc.GraspSelector).AfterEnterPress = TcSearch;
                ((Tc.GraspSelector)pusercodee.Selector).selectorCollForTc += delegate(bool isEnterPrice) { UpdateTcMode(pusercodee, isEnterPrice); };

            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pfullname"))
            {
                GraspXWSelectorColumn pfullname = Form.Grid.Columns["pfullname"] as GraspXWSelectorColumn;
                (pfullname.Selector as Tc.GraspSelector).AfterEnterPress = TcSearch;
                ((Tc.GraspSelector)pfullname.Selector).selectorCollForTc += delegate(bool isEnterPrice) { UpdateTcMode(pfullname, isEnterPrice); };
            }
            
        }

        /// <summary>
        /// This is the Enter-key path. The single record is wrapped in a one-item list so it goes
        /// through the same AfterPTypeSelector code as a picker selection. The isTcSearch flag is
        /// true here, which lets a single added product refresh the producible-count label.
        /// </summary>
        private void TcSearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            XWGrid Grid = (XWGrid)edit.Grid;
            IHashObjectList ReturnRowDataList = new HashObjectList();

            ReturnRowDataList.Add(data);
            AfterPTypeSelector(ReturnRowDataList, true);
            // The delete-rows button stays enabled only while the grid's selected row has data.
            Form.DeleteRows.IsEnabled = true;
            IHashObject newrow = Grid.SelectedRowData;
            if (newrow == null || newrow.Count == 0)
            {
                Form.DeleteRows.IsEnabled = false;
            }
        }

        /// <summary>
        /// 模式编辑的GRID的LOAD时修改模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoGridLoaded(object sender, EventArgs e)
        { 
            //选择器的判断
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pusercode"))
            {
                // This hooks the same UpdateTcMode callback as RegisterModeEvent, this time once
                // the grid has loaded. Each subscription is a separate delegate.
                GraspXWSelectorColumn pusercodee = Form.Grid.Columns["pusercode"] as GraspXWSelectorColumn;
                ((Tc.GraspSelector)pusercodee.Selector).selectorCollForTc += delegate(bool isEnterPrice) { UpdateTcMode( pusercodee, isEnterPrice); };

            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pfullname"))
            {
                GraspXWSelectorColumn pfullname = Form.Grid.Columns["pfullname"] as GraspXWSelectorColumn;
                ((Tc.GraspSelector)pfullname.Selector).selectorCollForTc += delegate(bool isEnterPrice) { UpdateTcMode(pfullname, isEnterPrice); };
            }

            // From this point on, DoTemplateTextChanged turns template-name edits into Modified
            // changes.
            this.IsLoaded = true;

        }

        /// <summary>
        /// 根据当前行是否为空以及是否回车查询，调整商品编号和商品名称列的选择器模式
        /// </summary>
        /// <param name="column"></param>
        /// <param name="isEnterPrice"></param>
        protected virtual void UpdateTcMode(GraspXWSelectorColumn column, Boolean isEnterPrice)
        {
            // The rowdata value is read here but not used. The blank-row test below works on the
            // column itself.
            IHashObject rowdata = column.OwningGrid.SelectedRowData;

            //是否为新行
            bool newrow = ClientBillUtils.GetRowIsNull(column, new string[] { "pfullname", "pusercode" });
            if (((Column)column).DataField == "pfullname" || ((Column)column).DataField == "pusercode")
            {
                // The search type is reset to Common on every call, before the row state and the
                // Enter flag adjust it.
                column.SearchType = (int)TcSearchType.Common;
                // On a blank row, the full-query and the two bill field units are added to the
                // selector mode. On a row that already holds a product they are removed again, so
                // the mode depends on where the cursor is.
                if (newrow)
                {
                    column.Mode.Units.Add(SelectorUnit.fullQueryCommand);
                    column.Mode.Units.Add(SelectorUnit.BillProduceField);
                    column.Mode.Units.Add(SelectorUnit.BillTemplatePlatField);
                }
                else
                {
                    column.Mode.Units.Remove(SelectorUnit.fullQueryCommand);
                    column.Mode.Units.Remove(SelectorUnit.BillProduceField);
                    column.Mode.Units.Remove(SelectorUnit.BillTemplatePlatField);
                }
                // After an Enter-key search, the code column switches to Line search with
                // PnoServer as the base unit. The name column switches to ProduceLine search.
                if (isEnterPrice)
                {
                    if (((Column)column).DataField == "pusercode" || ((Column)column).DataField == "bcode")
                    {
                        column.SearchType = (int)TcSearchType.Line;
                        column.BaseUnit = (int)SelectorUnit.PnoServer;
                    }
                    else
                    {
                        column.SearchType = (int)TcSearchType.ProduceLine;
                    }

                }
            }

        }

        ///<summary>
        ///上级菜单栏中的增加公式列事件，应该屏蔽
        ///</summary>
        internal void Grid_PopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            
            // Only the first menu item whose trimmed text matches is removed.
            PopupMenu menu = e.PopupMenu;
            foreach (MenuItem item in menu.Items)
            {
                if (item.Text.Trim() == "增加公式列")
                {
                    menu.Items.Remove(item);
                    // The loop stops right after the removal, so enumeration does not carry on
                    // over the changed collection.
                    break;
                }
            }
        }
        /// <summary>
        /// 仓库改变
        /// </summary>
        internal void DoKtypeChange(object sender, EventArgs e)
        {

            // The warehouse value is turned into a string without a null check, so the control
            // must always hold a value.
            string ktypeid = Form.Ktype.Value.ToString();
            // Updating the shared selector mode makes later product lookups in the grid use the
            // new warehouse.
            ptypeMode.KtypeId = ktypeid;
            // Order matters here. Stock is refreshed first, then each row's need and spare
            // quantities are recomputed against the new stock, and only then is the label
            // recomputed from those rows.
            this.KtypeRefreshQTY(ktypeid);
            IList gridData = Form.Grid.SaveData();
            foreach (IHashObject rowdata in gridData)
            {
                IHashObject newrow = CalculateQty(rowdata);
                Form.Grid.ModifyRowData(Convert.ToInt32(rowdata["__rowIndex"]), newrow, true);
            }
            ChangeProduceQtyLable();
        }

        internal void KtypeRefreshQTY(string ktypeid)
        {
           // When the grid has no rows this returns early, so no service call is made with an
           // empty id list.
           IList gridData = Form.Grid.SaveData();
           if (gridData.Count == 0)
           {
               return;
           }
           string ptypes = "";
           foreach (IHashObject rowdata in gridData)
            {
                // This builds a quoted, comma-separated list of ids. For ids a and b the loop
                // gives "'a','b'," and the Substring below strips the last comma, leaving
                // "'a','b'". A row without a product adds an empty pair of quotes to the list.
                ptypes += string.Format("'{0}',", rowdata.GetValue<string>("ptypeid", ""));
            }
           ptypes = ptypes.Substring(0, ptypes.Length - 1);//去掉后面多余的逗号
           IHashObject newdata = new HashObject();
           newdata["ptypeid"] = ptypes;
           newdata["ktypeid"] = ktypeid;
           IList list = Service.GetsingePtypeQty(newdata);
           // The grid data is read again and each row's stockqty is replaced. A product missing
           // from the service result gets 0.
           IList LIST = Form.Grid.SaveData();
           foreach (IHashObject rowdata in LIST)
           {
               decimal qty = ChangeGridDataQty(list, rowdata);
               rowdata["stockqty"] = qty;
               Form.Grid.ModifyRowData(Convert.ToInt32(rowdata["__rowIndex"]), rowdata, true);
           }
        }

        /// <summary>
        /// 根据新查询商品的list和表格修改的商品id找出对应的数量
        /// </summary>
        /// <param name="list"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        private decimal ChangeGridDataQty(IList list, IHashObject row)
        {
            
            // This is a linear scan that returns the quantity of the first result with a matching
            // ptypeid. It returns 0 when no result matches or the match has no qty.
            foreach (IHashObject item in list)
            {
                if (item.GetValue<string>("ptypeid") == row.GetValue<string>("ptypeid"))
                {
                    return item.GetValue<decimal>("qty", 0);
                }
            }
            return 0;
        }
         /// <summary>
        /// 选择器选择商品回调
        /// 得到选中的商品，查询其库存数量以及相应的信息，然后填入表中。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        public void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The picker form's action must be a TcBasePageAction, or this cast fails. Its
            // ReturnRowDataList carries every record the user chose.
            IHashObjectList ReturnRowDataList = ((CarpaClient.Tc.TcBasePageAction)e.Form.Action).ReturnRowDataList;
            // The flag is false here, so a picker selection does not schedule a label refresh. The
            // label is refreshed through the column Change handler instead.
            AfterPTypeSelector(ReturnRowDataList, false);
            Form.DeleteRows.IsEnabled = true;
            XWGrid Grid = Form.Grid;
            IHashObject newrow = Grid.SelectedRowData;
            if (newrow == null || newrow.Count == 0)
            {
                Form.DeleteRows.IsEnabled = false;
            }
        }

        internal void AfterPTypeSelector(IList data, bool isTcSearch)
        {
            // Null or empty input leaves the grid unchanged.
            if (data == null || data.Count == 0) return;
            HashObjectList list = new HashObjectList();

            foreach (IHashObject item in data)
            {
                // Only records with sonnum 0 (no child products) are kept. Records with a non-zero
                // sonnum are dropped without a message.
                if (item.GetValue<int>("sonnum") == 0)//判断该商品是否没有下级商品
                {
                    list.Add(item);
                }
            }

            this.AddGridData(list);

            // The label refresh is queued on the grid's dispatcher, so it runs after the row
            // writes that AddGridData itself queues or makes.
            if (isTcSearch && list.Count == 1)
            {
                Form.Grid.Dispatcher.BeginInvoke(() => { ChangeProduceQtyLable(); });
            }
        }

        /// <summary>
        /// 将选中的商品加入表格，已存在的商品不重复添加，并定位到已存在的行。
        /// </summary>
        /// <param name="list">返回结果向量</param>
        internal void AddGridData(IList list)
        {
            //判断是否重复
            IList currentlist = Form.Grid.SaveData();
            // The selected row's qty is copied into every newly added product. A product picked
            // onto a row that already had a per-unit quantity keeps that quantity.
            IHashObject selectRow = Form.Grid.SelectedRowData;
            int errorIndex = -1;
            int currentRowIndex = Form.Grid.SelectedRowIndex;
            // The first product overwrites the selected row. Each later product is inserted below
            // it. For example, picking three products while on row 4 modifies row 4 and inserts at
            // rows 5 and 6.
            int firstRowIndex = currentRowIndex;
            foreach (IHashObject item in list)
            {
                // CheckDataInRows returns true for a product that should be added. For a duplicate
                // it returns false and leaves that row's index in errorIndex, which is used below
                // to move the selection there.
                if (CheckDataInRows(currentlist, item, ref errorIndex))//如果该行不存在，那么就增加
                {
                    
                    //然后得到这种商品的最新qty
                    IHashObject param = new HashObject();
                    // The id is quoted the same way KtypeRefreshQTY quotes its list, so the
                    // single-id call matches the multi-id call.
                    param["ptypeid"] = string.Format("'{0}'", item.GetValue<string>("ptypeid", string.Empty));
                    param["ktypeid"] = this.Form.Ktype.Value.ToString();
                    IList array = Service.GetsingePtypeQty(param);
                    //先定义一个新行,然后把值传过去
                    IHashObject newrow = new HashObject();
                    newrow["ptypeid"] = item["ptypeid"];
                    newrow["pfullname"] = item["pfullname"];
                    newrow["pusercode"] = item["pusercode"];
                    // This records that the product's own code is empty. DoSelectionBeforeChanged
                    // then keeps a row whose code is blank but whose name is set.
                    newrow["pusercodeempty"] = item["pusercode"].ToString() == string.Empty;
                    // Stock is the first result's qty, or 0 when the service returns nothing for
                    // this product and warehouse.
                    newrow["stockqty"] = array.Count > 0 ? (array[0] as IHashObject).GetValue<decimal>("qty", 0) : 0;
                    newrow["qty"] = selectRow != null && selectRow.ContainsKey("qty") ? selectRow["qty"] : 0;
                    // The cached product record supplies the shelf-life and unit-rate fields, each
                    // defaulting to "0" as a string.
                    IHashObject baseRow = AppUtilsClient.GetbaseInfoCach("ptype", item.GetValue<string>("ptypeid", ""));
                    newrow["ptypeid_usefullifeday"] = baseRow.GetValue<string>("usefullifeday", "0");
                    newrow["ptypeid_pgholunitrate"] = baseRow.GetValue<string>("pgholunitrate", "0");
                    newrow["ptypeid_uassrate1"] = baseRow.GetValue<string>("uassrate1", "0");
                    newrow["ptypeid_uassrate2"] = baseRow.GetValue<string>("uassrate2", "0");
                    IHashObject resultRow = CalculateQty(newrow);
                    // After the write index reaches 1000, the remaining products are skipped
                    // without a message.
                    if (currentRowIndex >= 1000)
                    {
                        break;//操作太多了，会自动退出。
                    }
                    // When the write index has passed the last grid row, nothing is written for
                    // this product, but the index still advances and the page is still flagged as
                    // modified.
                    if (currentRowIndex <= (Form.Grid.RowCount - 1))
                    {
                        if (currentRowIndex > firstRowIndex)
                        {
                            Form.Grid.InsertRowData(currentRowIndex, (HashObject)resultRow);
                        }
                        else
                        {
                            Form.Grid.ModifyRowData(currentRowIndex, resultRow, true);
                        }
                    }
                    // The index only moves on for products that were actually added. Duplicates do
                    // not take up a row.
                    currentRowIndex++;

                    SetModified(true);
                }

            }
            if (errorIndex != -1)
            {
                // Only the last duplicate found is kept, because each CheckDataInRows call resets
                // errorIndex, so the selection moves to that row.
                Form.Grid.SelectedRowIndex = errorIndex;
            }

            // Focus moves to the qty cell later on the dispatcher, after the grid has handled the
            // row changes above.
            Form.Grid.Dispatcher.BeginInvoke(() => { Form.Grid.FocusSelectedRowColumn("qty"); });
        }
        /// <summary>
        /// 检查该行商品是否存在
        /// </summary>
        /// <param name="rows"></param>
        /// <param name="obj"></param>
        /// <param name="errindex"></param>
        /// <returns></returns>
        internal bool CheckDataInRows(IList rows, IHashObject obj, ref int errindex)
        {
            // The index is reset on entry, so a value left over from an earlier product never
            // survives into this call.
            errindex = -1;
            foreach (IHashObject item in rows)
            {
                // The scan stops with "add" at the first row that has no product. Rows after a
                // blank row are never compared.
                if (string.IsNullOrEmpty(item.GetValue<string>("ptypeid", string.Empty)))
                {
                    return true;
                }
                // A duplicate needs both the product id and the code to match. Equals is called on
                // the row's values, so a row with a ptypeid but no pusercode entry would fail
                // here.
                if (item["ptypeid"].Equals(obj["ptypeid"]) && item["pusercode"].Equals(obj["pusercode"]))//根据商品编号和商品id判断
                {
                    errindex = Convert.ToInt32(item["__rowIndex"]);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 计算能生产多少数量
        /// 直接把所有的商品需要的基本数量比较，然后选择最小的即可
        /// </summary>
        /// <returns></returns>
        private void ChangeProduceQtyLable()
        { 
            // For each product row this takes stock divided by per-unit quantity and keeps the
            // smallest result. Stock alone is used when qty is empty or 0. Negatives are clamped
            // to 0 and the result is floored. For example, stock 10 with qty 3 gives 3.33 and
            // stock 8 with qty 2 gives 4, so the label shows 3.
            IList list = Form.Grid.SaveData();
            bool mustChange = true;
            decimal minqty = 0;
            foreach (IHashObject row in list)
            {
                if (!string.IsNullOrEmpty(row.GetValue<string>("ptypeid", "")))//要是存在空行就会出现这个问题
                {

                  // Any product with zero stock ends the scan with 0, whatever the other rows
                  // hold.
                  if (row.GetValue<decimal>("stockqty", 0) == 0)//要是一个商品库存为0则必然为0
                  {
                      minqty = 0;
                      break;
                  }
                  // The first product row seeds the minimum. Every later row can only lower it.
                  if (mustChange)
                  {
                      mustChange = false;
                      minqty = CustomString.Empty(row.GetValue<string>("qty")) ? row.GetValue<decimal>("stockqty", 0) : (row.GetValue<decimal>("qty", 0) == 0 ? row.GetValue<decimal>("stockqty", 0) : row.GetValue<decimal>("stockqty", 0) / row.GetValue<decimal>("qty", 0));
                  }
                  else
                  {
                      minqty = CustomString.Empty(row.GetValue<string>("qty")) ? System.Math.Min(minqty, row.GetValue<decimal>("stockqty", 0)) : (row.GetValue<decimal>("qty", 0) == 0 ? System.Math.Min(minqty, row.GetValue<decimal>("stockqty", 0)) : System.Math.Min(minqty, row.GetValue<decimal>("stockqty", 0) / row.GetValue<decimal>("qty", 0)));
                  }
                }
            }
            // The clamp keeps negative stock from showing as a negative producible count. Flooring
            // keeps the count to whole units.
            minqty = System.Math.Max(minqty, 0);
            minqty = System.Math.Floor(minqty);
            Form.ProduceQtyLable.Text = string.Format("可生产量:{0}", minqty);
        }
        
        internal void DoFormLoading(object sender, EventArgs e)
        {
            // The header product picker gets a clone of the no-server mode with PnoServer added.
            // Cloning keeps the stored selector definition unchanged.
            SelectorMode mode = Tc.GraspSelectorManager.FindSelector("ptype", "pnoservermode").Clone();  //商品档案选择器（无服务端模式）
            mode.Units.Add(SelectorUnit.PnoServer);
            Form.Ptype.Mode = mode;
            // A separate clone drives both grid selector columns. Its warehouse starts empty until
            // DoKtypeChange sets it.
            this.ptypeMode = Tc.GraspSelectorManager.FindSelector("ptype", "ptypenomult").Clone(); //商品档案选择器（元件用）
            ptypeMode.KtypeId = "";

            // The hidden id column is read-only. It names the fields it disables rather than
            // displays.
            XWBaseInfoColumn idcolumn = new XWBaseInfoColumn() { TypeName = "ptype", DataField = "ptypeid", DisplayFields = "", DisableFields = "pusercode,pfullname,unit2", IsReadOnly = true };


            GraspXWSelectorColumn ptypecolumn = new GraspXWSelectorColumn() { TypeName = "ptype", ColumnName = "pusercode", Caption = "商品编号", DataField = "pusercode", DisplayField = "pusercode", Mode = ptypeMode };
            // Both product columns share the same selection and change handlers. Picking by code
            // or by name fills rows the same way.
            ptypecolumn.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(TcSelectorSelected);//补充添加监听事件选器
            ptypecolumn.Change += new EventHandler<ColumnChangeEventArgs>(DoPtypeChange);

            GraspXWSelectorColumn pfullname = new GraspXWSelectorColumn() { TypeName = "ptype", ColumnName = "pfullname", Caption = "商品名称", DataField = "pfullname", DisplayField = "pfullname", Mode = ptypeMode };
            pfullname.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(TcSelectorSelected);
            pfullname.Change += new EventHandler<ColumnChangeEventArgs>(DoPtypeChange);


            Column stockqty = CarpaClient.Common.HHColumn.QtyColumn("库存数量", "stockqty", true, true);
            GraspExpressionTextColumn qty =(GraspExpressionTextColumn) CarpaClient.Common.HHColumn.BillQtyColumn("配套数量", "qty", true, false);
            // With isEmptyReturnZero off, an emptied qty cell stays empty instead of becoming 0.
            // That is why the empty-qty branches in CalculateQty, ChangeProduceQtyLable and
            // CheckVaild exist.
            qty.isEmptyReturnZero = false;

            qty.Change += new EventHandler<ColumnChangeEventArgs>(DoQtyChange);
            Column needqty = CarpaClient.Common.HHColumn.QtyColumn("需求量", "needqty", true, true);
            Column spareqty = CarpaClient.Common.HHColumn.QtyColumn("库存余量", "spareqty", true, true);

            // This hidden column carries each component row's stored id. modifyData sends it as
            // the row's tableID.
            Column Ids = CarpaClient.Common.HHColumn.TextColumn("id", "id", false, true);
            // Column order is fixed by these Add calls: id, code, name, stock, per-unit qty, need,
            // spare, row id.
            Form.Grid.Columns.Add(idcolumn);
            Form.Grid.Columns.Add(ptypecolumn);
            Form.Grid.Columns.Add(pfullname);
            Form.Grid.Columns.Add(stockqty);
            Form.Grid.Columns.Add(qty);
            Form.Grid.Columns.Add(needqty);
            Form.Grid.Columns.Add(spareqty);
            Form.Grid.Columns.Add(Ids);

        }

        /// <summary>
        /// 数量改变后重新计算数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoQtyChange(object sender, ColumnChangeEventArgs e)
        {
            if (e.RowData == null)
            {
                return;
            }
            // The row object is changed in place and written back. The label is recomputed only
            // after the write, so it reads the new quantity.
            IHashObject rowdata = CalculateQty((IHashObject)e.RowData);
            Form.Grid.ModifyRowData(e.RowIndex, rowdata, true);
            ChangeProduceQtyLable();
            SetModified(true);
        }
        /// <summary>
        /// 商品编号或商品名称改变时重新计算可生产量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoPtypeChange(object sender, ColumnChangeEventArgs e)
        {
            // When the helper reports that the edited row is about to be deleted, the label update
            // is queued so that it runs after the row is gone.
            if (ClientBillUtils.RwoWillDelete(Form.Grid, new string[] { "pfullname", "pusercode" }))
            {

                Form.Grid.Dispatcher.BeginInvoke(() => { ChangeProduceQtyLable(); });
            }
            else
            {
                ChangeProduceQtyLable();
            }
        }
        /// <summary>
        /// 生产数量改变
        /// 即重新计算所有的商品信息
        /// </summary>
        internal void DoProduceQtyChange(object sender, EventArgs e)
        {
            // The parsed value is discarded. CalculateQty reads the text again, so an unparsable
            // entry surfaces there as well.
            if (!string.IsNullOrEmpty(Form.ProduceQty.Text))
            {
                Convert.ToDecimal(Form.ProduceQty.Text);
            }
            IList rows = Form.Grid.SaveData();
            foreach (IHashObject item in rows)
            {
                // Rows without a product are skipped, so blank rows get no need or spare values.
                if (!string.IsNullOrEmpty(item.GetValue<string>("ptypeid")))
                {
                    IHashObject newrow = CalculateQty(item);
                    Form.Grid.ModifyRowData(Convert.ToInt32(item["__rowIndex"]), newrow, true);
                }
            }
        }


        /// <summary>
        /// 计算需求量以及库存余量
        /// </summary>
        /// <param name="rowdata"></param>
        /// <returns></returns>
        private IHashObject CalculateQty(IHashObject rowdata)
        {
            decimal stockqty = rowdata.GetValue<decimal>("stockqty", 0);
            // An empty qty counts as 0. For example, stock 50, qty 2 and production quantity 10
            // give need 20 and spare 30.
            decimal qty = CustomString.Empty(rowdata.GetValue<string>("qty")) ? 0 : rowdata.GetValue<decimal>("qty", 0);
            // An empty production quantity counts as 0, which sets every need to 0 and every spare
            // to the full stock.
            decimal produceqty = string.IsNullOrEmpty(Form.ProduceQty.Text) ? 0 : Convert.ToDecimal(Form.ProduceQty.Text);
            rowdata["needqty"] = qty * produceqty;
            // Spare goes negative when need exceeds stock. Only ChangeProduceQtyLable clamps its
            // own result.
            rowdata["spareqty"] = stockqty - (rowdata.GetValue<decimal>("needqty", 0));
            // The same row object is returned after being changed in place. Callers still pass it
            // to ModifyRowData so the grid shows the new values.
            return rowdata;
        }
        /// <summary>
        /// 表格前段事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        
        internal void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            // Before the selection leaves a row, a row with only half of code and name filled in
            // is cleared and removed.
            IHashObject newdata = Form.Grid.SelectedRowData;
            if (newdata == null || newdata.Count == 0)
            {
                return;
            }
            string pusercode = newdata.GetValue<string>("pusercode");
            string pfullname = newdata.GetValue<string>("pfullname");
            if (string.IsNullOrEmpty(pusercode) || string.IsNullOrEmpty(pfullname))
            {
                // A row whose code is blank is kept only when AddGridData flagged the product's
                // code as empty and a name is present.
                if (string.IsNullOrEmpty(pusercode) && newdata.GetValue<bool>("pusercodeempty", false) && !string.IsNullOrEmpty(pfullname))//如果该行的编号是空的，但是本来就是空的才不删除
                {
                    return;
                }
                // The row is cleared before it is deleted, and the deletion marks the page
                // modified.
                Form.Grid.ClearSelectedRowData();
                Form.Grid.DeleteSelectedRow();
                SetModified(true);
            }
        }


        /// <summary>
        /// 表格当前行更改时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            // The button is enabled first and then disabled again when the new selection is empty
            // or missing.
            Form.DeleteRows.IsEnabled = true;
            // The sender must be the grid. A different sender makes Grid null, and the next line
            // throws.
            XWGrid Grid = sender as XWGrid;
            IHashObject newrow = Grid.SelectedRowData;
            if (newrow == null || newrow.Count == 0)
            {
                Form.DeleteRows.IsEnabled = false;
            }
        }

        /// <summary>
        /// 表格数据绑定后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoAfterDataBind(object sender, EventArgs e)
        {
            // Need and spare are computed from the bound stock first. Then stock is refreshed for
            // the current warehouse and the rows are rewritten with the new stock, and the label
            // uses that refreshed stock.
            IList list = Form.Grid.SaveData();
            foreach (IHashObject rowdata in list)
            {
                IHashObject newdata = CalculateQty(rowdata);
                Form.Grid.ModifyRowData(Convert.ToInt32(rowdata["__rowIndex"]), newdata, true);
            }
            KtypeRefreshQTY(Form.Ktype.Value.ToString());
            ChangeProduceQtyLable();         
        }

        /// <summary>
        /// 删除行数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoDelete(object sender, EventArgs e)
        {
            Form.Grid.DeleteSelectedRow();
            // After a row is deleted, the page counts as modified only when a template name is
            // present.
            SetModified(string.IsNullOrEmpty(Form.TemplateName.Text) ? false : true);//要是模板名称不为空的话才能存入数据
        }
        /// <summary>
        /// 模板数量刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoRefresh(object sender, EventArgs e)
        {
            // This runs the same sequence as DoAfterDataBind: recompute rows, refresh stock from
            // the service, then recompute the label.
            IList rows = Form.Grid.SaveData();
            foreach (IHashObject item in rows)
            {
                IHashObject newrow = CalculateQty(item);
                Form.Grid.ModifyRowData(Convert.ToInt32(item["__rowIndex"]), newrow, true);
            }
            KtypeRefreshQTY(Form.Ktype.Value.ToString());
            ChangeProduceQtyLable(); //重新计算总数
        }


        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="mode">处理模式</param>
        /// 另存为的时候要判断返回值，已经存在的提示重新输入，判断模板输入不能为空
        /// <returns>是否已处理<returns>
        private bool SaveData(NormaleStatus mode, string Tempplatename="")
        {
            string name = string.Empty;
            int row = 0;
            bool res = false;
            IList detail = Form.Grid.SaveData();

            // A non-empty name argument (from the save-as prompt) takes priority over the name
            // field.
            name = string.IsNullOrEmpty(Tempplatename) ? Form.TemplateName.Text : Tempplatename;

            // The checks run in order: name, header product, deleted header product, deleted or
            // reclassified component rows, at least one component, then per-unit quantity bounds.
            // The first two failures and the component check only move focus and call CheckError.
            // The last two return false themselves.
            if (string.IsNullOrEmpty(name))
            {
                Form.TemplateName.Focus();
                UIUtils.CheckError(true, "没有指定模板名称！");
            }

            if (string.IsNullOrEmpty(Form.Ptype.Value.ToString()))
            {
                Form.Ptype.Focus();
                UIUtils.CheckError(true, "没有指定生产商品！");
            }

            //生产商品被划入已删除分组 
            CarpaServer.Other.Proxy.GoodsMultiCodeSetServiceProxy Proxy_isCheckdel = new CarpaServer.Other.Proxy.GoodsMultiCodeSetServiceProxy();
            if (Proxy_isCheckdel.Ischeckdel("P", Form.Ptype.Value.ToString()))
            {
                Form.Ptype.Focus();
                UIUtils.CheckError(true, "生产商品已经被删除！请重新选择！");
            }

            //明细商品被划入已删除和分类分组 
            foreach (IHashObject item in detail)
            {
                if (item != null && !string.IsNullOrEmpty(item.GetValue<string>("ptypeid", string.Empty)))
                {
                    int num = item.GetValue<int>("__rowIndex");
                    // Each component is checked twice: once for being in the deleted group and
                    // once for being in a class. The message numbers rows from 1, so grid row 0 is
                    // reported as row 1.
                    if (Proxy_isCheckdel.Ischeckdel("P", item.GetValue<string>("ptypeid", string.Empty)) || Proxy_isCheckdel.Ischeckcalss("P", item.GetValue<string>("ptypeid", string.Empty)))
                    {
                        UIUtils.CheckError(true, "第" + (num + 1) + "行商品已经被删除或分类,请重新选择！");
                        break;
                    }
                }
            }



            //判断是否输入商品信息，至少有一行商品
            foreach (IHashObject item in detail)
            {
                if (!string.IsNullOrEmpty(item.GetValue<string>("ptypeid", string.Empty)))
                {
                    res = true;
                    break;
                }
            }
            if (!res)
            {
                UIUtils.CheckAlert(true, "没有指定配料信息！");
                Form.Grid.Focus();
                return false;
            }
            // CheckVaild returns the first grid row index whose qty is out of bounds, or -1 when
            // all rows pass.
            row = CheckVaild();
            if (row != -1)
            {
                UIUtils.CheckAlert(true, string.Format("配套数量必须大于{0}且小于等于{1}！", minQty, maxQty));
                Form.Grid.Focus();
                Form.Grid.SelectedRowIndex = row;
                Form.Grid.FocusSelectedRowColumn("qty");
                return false;
            }
            // Only the add and modify modes write anything. Any other mode passes validation and
            // returns true without saving.
            if (mode == NormaleStatus.新增)
            {
                if (!AddData(name))
                {
                    return false;
                }
            }
            else if (mode == NormaleStatus.修改)
            {
                if (!modifyData(name))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 增加模板数据
        /// </summary>
        /// <param name="name"></param>
        private bool AddData(string name)
        {

            //先存入模板名称
            IHashObject newdata = new HashObject();
            // The header request goes first as mode "A" on "Ndx" with the template name, the
            // header product, the comment and a zero quantity. Its result is only checked for
            // being negative.
            newdata["mode"] = "A";
            newdata["dbName"] = "Ndx";
            newdata["tableID"] = "0";
            newdata["ptypeid"] = Form.Ptype.Value;
            newdata["fullname"] = name;
            newdata["dQty"] = 0;
            newdata["lNdxId"] = 0;
            newdata["OperatorID"] = UserInfo.UserID;
            newdata["comment"] = Form.Comment.Value;
            int result = Service.SavePtypeQty(newdata);
            if (result < 0)
            {
                // A result of -1001 shows only the duplicate-name alert. Any other negative result
                // shows only the generic failure alert. Each CheckAlert call gets the opposite
                // condition of the other.
                UIUtils.CheckAlert(result == -1001 ? true : false, "模板名称重复，请重新指定！");
                UIUtils.CheckAlert(result == -1001 ? false : true, "数据保存失败！");
                return false;

            }
            IList detail = Form.Grid.SaveData();
            // Each component row with a product becomes its own "A" request on "Dly", keyed by the
            // template name with lNdxId 0. The first failure stops the loop, and rows already sent
            // are left as they are.
            foreach (IHashObject row in detail)
            {
                string ptypeid = row.GetValue<string>("ptypeid", string.Empty);
                if (!string.IsNullOrEmpty(ptypeid))
                {
                    // The per-unit quantity is sent as dQty, with an empty qty defaulting to 0.
                    decimal qty = row.GetValue<decimal>("qty", 0);
                    IHashObject newrow = new HashObject();
                    newrow["mode"] = "A";
                    newrow["dbName"] = "Dly";
                    newrow["tableID"] = "0";
                    newrow["ptypeid"] = ptypeid;
                    newrow["fullname"] = name;
                    newrow["dQty"] = qty;
                    newrow["lNdxId"] = 0;
                    newrow["OperatorID"] = UserInfo.UserID;
                    int result2 = Service.SavePtypeQty(newrow);
                    if (result2 < 0)
                    {
                        UIUtils.CheckAlert(true, "配料信息保存失败！");
                        return false;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// 修改保存模板数据，编辑数据
        /// </summary>
        /// <param name="name"></param>
        private bool modifyData(string name)
        {
            IHashObject newdata = new HashObject();
            // The header is rewritten with mode "W", using billId as the tableID.
            newdata["mode"] = "W";
            newdata["dbName"] = "Ndx";
            newdata["tableID"] = this.billId;
            newdata["ptypeid"] = Form.Ptype.Value;
            newdata["fullname"] = name;
            newdata["dQty"] = 0;
            newdata["lNdxId"] = 0;
            newdata["OperatorID"] = UserInfo.UserID;
            newdata["comment"] = Form.Comment.Value;
            int result = Service.SavePtypeQty(newdata);
            if (result < 0)
            {
                UIUtils.CheckAlert(result == -1001 ? true : false, "模板名称重复，请重新指定！");
                UIUtils.CheckAlert(result == -1001 ? false : true, "数据保存失败！");
                return false;
            }
            //如果是修改操作，则先把原来的配料表单删除，然后再增加新的单
            if (this.billId != 0)
            {
                IHashObject deletedata = new HashObject();
                deletedata["mode"] = "D";
                deletedata["dbName"] = "Dly";
                deletedata["tableID"] = 0;
                deletedata["ptypeid"] = Form.Ptype.Value;
                deletedata["fullname"] = name;
                deletedata["dQty"] = 0;
                deletedata["lNdxId"] = this.billId;
                deletedata["OperatorID"] = UserInfo.UserID;
                Service.SavePtypeQty(deletedata);
            }
            IList detail = Form.Grid.SaveData();
            foreach (IHashObject row in detail)
            {
                string ptypeid = row.GetValue<string>("ptypeid", string.Empty);
                if (!string.IsNullOrEmpty(ptypeid))
                {

                    // Each row sends its own stored id as tableID, or 0 for rows added on this
                    // page. lNdxId ties the row to the template.
                    int tableId = row.GetValue<int>("id", 0);
                    decimal qty = row.GetValue<decimal>("qty", 0);
                    IHashObject newrow = new HashObject();
                    newrow["mode"] = "W";
                    newrow["dbName"] = "Dly";
                    newrow["tableID"] = tableId;
                    newrow["ptypeid"] = ptypeid;
                    newrow["fullname"] = name;
                    newrow["dQty"] = qty;
                    newrow["lNdxId"] = this.billId;
                    newrow["OperatorID"] = UserInfo.UserID;
                    int result2 = Service.SavePtypeQty(newrow);
                    if (result2 < 0)
                    {
                        UIUtils.CheckAlert(true, "配料信息保存失败！");
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 判断表格中配套数量的有效性，如果大于最小值同时小于等于最大值则有效
        /// </summary>
        /// <returns></returns>
        private int CheckVaild()
        {
            int rowindex = -1;
            IList list = Form.Grid.SaveData();
            foreach (IHashObject item in list)
            {
                if (!string.IsNullOrEmpty(item.GetValue<string>("ptypeid", string.Empty)))
                {
                    // An empty qty counts as 0 and so fails the lower bound. Both sides go through
                    // FormatQty, so the comparison uses the configured quantity precision. For
                    // example, 0.0004 rounded to two places becomes 0 and is rejected.
                    decimal qty = CustomString.Empty(item.GetValue<string>("qty", string.Empty)) ? 0 : item.GetValue<decimal>("qty", 0);
                    if (CarpaClient.FormatData.FormatQty(qty) <= CarpaClient.FormatData.FormatQty(minQty) || CarpaClient.FormatData.FormatQty(qty) > CarpaClient.FormatData.FormatQty(maxQty))
                    {
                        // Only the first offending row is reported, as a zero-based grid index.
                        rowindex = item.GetValue<int>("__rowIndex");
                        break;
                    }
                }
            }
            return rowindex;
        }
        /// <summary>
        /// 保存
        /// </summary>
        internal void DoSave(object sender, EventArgs e)
        {
            // A successful save clears Modified. In add mode it also closes the page through DoOk.
            // In modify mode the page stays open.
            if (SaveData(this.billStatus,""))
            {
                SetModified(false);
                if (billStatus == NormaleStatus.新增)
                {
                    Form.DoOk();
                }
            }
        }
        /// <summary>
        /// 另存为功能
        /// </summary>
        internal void DoSaveOther(object sender, EventArgs e)
        {
            // The operator-right check runs before the name prompt opens.
            CarpaClient.Common.LimitUtils.Limit((int)OperatorLimit.生产模板管理, OperatorLimit.修改);
            GraspMessageBox.Prompt("模板名称", "请输入另存为新模板的名称:",string.Empty,delegate(string name)
            {
                // The prompt callback is handed the literal "false" when the user cancels and
                // "ok_null" when the user leaves the name empty. Any other text is used as the new
                // template name.
                if (name == "false")
                {
                    return;
                }

                UIUtils.CheckError(name == "ok_null", "必须指定模板名称，且不能与当前已有的模板名称重复！");
                // The save-as always goes through the add path under the typed name. Modified is
                // not cleared afterwards, so the Save button keeps its state.
                SaveData(NormaleStatus.新增, name);
            },false);
        }
        /// <summary>
        /// 设置是否修改的操作
        /// </summary>
        /// <param name="flag"></param>
        private void SetModified(bool flag)
        {
            // The flag and the Save button's enabled state are always set together here.
            Modified = flag;
            Form.Save.IsEnabled = flag;
        }
        /// <summary>
        /// 窗体关闭时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {           
            // While Modified is set, the close is cancelled and a three-way question is shown.
            // Choice 0 saves and closes only if the save succeeds. Choice 1 discards and closes.
            // Any other choice leaves the page open.
            if (Modified)
            {
                e.Cancel = true;
                GraspMessageBox.Ask("当前单据未保存！要保存吗？", new string[] { "是(Y)", "否(N)", "取消(C)" }, (true), delegate(int action)
                {
                    if (action == 0)
                    {
                        if (SaveData(billStatus, ""))
                        {
                            SetModified(false);
                            Form.DoOk();
                        }
                    }
                    if (action==1)
                    {
                        SetModified(false);
                        Form.DoOk();
                    }
                    // Focus returns to the template name field after any answer, including after a
                    // close was requested.
                    Form.TemplateName.Focus(true);
                });
            }
        }
        /// <summary>
        /// 模板名称改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoTemplateNameChange(object sender, EventArgs e)
        {
            // An empty template name disables Save. This handler has no IsLoaded check, unlike
            // DoTemplateTextChanged.
            SetModified(string.IsNullOrEmpty(Form.TemplateName.Text) ? false : true);
        }
        /// <summary>
        /// 生产商品改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoPtypeNameChange(object sender, EventArgs e)
        {
            // Picking a header product marks the page as modified. Clearing the product changes
            // nothing.
            if (!string.IsNullOrEmpty(Form.Ptype.Text))
            {
                SetModified(true);
            }
        }
        /// <summary>
        /// 生成拆装单和组装单功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoDraftClick(object sender, EventArgs e)
        {
            ((MenuBase)Form.FindControl<PopupMenu>("darftmenu")).IsVisible = true;
            // The draft menu is shown before the product check, and hidden again only when some
            // component is reported as disabled.
            IList rows = Form.Grid.SaveData();
            if (rows.Count == 0)
            {
                return;
            }
            string ptypeids = string.Empty;
            foreach (IHashObject item in rows)
            {
                if (item != null)
                {
                    string ptypeid = item.GetValue<string>("ptypeid", string.Empty);
                    if (!string.IsNullOrEmpty(ptypeid))
                    {
                        // The quoted id list is built the same way as in KtypeRefreshQTY, and the
                        // trailing comma is removed when the list is passed to CheckPtype.
                        ptypeids += string.Format("'{0}',", ptypeid);
                    }
                }

            }
            if (string.IsNullOrEmpty(ptypeids))
            {
                return;
            }
            //判断商品是否停用
            int cheickpro = this.Service.CheckPtype(ptypeids.Substring(0, ptypeids.Length - 1));
            // Any positive count from CheckPtype hides the menu and raises the disabled-product
            // error.
            if (cheickpro > 0)
            {
                ((MenuBase)Form.FindControl<PopupMenu>("darftmenu")).IsVisible = false;
                UIUtils.CheckError(true, "有商品被停用，不能生成拆装单!");
            }
        }
        /// <summary>
        /// 生成组装单草稿
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DOPackageClick(object sender, EventArgs e)
        {
            // The argument selects the assembly direction handled in CreateDraft.
            CreateDraft(1);
        }
        /// <summary>
        /// 生成拆装单草稿
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoDisassemblyClick(object sender, EventArgs e)
        {
            // The argument selects the disassembly direction handled in CreateDraft.
            CreateDraft(2);
        }

        /// <summary>
        /// 生成组装单和拆装单
        /// </summary>
        /// <param name="vchtype">1，组装单；2，拆装单。</param>
        private void CreateDraft(int vchtype)
        {
            //如果是组合单
            char usedtype1 = '1';
            // These defaults are overwritten by both branches below.
            char usedtype2 = '2';
            //如果是拆卸
            string kin = string.Empty;
            string kout = string.Empty;
            int result1 = 0;
            int result2 = 0;
            //判断当前用户有无权限
            CarpaClient.Common.LimitUtils.Limit(16, OperatorLimit.修改);

            // An empty production quantity becomes 0, which the check further down rejects. Text
            // that is not a number throws here, before any other check runs.
            decimal producqty = Convert.ToDecimal(string.IsNullOrEmpty(Form.ProduceQty.Text.Trim()) ? "0" : Form.ProduceQty.Text.Trim());
            // In case 1, components leave the Ktype warehouse and the product enters Ktype2, with
            // usedtype '1' on component rows and '2' on the product row. The other case swaps both
            // the warehouses and the usedtype values.
            if (vchtype == 1)
            {
                usedtype1 = '1';
                usedtype2 = '2';
                kin = Form.Ktype2.Value.ToString();
                kout = Form.Ktype.Value.ToString();
            }
            else
            {
                usedtype1 = '2';
                usedtype2 = '1';
                kin = Form.Ktype.Value.ToString();
                kout = Form.Ktype2.Value.ToString();
            }

            string userid = CarpaClient.UserInfo.UserID;
            string etypeid = string.Empty;
            // The employee id stays empty when the user id equals this literal.
            if (userid != "00000")
            {
                etypeid = userid;
            }
            UIUtils.CheckError(string.IsNullOrEmpty(userid), "当前操作员不正确！");
            bool errflag = true;
            IList detail = Form.Grid.SaveData();
            foreach (IHashObject item in detail)
            {
                if (item != null && !string.IsNullOrEmpty(item.GetValue<string>("ptypeid", string.Empty)))
                {
                    errflag = false;
                    // The total for each component is its per-unit qty times the production
                    // quantity. It must not exceed 1,000,000,000; the message numbers rows from 1.
                    UIUtils.CheckError((item.GetValue<decimal>("qty") * producqty > (decimal)1000000000), string.Format("第{0}个商品生产数量超大。", item.GetValue<int>("__rowIndex") + 1));
                }
            }
            Galbenia.Windows.Common.UIUtils.CheckError(errflag, "没有指定配料信息！");

            if (string.IsNullOrEmpty(Form.Ptype.Value.ToString()))
            {
                Form.Ptype.Focus(true);
                UIUtils.CheckError(true, "请先选择生产商品！");

            }
            if (string.IsNullOrEmpty(Form.Ktype2.Value.ToString()))
            {
                Form.Ktype2.Focus(true);
                UIUtils.CheckError(true, "请先选择入库仓库！");

            }
            if (string.IsNullOrEmpty(Form.Ktype.Value.ToString()))
            {
                Form.Ktype.Focus(true);
                UIUtils.CheckError(true, "请先选择出库仓库！");

            }
            //生产数量为0，则提示生产数量错误
            UIUtils.CheckError(producqty <= 0, "生产数量错误！");

            //检查配套数量的有效性
            UIUtils.CheckError(!(CheckVaild() == -1), string.Format("配套数量必须大于{0}且小于等于{1}！", minQty, maxQty));
            //生产组装单或拆装单头文件，首先是得到单据号码，然后才能插入
            string sn = string.Empty;
            // With automatic numbering on, a bill number is fetched for this machine before the
            // header is written. The draft number is advanced only after every row has been saved.
            if (CarpaClient.SysCon.BillAutoNumber)
            {
                string Mac = AppUtilsClient.MacAddress;
                sn = Service.GetSn(Mac);
            }
            // This structure is built only so GetComment can produce the summary text. It lists
            // just the first grid row's product.
            IHashObject struct1 = new HashObject();
            struct1["atypeid"] = "00000";
            IList detail1 = new List<IHashObject>();
            IHashObject detail11 = new HashObject();
            // SaveData is called again here. An empty grid has already been rejected by the check
            // above.
            if (Form.Grid.SaveData().Count == 0) return;
            detail11["ptypeid"] = ((IHashObject)Form.Grid.SaveData()[0]).GetValue<string>("ptypeid", string.Empty);
            detail1.Add(detail11);
            struct1["details"] = detail1;
            struct1["btypeid"] = "";
            struct1["etypeid"] = etypeid;
            struct1["ktypeid"] = Form.Ktype2.Value.ToString();
            struct1["vchtype"] = 16;
            struct1["total"] = 0;
            string summary = ClientBillUtils.GetComment(struct1);

            if (string.IsNullOrEmpty(etypeid) && CarpaClient.UserInfo.UserID != "00000")
            {
                etypeid = CarpaClient.UserInfo.UserID;
            }
            IHashObject newrow = new HashObject();

            newrow["date"] = CarpaClient.UserInfo.LoginDate;
            newrow["number"] = sn;
            newrow["vchtype"] = 16;
            newrow["summary"] = summary;
            newrow["comment"] = string.Empty;
            newrow["btypeid"] = string.Empty;
            newrow["etypeid"] = etypeid;
            newrow["ktypeid"] = Form.Ktype.Value.ToString();
            newrow["ktypeid2"] = Form.Ktype2.Value.ToString();
            newrow["atypeid"] = string.Empty;
            newrow["ifcheck"] = 1;
            newrow["checke"] = string.Empty;
            newrow["period"] = 0;
            newrow["accounte"] = string.Empty;
            newrow["inputno"] = userid;
            newrow["postno"] = CarpaClient.UserInfo.UserID;
            newrow["draft"] = 1;
            newrow["redword"] = "F";
            newrow["attach"] = 0;
            newrow["billtype"] = 0;
            newrow["gatheringdate"] = string.Empty;
            newrow["projectid"] = string.Empty;
            newrow["vipcardid"] = 0;
            newrow["vipdiscount"] = 0;
            newrow["defdiscount"] = 0;
            newrow["total"] = 0;
            newrow["invocetag"] = 0;
            newrow["isretail"] = 0;
            newrow["isfull"] = 0;
            newrow["fromordercode"] = 0;
            newrow["feebtypeid"] = string.Empty;
            newrow["savecardid"] = 0;
            // The header is written first because its result becomes the vchcode of every detail
            // row. Only -1 is treated as a failure here.
            result1 = Service.SaveToDlyNdx(newrow);
            UIUtils.CheckError(result1 == -1, "数据库操作失败！");
            // One detail row is written per component, taken from the kout warehouse. Its quantity
            // is FormatQty(FormatQty(produce) × FormatQty(per-unit)); for example, a production
            // quantity of 5 with a per-unit qty of 2 gives 10. A failure stops partway, leaving
            // the header and any earlier rows already saved.
            foreach (IHashObject row in detail)
            {
                if (row != null && !string.IsNullOrEmpty(row.GetValue<string>("ptypeid", string.Empty)))
                {
                    IHashObject newrow2 = new HashObject();
                    newrow2["vchcode"] = result1;
                    newrow2["atypeid"] = "0000100001";
                    newrow2["btypeid"] = string.Empty;
                    newrow2["etypeid"] = etypeid;
                    newrow2["ktypeid"] = kout;
                    newrow2["ktypeid2"] = string.Empty;
                    newrow2["ptypeid"] = row.GetValue<string>("ptypeid", string.Empty);
                    newrow2["qty"] = CarpaClient.FormatData.FormatQty(CarpaClient.FormatData.FormatQty(producqty)*CarpaClient.FormatData.FormatQty(row.GetValue<decimal>("qty")));
                    newrow2["discount"] = 1;
                    newrow2["discountprice"] = 0;
                    newrow2["costtotal"] = 0;
                    newrow2["costprice"] = 0;
                    newrow2["blockno"] = string.Empty;
                    newrow2["goodsno"] = 0;
                    newrow2["price"] = 0;
                    newrow2["total"] = 0;
                    newrow2["prodate"] = string.Empty;
                    newrow2["taxprice"] = 0;
                    newrow2["taxtotal"] = 0;
                    newrow2["comment"] = string.Empty;
                    newrow2["date"] = CarpaClient.UserInfo.LoginDate;
                    newrow2["usedtype"] = usedtype1;
                    newrow2["period"] = 0;
                    newrow2["tax_total"] = 0;
                    newrow2["tax"] = 0;
                    newrow2["discounttotal"] = 0;
                    // assqty repeats the same product of production quantity and per-unit quantity
                    // that is used for qty.
                    newrow2["assqty"] = CarpaClient.FormatData.FormatQty(CarpaClient.FormatData.FormatQty(producqty) * CarpaClient.FormatData.FormatQty(row.GetValue<decimal>("qty")));
                    newrow2["assprice"] = 0;
                    newrow2["assdiscountprice"] = 0;
                    newrow2["asstaxprice"] = 0;
                    newrow2["unitrate"] = 0;
                    newrow2["vchtype"] = 16;
                    // The cost mode comes from the product's cached setting and is converted to an
                    // int. The produced-product row below uses 0 instead.
                    newrow2["costmode"] =Convert.ToInt32(AppUtilsClient.GetCostModel(row.GetValue<string>("ptypeid", string.Empty)));
                    newrow2["unit"] = 0;
                    newrow2["ordercode"] = 0;
                    newrow2["orderdlycode"] = 0;
                    newrow2["invocetotal"] = 0;
                    newrow2["projectid"] = string.Empty;
                    newrow2["price"] = 0;
                    newrow2["handinputzero"] = 0;
                    newrow2["pstatus"] = 0;
                    newrow2["vipcardid"] = 0;
                    newrow2["promovchcode"] = 0;
                    newrow2["feetotal"] = 0;
                    newrow2["inprice"] = 0;
                    newrow2["intotal"] = 0;
                    newrow2["sideqty"] = 0;
                    newrow2["pgholqty"] = 0;//订货数量
                    newrow2["pgholinqty"] = 0;//订货到库数量
                    newrow2["orderuniqueid"] = null;
                    newrow2["retailprice"] = 0;
                    result2 = Service.SaveToDly(newrow2);
                    UIUtils.CheckError(result2 < 0, "数据库操作失败！");

                }
            }
            // The produced product gets a single row into the kin warehouse, with the production
            // quantity and the opposite usedtype to the component rows.
            IHashObject newrow3 = new HashObject();
            newrow3["vchcode"] = result1;
            newrow3["atypeid"] = "0000100001";
            newrow3["btypeid"] = string.Empty;
            newrow3["etypeid"] = etypeid;
            newrow3["ktypeid"] = kin;
            newrow3["ktypeid2"] = string.Empty;
            newrow3["ptypeid"] = Form.Ptype.Value.ToString();
            newrow3["qty"] = CarpaClient.FormatData.FormatQty(producqty);
            newrow3["discount"] = 1;
            newrow3["discountprice"] = 0;
            newrow3["costtotal"] = 0;
            newrow3["costprice"] = 0;
            newrow3["blockno"] = string.Empty;
            newrow3["goodsno"] = 0;
            newrow3["price"] = 0;
            newrow3["total"] = 0;
            newrow3["prodate"] = string.Empty;
            newrow3["taxprice"] = 0;
            newrow3["taxtotal"] = 0;
            newrow3["comment"] = string.Empty;
            newrow3["date"] = CarpaClient.UserInfo.LoginDate;
            newrow3["usedtype"] = usedtype2;
            newrow3["period"] = 0;
            newrow3["tax_total"] = 0;
            newrow3["tax"] = 0;
            newrow3["discounttotal"] = 0;
            newrow3["assqty"] = CarpaClient.FormatData.FormatQty(producqty);
            newrow3["assprice"] = 0;
            newrow3["assdiscountprice"] = 0;
            newrow3["asstaxprice"] = 0;
            newrow3["unitrate"] = 0;
            newrow3["vchtype"] = 16;
            newrow3["costmode"] = 0;
            newrow3["unit"] = 0;
            newrow3["ordercode"] = 0;
            newrow3["orderdlycode"] = 0;
            newrow3["invocetotal"] = 0;
            newrow3["projectid"] = string.Empty;
            newrow3["price"] = 0;
            newrow3["handinputzero"] = 0;
            newrow3["pstatus"] = 0;
            newrow3["vipcardid"] = 0;
            newrow3["promovchcode"] = 0;
            newrow3["feetotal"] = 0;
            newrow3["inprice"] = 0;
            newrow3["intotal"] = 0;
            newrow3["sideqty"] = 0;
            newrow3["pgholqty"] = 0;//订货数量
            newrow3["pgholinqty"] = 0;//订货到库数量
            newrow3["orderuniqueid"] = null;
            newrow3["retailprice"] = 0;
            result2 = Service.SaveToDly(newrow3);
            UIUtils.CheckError(result2 < 0, "数据库操作失败！");
            if (CarpaClient.SysCon.BillAutoNumber)
            {
                // The draft number is advanced only after the header and every detail row have
                // passed their result checks.
                Service.IncVchNumberDraft(16, AppUtilsClient.MacAddress);
            }
            GraspMessageBox.Show("草稿生成成功!");
        
        }

        /// <summary>
        /// 模板名称编辑栏改变时相应修改保存按键的状态，加载完成前不处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoTemplateTextChanged(object sender, EventArgs e)
        {
            // Template-name edits count only after the grid has loaded, so the initial text
            // assignment in Initialize does not turn Save on.
            if (this.IsLoaded)
            {
                SetModified(string.IsNullOrEmpty(Form.TemplateName.Text) ? false : true);
            }
        }
        /// <summary>
        /// 按插入键时在当前行插入空行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoKeyInsert(object sender, EventArgs e)
        {
            // View mode ignores the insert key, so no blank row can be added there.
            if (billStatus == NormaleStatus.查看)
            {
                return;
            }
            // Focus leaves the grid first. The insert is queued on the dispatcher so it runs after
            // that focus change has been handled.
            Form.Close.Focus();
            Form.Dispatcher.BeginInvoke(() =>
            {
                
                int rowIndex = Form.Grid.SelectedRowIndex;
                // A blank row goes in at the selected index, and the selection is set back to that
                // index so it lands on the new row.
                Form.Grid.InsertRowData(rowIndex, new HashObject());
                Form.Grid.SelectedRowIndex = rowIndex;
                Form.Grid.Focus();
            });
        }
        /// <summary>
        /// 备注发生改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCommentChanged(object sender, EventArgs e)
        {
            // Any change to the comment marks the page as modified, even when the comment is
            // cleared.
            SetModified(true);
        }
    }


}
