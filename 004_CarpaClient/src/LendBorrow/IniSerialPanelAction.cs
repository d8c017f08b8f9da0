/*
 * Shows the serial numbers stored in the selected row of another grid (HandleGrid) in this panel's
 * SerialGrid, and writes counts derived from them back into that row. A row keeps its serials as
 * one string joined by 'я'. LoadSerial splits that string into panel rows and, depending on the
 * host form's type name and SerialType, updates qty, sqty, nqty, total, borrow or lend.
 * OnLoadSerial must run first: it sets HandleGrid, reads the product ids once and asks the server
 * for goods info, which fills CanInput, IfSerial and SerialBitLength for the entry paths. New
 * serials pass duplicate and server checks before the row string is rewritten, and deletions
 * rebuild the string from SerialGrid.
 */
#pragma warning disable 1591

namespace CarpaClient.LendBorrow
{
    using System;
    using System.Linq;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Media.Animation;
    using System.Text.RegularExpressions;
    using Galbenia.Windows.Controls;
    using Carpa.Net;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using CarpaClient.Commission;
    using System.Windows.Browser;
    using CarpaServer.LendBorrow.Proxy;
    using CarpaClient.Plug;
    using CarpaClient.Vch;
    using CarpaServer.Service.Proxy;


    public class IniSerialPanelAction : PageAction<IniSerialPanelForm>
    {
        /// <summary>
        /// When true, AddSerials takes the server-grouping path through GroupSerialData and
        /// FillGrideachRowSerial, and ValidateSerialExists calls its continuation at once without
        /// asking the server. It can only be set, through the write-only IsEnTrustState32 property.
        /// </summary>
        private bool isEnTrustState32 = false;
        /// <summary>
        /// Sent as the "state" parameter of the server existence check; it is separate from the
        /// SerialState argument that LoadSerial takes.
        /// </summary>
        private int state = 0;

        /// <summary>
        /// The grid whose selected row owns the serial string. OnLoadSerial replaces it on every
        /// call from the event sender, and most methods use it without a null check, so they need
        /// OnLoadSerial to have run.
        /// </summary>
        DataGrid handleGrid;
        public DataGrid HandleGrid
        {
            get { return this.handleGrid; }
            set
            {
                this.handleGrid = value;
            }
        }



        /// <summary>
        /// Reset to false by a Load-mode LoadSerial and set to true by Add or Delete mode.
        /// FillGrideachRowSerial also forces it back to true after each Load-mode refresh it
        /// triggers.
        /// </summary>
        bool isUpdateSerial = false;
        public bool IsUpdateSerial
        {
            get { return isUpdateSerial; }
            set { isUpdateSerial = value; }
        }

        /// <summary>
        /// Stays false until the goods-info callback runs, so DoMultAddSerial and AddNewSerial
        /// reject input made before the server answers.
        /// </summary>
        bool canInput = false;
        private bool CanInput
        {
            get { return this.canInput; }
            set { this.canInput = value; }
        }
        string ifSerial = string.Empty;
        private string IfSerial
        {
            get { return this.ifSerial; }
            set { this.ifSerial = value; }
        }
        /// <summary>
        /// Required serial length taken from the goods' "serialcount"; 0 turns off the length check
        /// in ValidateSerialBitLength.
        /// </summary>
        int serialBitLength = 0;
        private int SerialBitLength
        {
            get { return this.serialBitLength; }
            set { this.serialBitLength = value; }
        }

        private string pTypeId = string.Empty;
        private string PTypeId
        {
            get { return this.pTypeId; }
            set { this.pTypeId = value; }
        }
        /// <summary>
        /// Lets OnLoadSerial read the ids from initData and request goods info only once. It is
        /// only ever set to true, so later calls keep the first product's ids; if the goods lookup
        /// returns null it stays false and the next OnLoadSerial tries again.
        /// </summary>
        private bool isGoodsInfoLoaded = false;
        private bool IsGoodsInfoLoaded
        {
            get { return this.isGoodsInfoLoaded; }
            set { this.isGoodsInfoLoaded = value; }
        }
        private string sTypeId = string.Empty;
        private string STypeId
        {
            get { return this.sTypeId; }
            set { this.sTypeId = value; }
        }
        private string bTypeId = string.Empty;
        private string BTypeId
        {
            get { return this.bTypeId; }
            set { this.bTypeId = value; }
        }

