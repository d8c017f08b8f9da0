/*
 * Drives a product-selection grid for an item sale bill. Products picked in a selector go through
 * AfterPTypeSelector, which rejects unsupported ones, builds new rows with ToNewRow and writes
 * them into the grid with AddGridData. Products already in the grid, as found by CheckPtypeHave,
 * are not added again. Edits to qty, price or total pass through DoChange, which checks and
 * recalculates the row, and DoOK checks every row before closing or confirming the form.
 * Initialize fills pStutas, tmpdlyorder, isReadOnly and the selector modes that the later handlers
 * read, and many editing paths set the public isChange flag.
 */
using CarpaServer.Bill.ItemSaleBill.Proxy;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Vch;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using GraspControls;
using GraspControls.Tc;
using SelneFen;
using SelneFen.Common;
using CarpaClient.Tc;
using CarpaServer.Common.Proxy;
using SelneFen.Common;
using CarpaClient.Bill.ItemSaleBill;

namespace CarpaClient.Bill.ItemSaleBill
{
    /// <summary>
    /// 商品选择页面动作
    /// </summary>
    public class ItemSalePtypeSelAction : PageAction<ItemSalePtypeSelForm, ItemSalePtypeSelServiceProxy>
    {
        //专用的商品TC模式
        private SelectorMode ptypeMode;           
         //专用多选标志
        private bool multFlag;
        /// <summary>
        /// Set to true when rows are added, cleared, deleted or edited; nothing in this class sets
        /// it back to false.
        /// </summary>
        public bool isChange = false;

        #region 初始化

        /// <summary>
        /// Extra columns that FormLoading appends to the grid; when null or empty, no columns are
        /// added.
        /// </summary>
        public IList<Column> columList
        {
            get;
            set;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Page parameters are cached here, and missing ones default to 0 or false. tmpdlyorder
            // is copied into every new row by ToNewRow, pStutas 1 marks a gift page where prices
            // stay 0, and readonly locks the grid and hides the OK button.
            tmpdlyorder = PageParams.GetValue<int>("tmpdlyorder", 0);
            pStutas = PageParams.GetValue<int>("pstutas", 0);
            Form.Grid.DefaultRowCount = PageParams.GetValue<int>("rowcount", 0);
            isReadOnly = PageParams.GetValue<bool>("readonly", false);
            Form.Grid.IsReadOnly = isReadOnly;
            Form.BtnOk.IsVisible = !isReadOnly; 
 
             
            //设置商品TC模式
            ptypeMode = GraspSelectorManager.FindSelector("ptype", "ptypemult").Clone();
            // The mode starts with an empty KtypeId; UpdateTcMode sets it from the ktypeid page
            // parameter each time a product selector opens.
            ptypeMode.KtypeId = "";
            var pusercode = Form.Grid.FindColumn("pusercode") as GraspXWSelectorColumn;
            var pfullname = Form.Grid.FindColumn("pfullname") as GraspXWSelectorColumn;
            pusercode.Mode = ptypeMode;
            pfullname.Mode = ptypeMode;

            //设置商品TC多行回车后触发的时间
            pusercode.SelectorSelected += TcSelectorSelected;
            pfullname.SelectorSelected += TcSelectorSelected;      

            //注册数量、单价、金额列的修改处理
            Form.Grid.FindColumn("qty").Change += DoChange;
            Form.Grid.FindColumn("price").Change += DoChange;
            Form.Grid.FindColumn("total").Change += DoChange;
            
            //注册卡位列的TC模式
            if (SysData.TraDevVersion == 4)
            {
                var kwusercode = Form.Grid.FindColumn("kwusercode") as GraspXWSelectorColumn;
                var sel = kwusercode.Selector as GraspSelector;
                sel.bindDataSelf += TcKwSelectedOrEnter;
                var kwfullname = Form.Grid.FindColumn("kwfullname") as GraspXWSelectorColumn;
                sel = kwfullname.Selector as GraspSelector;
                sel.bindDataSelf += TcKwSelectedOrEnter;            
            }

            //注册合格供应商输入校验事件
            RegisterModeEvent();
            ReportCommon.BusinessColumn(new XWGrid[] { Form.Grid });
        }