        /// <summary>
        /// 1 makes LoadSerial write the serial count into "borrow" and 2 into "lend"; any other
        /// value leaves both columns alone.
        /// </summary>
        int serialType = 0;
        private int SerialType
        {
            get { return this.serialType; }
            set { this.serialType = value; }
        }
        private string ktypeId = string.Empty;
        private string KtypeId
        {
            get { return this.ktypeId; }
            set { this.ktypeId = value; }
        }

        /// <summary>
        /// Both come from goods info. They decide whether goods-number and free-item parts go into
        /// the batch key used for grouping, and both are sent to ValidateSerialsState32.
        /// </summary>
        bool isUseGoodsNum = false;
        bool hasFreeItem = false;

        IniSerialPanelServiceProxy service;
        IniSerialPanelServiceProxy Service
        {
            get { return this.service; }
            set { this.service = value; }
        }


        public IniSerialPanelAction(IniSerialPanelForm form) : base(form)
        {
        }

        public IniSerialPanelAction()
        {
        }

        protected override IniSerialPanelForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<IniSerialPanelForm>("LendBorrow/IniSerialPanel.gaml");
        }


        /// <summary>
        /// Hooking RowDeleted means that removing a row from SerialGrid also rewrites the handle
        /// row's serial string through DeleteSerial.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Service = new IniSerialPanelServiceProxy();
            this.Form.SerialGrid.RowDeleted += new EventHandler(this.OnGridRowDeleted);
        }

        public bool IsEnTrustState32
        {
            set { isEnTrustState32 = value; }
        }
        public int State
        {
            set { state = value; }
        }
        /// <summary>
        /// Runs asynchronously, so the fields it sets are only ready once the callback has run. A
        /// null result changes nothing.
        /// </summary>
        private void GetGoodsInfo()
        {
            IHashObject para = new HashObject();
            para["typeid"] = PTypeId;
            Service.GetGoodsInfo(para, (goods =>
            {
                if (goods != null)
                {
                    IfSerial = goods.GetValue<string>("ifserial", "0");
                    SerialBitLength = goods.GetValue<int>("serialcount", 0);
                    Form.SerialPfullname.Text = goods.GetValue<string>("fullname", string.Empty);
                    isUseGoodsNum = goods.GetValue<bool>("ifusegoodsnum", false);
                    // True only when all three custom-item fields are non-empty; a single blank
                    // field turns it off.
                    hasFreeItem = !string.IsNullOrEmpty(goods.GetValue<string>("customitemid", string.Empty)) && !string.IsNullOrEmpty(goods.GetValue<string>("customitemname", string.Empty)) && !string.IsNullOrEmpty(goods.GetValue<string>("customitemfrom", string.Empty));

                    IsGoodsInfoLoaded = true;
                    // Examples: ifserial "1" gives true whatever mngSerial is; ifserial "0" with
                    // mngSerial on gives false; ifserial "0" with mngSerial off gives true.
                    CanInput = !(IfSerial == "0") || !UserConfig.mngSerial;
                }
            }));
        }

        /// <summary>
        /// In Load mode it only shows the serials, keeping the counts it recomputes. Add and Delete
        /// modes may also rewrite quantity columns, and isUpdateSerial is true afterwards.
        /// </summary>
        private void LoadSerial(SerialState state = SerialState.Load)
        {
            isUpdateSerial = state == SerialState.Load ? false : true;

            IHashObject rowData = this.HandleGrid.SelectedRowData;
            // With no selected row, the panel is emptied and its count shows 0.
            if (rowData == null)
            {
                this.Form.SerialGrid.Clear();
                this.Form.SerialCount.Text = "0";
                return;
            }

            string serial = rowData.GetValue<string>("serial", string.Empty);
            Form formOfHandleGrid = this.HandleGrid.Form;
            string formName = formOfHandleGrid.GetType().ToString();

            if (string.IsNullOrEmpty(serial))
            {
                this.Form.SerialGrid.Clear();
                // The host form is matched by its full type name as a string. For this commission
                // form, emptying the serials through Add or Delete also sets the row's qty to 0.
                if (formName == "CarpaClient.Commission.CommissionInitEditGridForm" && state != SerialState.Load)
                {
                    this.Form.SerialCount.Text = "0";
                    rowData["qty"] = 0;
                    this.HandleGrid.ModifySelectedRowData(rowData);
                }
                return;
            }

            HashObjectList gridSource = new HashObjectList();
            // Empty pieces are dropped, so a trailing or doubled separator adds no blank row:
            // "A1яA2я" gives two rows.
            string[] serialList = serial.Split('я');
            serialList.Where(x => !string.IsNullOrEmpty(x)).ToList().ForEach(item =>
            {
                HashObject newSerialObj = new HashObject();
                newSerialObj["serial"] = item;

                gridSource.Add(newSerialObj);

            });

            decimal oldQty = 0;
            // The old qty is kept before it is overwritten with the count, because on stock-start
            // forms qty is not the serial count and has to be restored.
            if (((IDictionary<string, object>)rowData).ContainsKey("qty")) oldQty = rowData.GetValue<decimal>("qty", 0);
            // Default rule: qty equals the number of serials, so three serials give qty 3.
            rowData["qty"] = gridSource.Count;

            decimal rateValue = 1;
            decimal nqtyRate = -1;
            string[] stockStartForms = { "CarpaClient.Service.StockFingerStarBaseSimpleForm", "CarpaClient.Service.PtypeStartEdit1NForm", "CarpaClient.Service.PtypeStartEditNForm", "CarpaClient.Service.PtypeStartEdit1Form", "CarpaClient.Repair.WxStockInitEditGridForm","CarpaClient.Service.PhysicalStockEdit2Form" };
            // On these stock-start forms qty keeps its old value, and only Add or Delete mode
            // recomputes sqty, qty, total and nqty.
            if (stockStartForms.Contains(formName))
            {
                rowData["qty"] = oldQty;

                if (state == SerialState.Add || state == SerialState.Delete)
                {
                    DropDownEdit ddlRate = null;
                    if (formOfHandleGrid != null) ddlRate = formOfHandleGrid.FindControl<DropDownEdit>("ddlRate");
                    // The unit rate comes from the host form's ddlRate drop-down when it has one;
                    // otherwise it stays 1.
                    if (ddlRate != null) rateValue = decimal.Parse(ddlRate.Value.ToString());
                    int sqty = rowData.GetValue<int>("sqty", 0);
                    // If sqty is still above the serial count after an add, only the panel is
                    // refreshed. The method returns before ModifySelectedRowData, so the row's
                    // columns are not rewritten.
                    if (state == SerialState.Add && sqty > gridSource.Count)
                    {
                        this.Form.SerialGrid.DataSource = gridSource;
                        this.Form.SerialCount.Text = gridSource.Count.ToString();
                        return;
                    }

                    if (state != SerialState.Load)
                    {
                        // Example: 6 serials with a rate of 12 give sqty 6 and qty Round(6/12, 4)
                        // = 0.5. A price of 10 then gives total 5.00, and an empty price clears
                        // total.
                        rowData["sqty"] = gridSource.Count;
                        rowData["qty"] = Math.Round(rowData.GetValue<decimal>("sqty", 0) / rateValue, 4);
                        if (string.IsNullOrEmpty(rowData.GetValue<string>("price")))
                        {
                            rowData["total"] = null;
                        }
                        else
                        {
                            rowData["total"] = Math.Round(rowData.GetValue<decimal>("price", 0) * rowData.GetValue<decimal>("qty", 0), 2);
                        }


                        // nqty is only derived when FloatNum returns true: sqty times NqtyRate,
                        // rounded to 4 places. PtypeStartEdit1Form (stockStartForms[3]) is skipped
                        // here because its nqty editor is set further down from the grid footer.
                        StockStartBaseServiceProxy service = new StockStartBaseServiceProxy();
                        if (service.FloatNum(PTypeId))
                        {
                            nqtyRate = service.NqtyRate(PTypeId);
                            if (formName != stockStartForms[3]) rowData["nqty"] = Math.Round((Convert.ToDecimal(rowData["sqty"]) * nqtyRate), 4);
                        }
                    }
                }
            }

            // This can run after the stock-start block, because the two conditions are
            // independent.
            if (this.SerialType == 1 || this.SerialType == 2)
            {
                int qty = 0;
                string colname = string.Empty;
                if (this.SerialType == 1)
                {
                    qty = rowData.GetValue<int>("borrow", 0);
                    colname = "borrow";
                }
                else
                {
                    qty = rowData.GetValue<int>("lend", 0);
                    colname = "lend";
                }

                // This check uses >= where the stock-start check uses >. With lend 5, adding a 5th
                // serial leaves lend unchanged, while a 6th sets it to 6.
                if (state == SerialState.Add && qty >= gridSource.Count)
                {
                    this.Form.SerialGrid.DataSource = gridSource;
                    this.Form.SerialCount.Text = gridSource.Count.ToString();
                    return;
                }

                if (state != SerialState.Load)
                {
                    rowData[colname] = gridSource.Count;

                    StockStartBaseServiceProxy service = new StockStartBaseServiceProxy();
                    if (service.FloatNum(PTypeId))
                    {
                        nqtyRate = service.NqtyRate(PTypeId);
                        // The derived column is named after the quantity column, for example
                        // "lendnqty".
                        if (formName != stockStartForms[3]) rowData[colname + "nqty"] = Math.Round((Convert.ToDecimal((rowData[colname])) * nqtyRate), 4);
                    }
                }
            }


            // The row is written back in Load mode too, so qty is already resynced to the serial
            // count when it is only being shown.
            this.HandleGrid.ModifySelectedRowData(rowData);
            if (state != SerialState.Load)
            {
                // nqtyRate stays -1 unless a FloatNum check above succeeded. The editor value is
                // the integer footer of the grid's sqty column times that rate.
                if (formName == stockStartForms[3] && nqtyRate != -1)
                    formOfHandleGrid.FindControl<NumberEdit>("nqty").Value = Math.Round(int.Parse((formOfHandleGrid.FindControl("grid") as XWGrid).Columns["sqty"].Footer) * nqtyRate, 4);

            }
            this.Form.SerialGrid.DataSource = gridSource;
            this.Form.SerialCount.Text = gridSource.Count.ToString();
        }

        /// <summary>
        /// Lets a host rerun LoadSerial in Add mode, so the row counts are recomputed from the
        /// current serial string.
        /// </summary>
        public void FillBackOnLoadSerial()
        {
            LoadSerial(SerialState.Add);
        }

        /// <summary>
        /// 加载序列号
        /// </summary>
        public void OnLoadSerial(object sender, IHashObject initData)
        {
            // The hasSerial selector column of the handle grid decides editing: if it is
            // read-only, the delete-all button, the multi-input button and the per-row delete
            // column are hidden.
            HandleGrid = sender as DataGrid;
            if (!IsGoodsInfoLoaded)
            {
                PTypeId = initData.GetValue<string>("ptypeid", string.Empty);
                KtypeId = initData.GetValue<string>("ktypeid", string.Empty);
                STypeId = initData.GetValue<string>("stypeid", string.Empty);
                BTypeId = initData.GetValue<string>("btypeid", string.Empty);
                SerialType = initData.GetValue<int>("serialtype", 0);

                // These as-casts assume the column types; a column of another type yields null.
                SelectorColumn scolumn = this.HandleGrid.Columns["hasSerial"] as SelectorColumn;
                RowDeleteColumn rowDeleteColumn = this.Form.SerialGrid.Columns["delete"] as RowDeleteColumn;
                this.Form.DeletAllSerial.IsVisible = true;
                this.Form.MultInputSerial.IsVisible = true;
                rowDeleteColumn.IsVisible = true;

                if (scolumn.IsReadOnly)
                {
                    this.Form.DeletAllSerial.IsVisible = false;
                    this.Form.MultInputSerial.IsVisible = false;
                    rowDeleteColumn.IsVisible = false;
                }

                GetGoodsInfo();
            }

            // Runs right after the asynchronous goods request, so the first display can happen
            // before CanInput and SerialBitLength are filled.
            LoadSerial(SerialState.Load);
        }


        internal void DoRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // The shift+delete hint only appears while rows can be deleted, that is while the
            // delete column is visible.
            if (this.Form.SerialGrid.FindColumn("delete").IsVisible)
            {
                e.Hint = "shift+delete键删除光标所在行";
            }
        }

        /// <summary>
        /// Opens the multi-entry dialog with the required length and ifserial. When its Ok event
        /// fires with a non-empty returnserial, that text goes to AddSerials.
        /// </summary>
        internal void DoMultAddSerial(object sender, System.EventArgs e)
        {
            UIUtils.CheckError(!this.CanInput, "商品没有采用序列号强制管理，不能录入序列号！");
            if (HandleGrid.SelectedRowData == null)
            {
                HashObject rowData = new HashObject();
            }
            MultiInputSerialAction action = ObjectFactory.Create<MultiInputSerialAction>(typeof(MultiInputSerialAction));
            action.PageParams["serialcount"] = this.SerialBitLength;
            action.PageParams["billtype"] = string.Empty;
            action.PageParams["ifserial"] = this.IfSerial;
            action.ExecuteModal();

            action.Form.Ok += (sendr, args) =>
            {
                string returnSerial = action.returnserial;
                if (string.IsNullOrEmpty(returnSerial)) return;
                 AddSerials(returnSerial);
            };
        }

        /// <summary>
        /// Joins the new serials onto the selected row's string: an empty string takes them as they
        /// are, a string ending in 'я' is simply extended, and any other string gets a separator
        /// first. So "A1" plus "B1яB2" becomes "A1яB1яB2". Without a selected row a detached
        /// HashObject is used.
        /// </summary>
        public void AddSerials(string serials)
        {
            IHashObject rowData = this.HandleGrid.SelectedRowData;
            if (rowData == null)
            {
                rowData = new HashObject();
            }

            string newSerial = rowData.GetValue<string>("serial", string.Empty);
            if (string.IsNullOrEmpty(newSerial))
            {
                newSerial = serials;
            }
            else if (newSerial.EndsWith("я")) newSerial += serials;
            else newSerial = newSerial + "я" + serials;

            ValidateRepeat(serials.Split('я').ToList());

            // In entrust state 32 the server returns validated serial records. These are grouped
            // by batch key and spread over the grid rows, and the selected row's string is not
            // written here.
            if (this.isEnTrustState32)
            {
                IHashObject para = new HashObject();
                para.Add("ptypeid", PTypeId);
                para.Add("ktypeid", KtypeId);
                para.Add("serial", serials);
                para.Add("isuseGoodsNumber", this.isUseGoodsNum);
                para.Add("hasFreeItem", this.hasFreeItem);
                IList list = Service.ValidateSerialsState32(para);
                
                Dictionary<string, IHashObject> rowDateDic = GroupSerialData(list);
                if (rowDateDic != null && rowDateDic.Count > 0)
                {
                    FillGrideachRowSerial(rowDateDic, null);
                }
            }
            else
            {
                // Otherwise the row is only rewritten once the existence check calls back. sqty is
                // set to the number of pieces only when the row already has that key, and
                // LoadSerial in Add mode then recomputes the other counts.
                this.ValidateSerialExists(serials, () => {

                    rowData["serial"] = newSerial;
                    if (((IDictionary<string, object>)rowData).ContainsKey("sqty")) { rowData["sqty"] = newSerial.Split('я').Length; }
                    this.HandleGrid.ModifySelectedRowData(rowData);
                    this.LoadSerial(SerialState.Add);
                });
            }
        }

        internal void DoDeleteAllSerials(object sender, System.EventArgs e)
        {
            // Clearing SerialGrid before DeleteSerial makes the rebuilt string empty, so the row
            // loses all its serials and its counts are recomputed in Delete mode.
            MessageBox.Confirm("请确认是否全部删除该行的序列号？", (result => {
                if (result)
                {
                    this.Form.SerialGrid.Clear();
                    this.DeleteSerial();
                }
            }));
        }
        /// <summary>
        /// By the time this runs the deleted row is gone from SerialGrid, so DeleteSerial rebuilds
        /// the string without it.
        /// </summary>
        internal void OnGridRowDeleted(object sender, System.EventArgs e)
        {
             this.DeleteSerial();
        }

        /// <summary>
        /// Moves focus between the panel and the handle grid. With no focused grid in the panel
        /// form it focuses the serial column; otherwise it focuses the first visible column of qty,
        /// lend and borrow in HandleGrid.
        /// </summary>
        internal void DoChangeFocus(object sender, System.EventArgs e)
        {
            DataGrid grid = DataGrid.FindFocusedGrid(this.Form);
            if (grid == null)
            {
                this.Form.SerialGrid.FocusSelectedRowColumn("serial");
            }
            else if (this.HandleGrid.FindColumn("qty") != null && this.HandleGrid.FindColumn("qty").IsVisible)
            {
                this.HandleGrid.FocusSelectedRowColumn("qty");
            }
            else if (this.HandleGrid.FindColumn("lend") != null && this.HandleGrid.FindColumn("lend").IsVisible)
            {
                this.HandleGrid.FocusSelectedRowColumn("lend");
            }
            else if (this.HandleGrid.FindColumn("borrow") != null && this.HandleGrid.FindColumn("borrow").IsVisible)
            {
                this.HandleGrid.FocusSelectedRowColumn("borrow");
            }
        }

        /// <summary>
        /// Builds a batch key for each returned record from optional parts: "i" plus item id, "c"
        /// plus cost price, "p" plus production date, "v" plus expiry date and "n" plus goods
        /// number, then lowercases it. Records with equal keys are merged into the first one, whose
        /// "serial" grows as "S1яS2". The first record is stored by reference, so merging changes
        /// that list entry. Records without any key part all merge under the empty key.
        /// </summary>
        private Dictionary<string, IHashObject> GroupSerialData(IList serialDate)
        {
            Dictionary<string, IHashObject> rowDateDic = new Dictionary<string, IHashObject>();
            string newSerialStr = string.Empty;
            foreach (object obj in serialDate)
            {
                IHashObject rowData = obj as IHashObject;
                string key = string.Empty;

                string serial = ((IDictionary<string, object>)rowData)["serial"].ToString();

                string itemid = rowData.GetValue<string>("itemid", string.Empty);
                if (SysData.IsFreeItem && hasFreeItem && !string.IsNullOrEmpty(itemid))
                {
                    key += "i" + itemid;
                }

                string costprice = rowData.GetValue<string>("goodscostprice", string.Empty);
                if (SysData.Costing == 3 && !string.IsNullOrEmpty(costprice) && UserConfig.serialRelation)
                {
                    // Trailing zeros are trimmed only when a point comes after at least one
                    // character: "12.500" becomes "12.5", "12.000" becomes "12", and "1200" stays
                    // "1200". This lets prices of equal value give equal keys.
                    if (costprice.IndexOf(".") > 0)
                    {
                        Regex r1 = new Regex("0*$");
                        costprice = r1.Replace(costprice, "");
                        Regex r2 = new Regex(@"\.$");
                        costprice = r2.Replace(costprice, "");
                    }
                    key += "c" + costprice;
                }

                string produceDate = rowData.GetValue<string>("producedate", string.Empty);
                if (UserConfig.IfUseProduceDate && !string.IsNullOrEmpty(produceDate))
                {
                    // Dates are normalised to yyyy-MM-dd so that different text forms of the same
                    // day give the same key.
                    key = key + "p" + System.DateTime.Parse(produceDate).ToString("yyyy-MM-dd");
                }

                string validDate = rowData.GetValue<string>("validdate", string.Empty);
                if (UserConfig.IfUseValidDate && !string.IsNullOrEmpty(validDate))
                {
                    key = key + "v" + System.DateTime.Parse(validDate).ToString("yyyy-MM-dd");
                }

                string goodsNumber = rowData.GetValue<string>("goodsnumber", string.Empty);
                if (UserConfig.IfUseGoodsNumber && isUseGoodsNum && !string.IsNullOrEmpty(goodsNumber))
                {
                    key += "n" + goodsNumber;
                }

                key = key.ToLower();

                if (rowDateDic.ContainsKey(key))
                {
                    newSerialStr = ((IDictionary<string, object>)rowDateDic[key])["serial"].ToString();
                    newSerialStr += "я" + serial;
                    ((IDictionary<string, object>)rowDateDic[key])["serial"] = newSerialStr;
                }
                else
                {
                    rowDateDic.Add(key, rowData);
                }
            }

            return rowDateDic;
        }

        /// <summary>
        /// Rebuilds the row string from the rows of SerialGrid: rows A1 and A2 give "A1яA2я", and
        /// the final separator is then trimmed. Nothing changes if SerialGrid returns null or no
        /// row is selected. LoadSerial in Delete mode then recounts the quantities.
        /// </summary>
        private void DeleteSerial()
        {
            string serials = string.Empty;
            IList serialData = this.Form.SerialGrid.SaveData();
            if (serialData == null) return;
            foreach (object obj in serialData)
            {
                serials += ((IDictionary<string, object>)(obj as IHashObject))["serial"].ToString() + "я";
            }
            serials = serials.EndsWith("я") ? serials.Remove(serials.Length - 1) : serials;
            IHashObject rowData = this.HandleGrid.SelectedRowData;
            if (rowData == null) return;

            ((IDictionary<string, object>)rowData)["serial"] = serials;
            this.HandleGrid.ModifySelectedRowData(rowData);
            LoadSerial(SerialState.Delete);
        }

        /// <summary>
        /// An empty input returns before the CanInput check. Otherwise the pieces are checked for
        /// duplicates across the grid, each is checked for length while it is appended, the final
        /// separator is trimmed, and the row is only written after the existence check calls back.
        /// </summary>
        public void AddNewSerial(string serial)
        {
            if (string.IsNullOrEmpty(serial)) return;
            IHashObject rowData = this.HandleGrid.SelectedRowData;
            if (rowData == null)
            {
                rowData = new HashObject();
            }
            UIUtils.CheckError(!this.CanInput, "商品没有采用序列号强制管理，不能录入序列号！");
            string oldSerial = rowData.GetValue<string>("serial", string.Empty);
            string[] serialArr = serial.Split('я');
            List<string> seriallist = serialArr.Where(item => !string.IsNullOrEmpty(item)).ToList<string>();
            int newCount = seriallist.Count;
            if (newCount == 0) return;

            ValidateRepeat(seriallist);
            seriallist.ForEach(item =>
            {
                ValidateSerialBitLength(item);
                if (string.IsNullOrEmpty(oldSerial))
                {
                    oldSerial = item;
                }
                else if (oldSerial.EndsWith("я")) oldSerial += item;
                else oldSerial = oldSerial + "я" + item;
            });

            oldSerial = oldSerial.EndsWith("я") ? oldSerial.Remove(oldSerial.Length - 1) : oldSerial;

            // The server is sent the raw input string, not the filtered piece list.
            ValidateSerialExists(serial, () =>
            {

                ((IDictionary<string, object>)rowData)["serial"] = oldSerial;
                HandleGrid.ModifySelectedRowData(rowData);
                this.LoadSerial(SerialState.Add);
            });
        }

        /// <summary>
        /// The system-length warning only shows a message box and carries on. The goods length rule
        /// is skipped when ifserial is "0", when the length is 0, or when mngSerial is on.
        /// </summary>
        private void ValidateSerialBitLength(string serial)
        {
            if (CarpaClient.Vch.Serials.SysSerialLengthCheck(serial) == true)
            {
                MessageBox.Show("生成的序列号【" + serial + "】位数过长，请确认后重试！\t\n");
            }

            if (IfSerial == "0") return;
            if (SerialBitLength == 0) return;
            if (!UserConfig.mngSerial)
            {
                int bitLength = 0;
                serial.ToList().ForEach(item => {
                    // Characters above code 255 count as 2 and the rest as 1, so "AB中" measures 4:
                    // it passes a required length of 4 and fails one of 3.
                    bitLength += item > 255 ? 2 : 1;
                });
                UIUtils.CheckError(bitLength != SerialBitLength, string.Format("序列号【{0}】长度不符合商品设置长度{1},请确认后重试", serial, SerialBitLength));
            }
        }

        /// <summary>
        /// Compares the new serials, ignoring case, with the serial string of every row that
        /// HandleGrid.SaveData returns, the selected row included. The first row with an overlap
        /// reports all the overlapping new serials, joined by commas.
        /// </summary>
        private void ValidateRepeat(IList<string> listNewSerial)
        {
            IList oldSerilaDatas = HandleGrid.SaveData();
            if (oldSerilaDatas == null || oldSerilaDatas.Count == 0) return;
            foreach (object SerilaData in oldSerilaDatas)
            {
                IHashObject rowData = SerilaData as IHashObject;
                if (oldSerilaDatas == null)
                {
                    continue;
                }
                string serial = rowData.GetValue<string>("serial");
                if (string.IsNullOrEmpty(serial))
                {
                    continue;
                }
                List<string> listOldSerial = serial.ToLower().Split('я').Where(item => !string.IsNullOrEmpty(item)).ToList<string>();
                if (listOldSerial.Count == 0 || listNewSerial.Count == 0)
                {
                    continue;
                }

                List<string> repeatSerial = listNewSerial.Where(item => listOldSerial.Contains(item.ToLower())).ToList<string>();

                if (repeatSerial.Count == 0)
                {
                    continue;
                }
                UIUtils.CheckError(true, string.Format("系统不允许输入相同的序列号【{0}】", string.Join(",", repeatSerial)));
            }
        }

        /// <summary>
        /// In entrust state onSuccess runs synchronously. Otherwise the server gets the product,
        /// stock, partner, flag and state values and answers with a string. A non-empty string is
        /// passed to UIUtils.CheckError as the message, and onSuccess is called after that check.
        /// </summary>
        private void ValidateSerialExists(string serial, System.Action onSuccess)
        {
            if (isEnTrustState32)
            {
                onSuccess();
            }
            else
            {
                IHashObject para = new HashObject();
                para.Add("ptypeid", PTypeId);
                para.Add("ktypeid", KtypeId);
                para.Add("serial", serial);
                para.Add("flag", GetFlag());
                para.Add("state", this.state);
                para.Add("btypeid", this.BTypeId);
                Service.ValidateSerialExists(para, result =>
                {
                    UIUtils.CheckError(!string.IsNullOrEmpty(result), result);
                    if (onSuccess != null)
                    {
                        onSuccess();
                    }
                });
            }
        }

        /// <summary>
        /// Phase one gives each grid row the same batch key as GroupSerialData, appends any
        /// matching group's serials to that row's string and removes the group. Phase two places
        /// the groups that are left, either into empty row slots or into rows appended at the end.
        /// </summary>
        void FillGrideachRowSerial(Dictionary<string, IHashObject> rowDateDic, SelectorSelectedEventArgs e)
        {
            DataGrid grid = HandleGrid;

            isUpdateSerial = true;            

            for (int i = 0; i < grid.RowCount; i++)
            {

                // Stops scanning once every group has found a row.
                if (rowDateDic.Count == 0)
                {
                    break;
                }
                grid.SetSelectedRowIndex(i, false);
                IHashObject rowData = grid.SelectedRowData;
                if (rowData == null)
                {
                    continue;
                }
                string key = string.Empty;
                string itemid = grid.SelectedRowData.GetValue<string>("itemid", string.Empty);
                if (SysData.IsFreeItem && hasFreeItem && !string.IsNullOrEmpty(itemid))
                {
                    key += "i" + itemid;
                }

                string costprice = rowData.GetValue<string>("goodscostprice", string.Empty);
                if (SysData.Costing == 3 && UserConfig.serialRelation && !string.IsNullOrEmpty(costprice))
                {
                    if (costprice.IndexOf(".") > 0)
                    {
                        Regex r1 = new Regex("0*$");
                        costprice = r1.Replace(costprice, "");
                        Regex r2 = new Regex(@"\.$");
                        costprice = r2.Replace(costprice, "");
                    }
                    key += "c" + costprice;
                }

                string produceDate = rowData.GetValue<string>("producedate", string.Empty);
                if (UserConfig.IfUseProduceDate && !string.IsNullOrEmpty(produceDate))
                {
                    key = key + "p" + System.DateTime.Parse(produceDate).ToString("yyyy-MM-dd");
                }

                string validDate = rowData.GetValue<string>("validdate", string.Empty);
                if (UserConfig.IfUseValidDate && !string.IsNullOrEmpty(validDate))
                {
                    key = key + "v" + System.DateTime.Parse(validDate).ToString("yyyy-MM-dd");
                }

                string goodsNumber = rowData.GetValue<string>("goodsnumber", string.Empty);
                if (UserConfig.IfUseGoodsNumber && isUseGoodsNum && !string.IsNullOrEmpty(goodsNumber))
                {
                    key += "n" + goodsNumber;
                }

                // Rows with no key parts are never matched, so a group under the empty key always
                // goes to phase two.
                if (string.IsNullOrEmpty(key))
                {
                    continue;
                }

                key = key.ToLower();

                if (rowDateDic.ContainsKey(key))
                {
                    string serial = rowDateDic[key]["serial"].ToString();
                    ((IDictionary<string, object>)rowData)["serial"] = ((IDictionary<string, object>)rowData)["serial"].ToString() + "я" + serial;
                    grid.ModifySelectedRowData(rowData);
                    // A Load-mode refresh clears isUpdateSerial, so the flag is set back to true
                    // after each row is filled.
                    this.LoadSerial(SerialState.Load);
                    isUpdateSerial = true;
                    rowDateDic.Remove(key);
                }
            }

            if (rowDateDic == null || rowDateDic.Count == 0)
            {
                return;
            }
            //插入新的Serial到grid中
            var itor = rowDateDic.GetEnumerator();
            int index = 0;
            // The dictionary is known to be non-empty here, so this first MoveNext always gives a
            // current group.
            itor.MoveNext();
            grid.SetSelectedRowIndex(index, false);
            while (true)
            {
                // When the selection is on the last row, the group is appended as a new row.
                // Otherwise index moves forward and the first row with null data receives the
                // group. The loop ends when the enumerator runs out.
                if (grid.RowCount - 1 == grid.SelectedRowIndex)
                {
                    grid.CheckCanAppend();
                    grid.AppendRowData(itor.Current.Value);
                    this.LoadSerial(SerialState.Load);
                    isUpdateSerial = true;
                    if (!itor.MoveNext())
                    {
                        return;
                    }
                }
                else
                {
                    grid.SetSelectedRowIndex(index, false);
                    IHashObject rowData = grid.SelectedRowData;
                    if (rowData == null)
                    {
                        grid.ModifySelectedRowData(itor.Current.Value);
                        this.LoadSerial(SerialState.Load);
                        isUpdateSerial = true;
                        if (!itor.MoveNext())
                        {
                            return;
                        }
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Returns 0 unless the parent form is LendStartEdit1Form. In that case it returns 2 when
        /// HandleGrid is that form's grid and 1 otherwise, and the value is sent as "flag" in the
        /// existence check.
        /// </summary>
        private int GetFlag()
        {
            Form parentForm = this.Form.ParentForm;
            if (parentForm is LendStartEdit1Form)
            {
                LendStartEdit1Form form = parentForm as LendStartEdit1Form;
                return this.HandleGrid == form.grid ? 2 : 1;
            }
            return 0;
        }
    }
}

#pragma warning restore 1591