        /// <summary>
        /// Applies a kw selector result to the selected row, using only the first returned record's
        /// kwtypeid, kwusercode and kwfullname. If another row already holds the same ptypeid with
        /// the new kwtypeid, the row keeps its previous kw values and the other row is selected
        /// instead, so no second identical pair is created. isChange is set even when the list is
        /// empty.
        /// </summary>
        internal void TcKwSelectedOrEnter(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
        {
            isChange = true;
            
            //按照要求，如果返回的行记录数为空，则放弃进行行数据的处理
            if (list == null || list.Count == 0)
            {
                return;
            }

             //取得旧的行数据
            IHashObject oldRow = edit.Grid.SelectedRowData.Clone();
            if (oldRow == null)
            {
                oldRow = new HashObject();
            }
            
            //备份旧的行原来的数据
            var kwtypeid = oldRow.GetValue<string>("kwtypeid", string.Empty);
            var kwusercode = oldRow.GetValue<string>("kwusercode", string.Empty);
            var kwfullname = oldRow.GetValue<string>("kwfullname", string.Empty);
              
            //转成新旧数据行格化
            IHashObject newRow = list[0] as HashObject;
          
            //判断该行是否存在，并对已存在的数据时替换旧的数据行
            IHashObject _dupPtypeRow = CheckPtypeHave(oldRow.GetValue<string>("ptypeid", string.Empty), newRow.GetValue<string>("kwtypeid", string.Empty));
            if (_dupPtypeRow.GetValue<bool>("have", false))
            {
                //选择已存在的数据，则用旧数据
                oldRow["kwtypeid"] = kwtypeid;
                oldRow["kwusercode"] = kwusercode;
                oldRow["kwfullname"] = kwfullname;
                edit.Grid.ModifySelectedRowData(oldRow);
                //定位原来行  
                edit.Grid.SetSelectedRowIndex(_dupPtypeRow.GetValue<int>("rowindex", 0), true);
            }
            else
            {               
                oldRow["kwtypeid"] = newRow.GetValue<string>("kwtypeid", string.Empty);
                oldRow["kwusercode"] = newRow.GetValue<string>("kwusercode", string.Empty);
                oldRow["kwfullname"] = newRow.GetValue<string>("kwfullname", string.Empty);
                edit.Grid.ModifySelectedRowData(oldRow);
            }           
        }

        /// <summary>
        /// 商品选择变更后重算行的相关数据
        /// </summary>
        public void DoChange(object sender, ColumnChangeEventArgs e)
        {
            // Rows without a ptypeid, such as the blank last row, are ignored, so nothing is
            // recalculated for them.
            IHashObject data = e.RowData as IHashObject;
      
            //如果行数据为空或者是最后一行是 商品编码为空，则返回
            if (data == null || data.Count == 0 || CustomString.Empty(data.GetValue<string>("ptypeid")))
                return;
            
            if (e.Column.DataField == "pfullname" || e.Column.DataField == "pusercode" || e.Column.DataField == "uname")
            {
                return; //这些列与数量、金额没有关系，用不着重算
            }

            // Plus-type products with a stored quantity of 0 are treated as quantity 1 for the
            // checks below.
            PtypeType ptype = (PtypeType)AppUtilsClient.GetPtypeType(data.GetValue<string>("ptypeid"));
            
            //重算行的相关数据
            decimal _qty = ptype == PtypeType.Plus && data.GetValue<decimal>("qty") == 0 ? 1 : data.GetValue<decimal>("qty");
            decimal _total = _qty * data.GetValue<decimal>("price");
            // The index is captured now because the revert handlers run only after the message box
            // closes; they rewrite the row at this index.
            int rowIndex = Form.Grid.SelectedRowIndex;
            // A total cannot be spread over a zero quantity. After the user closes the message,
            // the old value is put back in the edited field and the row is rewritten.
            if (e.Column.DataField == "total" && _qty == 0)
            {
                //单价合计是用数量计算的，如果是总额，单价算的，数量要有值
                string message = "请先录入数量！";
                Galbenia.Windows.Common.MessageBoxShowClosedHandler handler = () =>
                { data[e.Column.DataField] = e.OldValue;
                  Form.Grid.ModifyRowData(rowIndex, data, true);
                };

                GraspMessageBox.Show(message, handler);
                return;
            }

             // The limit applies to qty times the stored price. If the result exceeds
             // 1,000,000,000, the edit is reverted in the same way as above.
             if (_total > 1000000000)
            {
                string message = "运算结果金额列超过允许的值，系统将自动还原为修改前的值。";
                Galbenia.Windows.Common.MessageBoxShowClosedHandler handler = () =>{
                    data[e.Column.DataField] = e.OldValue;
                    Form.Grid.ModifyRowData(rowIndex, data, true);
                };
                GraspMessageBox.Show(message, handler);
                return;
            }
            
            //计算额外字段      
            data["zeroptypetype"] = (ptype == PtypeType.Plus && data.GetValue<decimal>("qty") == 0);           
            ClientBillUtils.RowComput(data, e.Column.DataField);
            Form.Grid.ModifySelectedRowData(data);
            isChange = true;
        }

        #endregion 初始化

        #region 商品选择

        #region 明细行专用TC模型
       
        /// <summary>
        /// 注册合格供应商输入校验事件
        /// </summary>
        private void RegisterModeEvent()
        {
            // Each column is wired only if it exists in the grid. The product columns get TcSearch
            // for Enter plus UpdateTcMode before the selector runs; the kw columns get only
            // UpdateTcMode. Each lambda captures its own column, so UpdateTcMode knows which
            // column fired.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pusercode"))
            {
                var pusercode = Form.Grid.Columns["pusercode"] as GraspXWSelectorColumn;
                var tc = (GraspSelector)pusercode.Selector;
                tc.AfterEnterPress = TcSearch;
                tc.selectorCollForTc += (isEnterPrice) => { UpdateTcMode(pusercode, isEnterPrice); };
            }

            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pfullname"))
            {
                var pfullname = Form.Grid.Columns["pfullname"] as GraspXWSelectorColumn;
                var tc = (GraspSelector)pfullname.Selector;
                tc.AfterEnterPress = TcSearch;
                tc.selectorCollForTc += (isEnterPrice) => { UpdateTcMode(pfullname, isEnterPrice); };
            }

            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "kwfullname"))
            {
                var kwfullname = Form.Grid.Columns["kwfullname"] as GraspXWSelectorColumn;
                var tc = (GraspSelector)kwfullname.Selector;
                tc.selectorCollForTc += (isEnterPrice) => { UpdateTcMode(kwfullname, isEnterPrice); };
            }

            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "kwusercode"))
            {
                var kwusercode = Form.Grid.Columns["kwusercode"] as GraspXWSelectorColumn;
                var tc = (GraspSelector)kwusercode.Selector;
                tc.selectorCollForTc += (isEnterPrice) => { UpdateTcMode(kwusercode, isEnterPrice); };
            }
        }
        
        /// <summary>
        /// 供应商见一步后对供应商编码或供应商名称列的TC模式更新
        /// </summary>
        /// <param name="column">供应商编码或供应商名称列</param>
        protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            // reset comes from GetRowIsNull over pfullname and pusercode. When it is true, the
            // plus-list, detail-list and serial-number units are added to the product mode;
            // otherwise they are removed.
            bool reset = ClientBillUtils.GetRowIsNull(column, "pfullname", "pusercode");
            //判断商品编码或商品名称是否有效，并设置状态
            if (column.DataField == "pfullname" || column.DataField == "pusercode")
            {
                // SearchType is reset to 0 and changes only on Enter: 10 with BaseUnit 2 for the
                // code column, and 20 for the name column.
                column.SearchType = 0;
                if (reset)
                {
                    column.Mode.Units.Add(SelectorUnit.加号列表选择);
                    column.Mode.Units.Add(SelectorUnit.明细列表选择);
                    column.Mode.Units.Add(SelectorUnit.序列号选择);
                }
                else
                {
                    column.Mode.Units.Remove(SelectorUnit.加号列表选择);
                    column.Mode.Units.Remove(SelectorUnit.明细列表选择);
                    column.Mode.Units.Remove(SelectorUnit.序列号选择);
                }

                //回车新增行时  
                if (isEnterPrice)
                {
                    if (column.DataField == "pusercode")
                    {
                        column.SearchType = 10;
                        column.BaseUnit = 2;
                    }
                    else
                    {
                        column.SearchType = 20;
                    }
                }

                //商品TC按当前仓库找
                column.Mode.KtypeId = PageParams.GetValue<string>("ktypeid", string.Empty);
            }

            //判断卡位是否有效，并设置状态
            if (column.DataField == "kwfullname" || column.DataField == "kwusercode")
            {
                // For kw columns, the list and serial-number units are always removed and sub-TC
                // editing is added. The selector is then given the selected row's ptypeid and the
                // page's ktypeid, each empty if missing.
                IHashObject row = column.OwningGrid.SelectedRowData;
                if (row == null)
                {
                    row = new HashObject();
                }

                column.Mode.Units.Remove(SelectorUnit.加号列表选择);
                column.Mode.Units.Remove(SelectorUnit.明细列表选择);
                column.Mode.Units.Remove(SelectorUnit.序列号选择);
                column.Mode.Units.Add(SelectorUnit.子类TC允许修改);
                column.Mode.Param["ptypeid"] = row.GetValue<string>("ptypeid", string.Empty);
                column.Mode.Param["ktypeid"] = PageParams.GetValue<string>("ktypeid", string.Empty);
            }
        }

        /// <summary>
        /// 处理移动商品名称或编码的LostFocus事件
        /// </summary>        
        private void TcSearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            //回车时必须要有值   
            IHashObjectList priceList = new HashObjectList();
            // The single Enter result is wrapped in a list so it follows the same
            // AfterPTypeSelector path as a multi-select. Moving focus to qty is queued on the
            // dispatcher so it runs after the current key handling finishes.
            priceList.Add(data);
            AfterPTypeSelector(priceList);
            Form.Grid.Dispatcher.BeginInvoke(new Action(() =>
            {
                Form.Grid.FocusSelectedRowColumn("qty");
            }));            
        }

        #endregion


        /// <summary>
        /// 商品选择器多选确认后的处理
        /// </summary>        
        public void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The rows come from the selector form's action, which must be a TcBasePageAction or
            // the cast throws.
            IHashObjectList data = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;

            //如果商品数据列表是空，则返回
            if (data == null || data.Count == 0)
            {
                return;
            }

            //所有品牌不是在用的过滤掉
            data = SalesCommon.GetOnlyChiled(data);
            AfterPTypeSelector(data);
            Form.Grid.FocusSelectedRowColumn("qty");
        }


        #region 公共方法

        /// <summary>
        /// 处理表头的大批量商品操作
        /// </summary>      
        internal void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            // Runs on the selected row. A row with both code and name empty is cleared, and a row
            // with only one of them empty is deleted. The exception is a row with an empty code,
            // pusercodeempty set and a non-empty name, which is kept. Example: code "", name
            // "Bolt", flag true keeps the row; the same row with the flag false is deleted.
            DataGrid grid = Form.Grid;
            IHashObject row = grid.SelectedRowData;
            if (row == null || row.Count == 0)
            {
                return;
            }

            string _pusercode = row.GetValue<string>("pusercode");
            string _pfullname = row.GetValue<string>("pfullname");
            if (string.IsNullOrEmpty(_pusercode) && string.IsNullOrEmpty(_pfullname))
            {
                row.Clear();
                grid.ModifySelectedRowData(row);
                isChange = true;
                return;
            }

            //格格清空
            if (string.IsNullOrEmpty(_pusercode) || string.IsNullOrEmpty(_pfullname))
            {
                if (string.IsNullOrEmpty(_pusercode) && row.GetValue<bool>("pusercodeempty", false) && !string.IsNullOrEmpty(_pfullname))
                {
                    return;
                }

                isChange = true;
                grid.DeleteSelectedRow();                
            }
        }

        #endregion 公共方法

        #region 批量数据处理

        /// <summary>
        /// 明细表商品回车后的处理
        /// 返回商品数据后处理
        /// 1：不支持明细码
        /// 2：不支持手工指定法
        /// </summary>
        /// <param name="data">商品数据列表</param>
        internal void AfterPTypeSelector(System.Collections.IList data)
        {
            // Each item is checked in order: a Charge cost model rejects it with cmode 0,
            // pgmancode 1 with cmode 1, and snmancode 1 with cmode 2; the first match wins. Items
            // that pass all three are added only when sonnum is 0, and any others are dropped
            // without a message. Accepted rows are written first, then the rejections are shown
            // one message at a time starting at index 0.
            if (data == null || data.Count == 0)
            {
                return;
            }
            multFlag = true;//1.4.0版本要求只要支持多选就允许多选

            if (multFlag)
            {
                HashObjectList _list = new HashObjectList();
                HashObjectList _noMode = new HashObjectList();
                foreach (IHashObject item in data)
                {
                    //不支持手工指定法 || 不支持守法 || 不支持序列号 || 有明细 ==> 直接返回
                    if ((int)CostModel.Charge == (int)AppUtilsClient.GetCostModel(item.GetValue<string>("ptypeid")))
                    {
                        IHashObject _row = new HashObject();
                        _row["pfullname"] = item.GetValue<string>("pfullname", string.Empty);
                        _row["cmode"] = 0;
                        _noMode.Add(_row); continue;
                    }
                    if (1 == item.GetValue<int>("pgmancode", 0))
                    {
                        IHashObject _row = new HashObject();
                        _row["pfullname"] = item.GetValue<string>("pfullname", string.Empty);
                        _row["cmode"] = 1;
                        _noMode.Add(_row); continue;
                    }
                    if (1 == item.GetValue<int>("snmancode", 0))
                    {
                        IHashObject _row = new HashObject();
                        _row["pfullname"] = item.GetValue<string>("pfullname", string.Empty);
                        _row["cmode"] = 2;
                        _noMode.Add(_row); continue;
                    }
                    if (0 == item.GetValue<int>("sonnum"))
                    {
                        IHashObject _row = ToNewRow(item);
                        _list.Add(_row);
                    }
                }

                AddGridData(_list); ShowError(_noMode, 0);
            }
            else  //单选
            {
                //商品行转成新行,适应修改行数据没有相关位置问题
                IHashObject _row = ToNewRow(data[0] as HashObject);
                Form.Grid.ModifySelectedRowData(_row);                
            }
        }

        /// <summary>
        /// 取得存在和指定商品相同的行编号
        /// </summary>
        /// <param name="ptypeid">商品ID</param>
        /// <param name="kwtypeid">卡位ID</param>
        /// <returns></returns>
        private int GetDuffRow(string ptypeid, string kwtypeid)
        {
            int duffRow = 0;
            IList rowList = Form.Grid.SaveData();
            foreach (IHashObject item in rowList)
            {
                if (!CustomString.Empty(item.GetValue<string>("ptypeid", string.Empty)))
                {
                    if (item.GetValue<string>("ptypeid", string.Empty) == ptypeid && item.GetValue<string>("kwtypeid", string.Empty) == kwtypeid)
                    {
                        return duffRow;
                    }
                }
            }
            return -1;
        }
       
        /// <summary>
        /// Shows the message for errorList[rowCount], and the close handler calls ShowError again
        /// with the next index, so the messages appear one after another. An empty list, or an
        /// index past the end, shows nothing. Example: with two errors, index 0 is shown, then
        /// index 1, then index 2 returns.
        /// </summary>
        private void ShowError(IHashObjectList errorList, int rowCount)
        {
            if ((errorList.Count - 1) < rowCount)
                return;
            var cmode = errorList[rowCount].GetValue<int>("cmode", 0);
            string msg = "";
            switch (cmode)
            {
                // These cmode values match the ones AfterPTypeSelector sets.
                case 0:
                    msg = "不支持手工指定法商品！";
                    break;
                case 1:
                    msg = "不支持明细码商品！";
                    break;
                case 2:
                    msg = "不支持序列号商品！";
                    break;
            }

            Galbenia.Windows.Common.MessageBoxShowClosedHandler handler = () => { ShowError(errorList, rowCount + 1); };
            Galbenia.Windows.Common.MessageBox.Show(msg, handler);
        }

        /// <summary>
        /// 商品行转成新行
        /// </summary>
        /// <param name="row">商品数据行</param>
        private IHashObject ToNewRow(IHashObject row)
        {
            // Builds a fresh row with only the fields the grid needs. istypeid comes from the
            // page, ucode is set to 0, and uname is looked up for that unit.
            IHashObject rowData = new HashObject();
            rowData["istypeid"] = PageParams.GetValue<string>("istypeid", string.Empty);
            rowData["ptypeid"] = row.GetValue<string>("ptypeid", string.Empty);
            rowData["pfullname"] = row.GetValue<string>("pfullname", string.Empty);
            rowData["pusercode"] = row.GetValue<string>("pusercode", string.Empty);
            rowData["kwmancode"] = row.GetValue<int>("kwmancode", 0);
            rowData["ucode"] = 0;
            rowData["uname"] = ClientBillUtils.GetUnitBaseInfo("name", rowData.GetValue<string>("ptypeid"), rowData.GetValue<int>("ucode"));         

            //取得默认数量和单价 
            decimal _qty = row.GetValue<decimal>("qty", 0) == 0 ? 1 : row.GetValue<decimal>("qty", 0);
            // One service call is made for each row built, so a large selection makes one call per
            // product.
            IHashObject _valueHash = base.Service.GetItemPtypeQtyPrice(rowData);
            decimal tmpQty = FormatData.FormatQty(_valueHash.GetValue<decimal>("qty", 0));
            rowData["qty"] = tmpQty == 0 ? _qty : tmpQty;     
            // The price is preprice4 from the service. On a gift page (pStutas 1), price and total
            // are 0; otherwise total is the formatted qty times price. Example: qty 3 and price
            // 4.5 give total 13.5.
            decimal tmpPrice = FormatData.FormatPrice(_valueHash.GetValue<decimal>("preprice4", 0));

            //如果当前行是赠品抬页得话，总额价格均为0
            if (pStutas == 1)
            {
                rowData["price"] = 0;
                rowData["total"] = 0;
            }
            else
            {
                rowData["price"] = tmpPrice;
                rowData["total"] = FormatData.FormatPrice(rowData.GetValue<decimal>("qty", 0) * tmpPrice);
            }

            rowData["tmpdlyorder"] = tmpdlyorder;
            return rowData;
        }

        /// <summary>
        /// 将一批商品数据插入到数据表格中
        /// </summary>
        /// <param name="list">商品数据列表</param>
        internal void AddGridData(IList list)
        {
            // Writes rows starting at the selected row index, moving down one row per product
            // written. A product already present, per CheckPtypeHave with an empty kwtypeid, is
            // not written; that row is selected and curIndex stays put. Once curIndex reaches
            // RowCount, the remaining products are dropped.
            if (list.Count == 0)
            {
                return;
            }
            // The form stays temporarily disabled during the loop. It is re-enabled before a
            // CheckCanAppend exception is rethrown, so a failure does not leave it disabled.
            Form.IsTemporaryDisabled = true;
            int curIndex = Form.Grid.SelectedRowIndex;
            foreach (IHashObject item in list)
            {
                //检查是否可以新增行
                try
                {
                    Form.Grid.CheckCanAppend();
                }
                catch (Exception)
                {
                    Form.IsTemporaryDisabled = false;
                    throw;
                }

                IHashObject _dupPtypeRow = CheckPtypeHave(item.GetValue<string>("ptypeid"));
                if (_dupPtypeRow.GetValue<bool>("have", false))
                {
                    Form.Grid.SetSelectedRowIndex(_dupPtypeRow.GetValue<int>("rowindex", 0), true);
                }
                else
                {
                    //商品名称或者代码有空的需要传递给外面处理
                    item["pusercodeempty"] = item["pusercode"].ToString() == string.Empty;

                    // 结束控制
                    if (curIndex >= Form.Grid.RowCount)
                        break;

                    if (curIndex < 500 && curIndex < Form.Grid.RowCount - 1)
                    {
                        Form.Grid.ModifyRowData(curIndex, item, true);
                    }
                    else if (curIndex == 499 && curIndex == Form.Grid.RowCount - 1)
                    {
                        Form.Grid.ModifyRowData(curIndex, item, true);
                    }
                    else
                    {
                        Form.Grid.ModifyRowData(curIndex, item, true);
                    }

                    isChange = true;

                    //为下一行做准备                    
                    curIndex++;
                }

            }//end for

            Form.IsTemporaryDisabled = false;
        }
        
        /// <summary>
        /// 检查加入的商品在数据表格中是否存在
        /// </summary>
        /// <param name="ptypeid">商品ID</param>
        /// <param name="kwtypeid">商品卡位ID</param>
        /// <returns>成对的负责检查的行数据对象</returns>
        private IHashObject CheckPtypeHave(string ptypeid,string kwtypeid="")
        {
            // Returns a hash with have and, when a match is found, rowindex taken from the
            // matching row's __rowIndex. The scan skips rows without a ptypeid and stops at the
            // first row with the same ptypeid. When TraDevVersion is 4 the kwtypeid must also
            // match, with missing values compared as empty; otherwise _cc stays true and only
            // ptypeid counts.
            IHashObject compareResult = new HashObject();
            compareResult["have"] = false;
            IList rowList = Form.Grid.SaveData();
            bool _cc = true;       
            foreach (IHashObject item in rowList)
            {
                if (CustomString.Empty(item.GetValue<string>("ptypeid")))  //跳过空行的比较
                {
                    continue;
                }

                //当卡位服务时，卡位一样才允许合并
                if (SysData.TraDevVersion == 4)
                {                 
                    _cc = (item.GetValue<string>("kwtypeid", string.Empty) == kwtypeid);
                }               
                if ((item.GetValue<string>("ptypeid") == ptypeid) && _cc)
                {
                    compareResult["have"] = true;
                    compareResult["rowindex"] = item.GetValue<int>("__rowIndex", 0);
                    break;
                }
            }
            return compareResult;
        }

        #endregion 批量数据处理

        #region 事件处理

        /// <summary>
        /// 窗体建立后
        /// 因数据表格结构还没有放开所致
        /// </summary>
        internal void FormLoading(object sender, EventArgs e)
        {
            //增加带入参数的追加列
            if (columList == null || columList.Count <= 0)
            {
                return;
            }

            foreach (var item in columList)
            {
                this.Form.Grid.Columns.Add(item);
            }

            if (SysData.TraDevVersion != 4)
                return;

            var tcKwtypeMode = GraspSelectorManager.FindSelector("kwtype", "kwtype").Clone();
            var kwusercode = Form.Grid.FindColumn("kwusercode") as GraspXWSelectorColumn;
            kwusercode.Mode = tcKwtypeMode;
            var kwfullname = Form.Grid.FindColumn("kwfullname") as GraspXWSelectorColumn;
            kwfullname.Mode = tcKwtypeMode;
        }

        private void InitPtypeTCMode()
        {
            var pusercode = Form.Grid.Columns["pusercode"] as GraspXWSelectorColumn;
            var pfullname = Form.Grid.Columns["pfullname"] as GraspXWSelectorColumn;
            // Both product columns are assigned one cloned vchgridptype mode.
            pusercode.Mode = pfullname.Mode = GraspSelectorManager.FindSelector("ptype", "vchgridptype").Clone();//固定值 1.0就是用这个虚拟TC模式
        }

        /// <summary>
        /// 最后一行的后处理(失去焦点)
        /// </summary>
        internal void doLostFocus(object sender, EventArgs e)
        {
            // When focus leaves the last row, focus moves to the OK button. This is queued on the
            // dispatcher so it runs after the current focus change.
            if (Form.Grid.SelectedRowIndex + 1 == Form.Grid.RowCount)
            {
                Form.Dispatcher.BeginInvoke(new Action(() =>
                {
                    Form.BtnOk.Focus();
                }));
            }
        }

        /// <summary>
        /// 确定按钮的处理
        /// </summary>        
        internal void DoOK(object sender, EventArgs e)
        {            
            // Only rows with a ptypeid are checked. A negative qty or price is reported through
            // CheckError. qty sums the quantities and price sums qty times price; example rows (2
            // at 5) and (1 at 0) give qty 3 and price 10.
            IList rowList = Form.Grid.SaveData();
            decimal qty = 0;
            decimal price = 0;
            foreach (IHashObject item in rowList)
            {
                if (!CustomString.Empty(item.GetValue<string>("ptypeid", string.Empty)))
                {
                    UIUtils.CheckError(item.GetValue<decimal>("qty", 0) < 0, "数量必须输入正数");
                    UIUtils.CheckError(item.GetValue<decimal>("price", 0) < 0, "单价必须输入正数");
                    qty += item.GetValue<decimal>("qty", 0);
                    price += item.GetValue<decimal>("qty", 0) * item.GetValue<decimal>("price", 0);
                    AppUtilsClient.GetPtypeType(item.GetValue<string>("ptypeid", string.Empty));
                    if (SysData.TraDevVersion == 4)
                    {
                        // With TraDevVersion 4, a row whose kwmancode is 1 but has no kwfullname
                        // is selected and reported with a 1-based number, so __rowIndex 0 shows as
                        // row 1.
                        int kwmancode = item.GetValue<int>("kwmancode", 0);
                        int rowIndex = item.GetValue<int>("__rowIndex", 0);
                        if (kwmancode == 1 && string.IsNullOrEmpty(item.GetValue<string>("kwfullname", string.Empty)))
                        {
                            Form.Grid.Focus();
                            Form.Grid.SelectedRowIndex = rowIndex;

                            UIUtils.CheckError(true, string.Format("第{0}行商品{1}录入错误！", rowIndex + 1, SysData.KwTypeName));
                            return;
                        }
                    }
                }
            }

            // The whole-page checks run in this order: total quantity not above 0, total amount
            // not above 0 unless pstutas is 1, and total amount above 1,000,000,000.
            UIUtils.CheckError(qty <= 0, "不能删除所有明细数据！");           
            UIUtils.CheckError(price <= 0 && this.PageParams.GetValue<int>("pstutas", 0) != 1, "不能所有明细数据都为赠品！");
            UIUtils.CheckError(price > 1000000000, "录入的数据总金额合计值超大！");
            // If every quantity equals its checkqty, the form is simply closed; only a changed
            // quantity goes through Form.DoOk. Example: a single row with qty 2 and checkqty 2
            // just closes the form.
            if (CheckQty(rowList))
            {
                this.Form.Close();
                return;
            }
            Form.DoOk();
        }

        /// <summary>
        /// 检查明细中的数量是否都与原数量一致
        /// </summary>
        /// <returns></returns>
        private bool CheckQty(IList list)
        {
            // Blank rows are skipped and missing values count as 0, so an empty list, or one with
            // no product rows, returns true.
            foreach (IHashObject item in list)
            {
                if (!CustomString.Empty(item.GetValue<string>("ptypeid", string.Empty)))
                {
                    if (item.GetValue<decimal>("qty", 0) != item.GetValue<decimal>("checkqty", 0))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 在显示前的数据处理
        /// </summary>       
        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            // Prepares each row before binding. A Plus row with qty 0 uses 1 for the total but
            // keeps its stored qty. Any non-zero pstutas sets the price to 0. Example: a Plus row
            // with qty 0 and price 8 gets total 8 and keeps qty 0.
            IList _data = (sender as XWGrid).DataSource;
            int _pstatus = this.PageParams.GetValue<int>("pstutas", 0);
            foreach (IHashObject _row in _data)
            {
                decimal tmpQty = _row.GetValue<decimal>("qty", 0);
                PtypeType tmptype = (PtypeType)AppUtilsClient.GetPtypeType(_row.GetValue<string>("ptypeid"));
                if (tmptype == PtypeType.Plus && tmpQty == 0)
                {
                    tmpQty = 1;
                }
                if (_pstatus != 0)//如果是赠品，单价总额置为0
                {
                    _row["price"] = 0;
                }
                _row["total"] = FormatData.FormatTotal(_row.GetValue<decimal>("price", 0) * tmpQty);
                //用,分隔符分割输入的多个条码格式化到3个文本框里面
                ClientBillUtils.SetPtypeValue(_row);
                // uname is looked up from the row's ucode, with 0 used when ucode is missing.
                _row["uname"] = ClientBillUtils.GetUnitBaseInfo("name", _row.GetValue<string>("ptypeid"), _row.GetValue<int>("ucode", 0));
            }
        }

        /// <summary>
        /// 单元格编辑前的处理
        /// </summary>       
        internal void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Checks run in order, and each one that applies ends the method. A read-only page
            // leaves e.Cancel untouched. A gift page and a missing ModifyPrice permission (405)
            // both block only the price and total cells. With TraDevVersion 4, a kw cell is
            // blocked unless IsKwManCode accepts the row's product.
            if (isReadOnly)
            {
                return;
            }
            //先判断是否赠品单
            if (pStutas == 1)
            {
                //赠品单的话价格和总额不允许修改
                if (e.Column.DataField == "price" || e.Column.DataField == "total")
                {
                    e.Cancel = true;
                }
                return;
            }

            //修改商品单价和总额 权限判断
            if (!LimitUtils.Limit(405, OperatorLimit.ModifyPrice, 0))
            {
                if (e.Column.DataField == "price" || e.Column.DataField == "total")
                {
                    e.Cancel = true;
                }
                return;
            }
            //处理卡位编辑状态
            if (SysData.TraDevVersion == 4)
            {               
                IHashObject row = Form.Grid.SelectedRowData;
                if (row == null || row.Count == 0)
                {
                    return;
                }
                if (e.Column.DataField == "kwusercode" || e.Column.DataField == "kwfullname")
                {
                    if (!ClientBillUtils.IsKwManCode(row.GetValue<string>("ptypeid", string.Empty)))
                    {
                        e.Cancel = true;
                    }
                    return;
                }
            }
            e.Cancel = false;
        }

        /// <summary>
        /// 删除弹出页面
        /// </summary>        
        internal void DoDeleting(object sender, EventArgs e)
        {
            // Marks the page as changed whenever a delete is raised.
            isChange = true;
        }

        #endregion 事件处理

        #endregion

        #region 构造函数

        public ItemSalePtypeSelAction(ItemSalePtypeSelForm form) : base(form) { }
        public ItemSalePtypeSelAction() { }

        #endregion 构造函数

        #region 页面初始化

        protected override ItemSalePtypeSelForm CreateForm()
        {
            // Loads the form layout from the gaml file for this bill page.
            return GamlReader.LoadForm<ItemSalePtypeSelForm>("Bill/ItemSaleBill/ItemSalePtypeSel.gaml");
        }
        #endregion 页面初始化

        #region 辅助
        private void dib()
        {
            Form.Grid.FocusSelectedRowColumn("qty");
        }

        private void did()
        {
            Form.BtnOk.Focus();
        }
        #endregion

        /// <summary>
        /// 临时关键码默认值
        /// </summary>
        private int tmpdlyorder;

        /// <summary>
        /// Read from the pstutas parameter. A value of 1 zeroes prices in ToNewRow and blocks price
        /// and total edits in DoCellBeginEdit.
        /// </summary>
        private int pStutas;

        /// <summary>
        /// Read from the readonly parameter; when it is true, DoCellBeginEdit returns at once.
        /// </summary>
        private bool isReadOnly;
    }
}
