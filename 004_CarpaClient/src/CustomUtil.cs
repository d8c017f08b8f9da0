/*
 * Adds user-defined fields to a goods bill page and keeps them filled, checked and printed. Init
 * asks the service for the bill type's custom definitions. From them it builds header editors and
 * read-only display boxes into the given panel, four to a row, inserts matching columns into one
 * or two detail grids, and hooks change handlers onto the page's base-data selectors. The
 * dictionaries filled during Init are the shared state every later method walks, so reading,
 * validating, clearing, printing and loading do nothing useful until Init has run. Values come in
 * through the Load and Import methods, which write service results into the controls by field
 * name, and go out through GetHeadCustomData, GetDisplayData and the validation methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;
using CarpaServer.Common.Proxy;
using CarpaServer.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient
{
    /// <summary>
    /// Extends Form but works on the page of the GoodsBillUI passed in; Service is the custom-field
    /// proxy named in the attribute, reached through the base class.
    /// </summary>
    [Carpa.Net.WebServiceProxyType(typeof(CustomUtilServiceProxy))]
    public class CustomUtil : Form
    {
        #region 属性
        /// <summary>
        /// Page that owns the generated controls; every lookup goes through FindControl on it by
        /// the lower-cased column name, which is also each control's Name.
        /// </summary>
        private Form page;

        /// <summary>
        /// Controls per HPanel row for both header and display fields: with index counting from 0,
        /// items 0 to 3 share the first row and item 4 opens a second.
        /// </summary>
        private const int ColumnCount = 4;

        /// <summary>
        /// Bill UI that supplies the page, the grids, the bill type and the base-data selectors
        /// watched by Selector_Change.
        /// </summary>
        private CarpaClient.Vch.GoodsBillUI pack;

        /// <summary>
        /// Cast of the base Service to the custom-field proxy; every server call in this class goes
        /// through it.
        /// </summary>
        public CarpaServer.Proxy.CustomUtilServiceProxy Service
        {
            get
            {
                return (CarpaServer.Proxy.CustomUtilServiceProxy)base.Service;
             }
        }

        /// <summary>
        /// Single detail grid, used when neither two-grid flag is set.
        /// </summary>
        private DataGrid grid;
        /// <summary>
        /// Inbound grid: GridIn, else GridFy, else GridCombination from the bill UI, so it is null
        /// when the UI has none of them.
        /// </summary>
        private DataGrid gridIn;
        /// <summary>
        /// Outbound grid: GridOut, else GridRI, else the main Grid, so in the last case it is the
        /// same object as grid.
        /// </summary>
        private DataGrid gridOut;

        /// <summary>
        /// True for bill types whose detail fields are split between gridIn and gridOut by each
        /// field's inout flag; it is tested before hasTwoGridAsOne everywhere, so it wins when a
        /// type is in both lists.
        /// </summary>
        private bool hasTwoGrid;

        /// <summary>
        /// True for bill types where every detail field goes into both gridIn and gridOut; only
        /// consulted when hasTwoGrid is false.
        /// </summary>
        private bool hasTwoGridAsOne;

        /// <summary>
        /// Panel that receives the HPanel rows; when it is null no header or display controls are
        /// built.
        /// </summary>
        private VPanel container;

        /// <summary>
        /// Header field name to its editor kind; filled once by AddHeadControls and walked by every
        /// header method to choose the control class passed to FindControl.
        /// </summary>
        Dictionary<string,CustomType> headControlList = new Dictionary<string,CustomType>();

        /// <summary>
        /// Detail field name to its required flag for the single grid; ValidateGrid reports only
        /// entries whose flag is true.
        /// </summary>
        Dictionary<string,bool> gridControlList = new Dictionary<string,bool>();

        /// <summary>
        /// Required flags for fields placed in the inbound grid.
        /// </summary>
        Dictionary<string,bool> gridInControlList = new Dictionary<string,bool>();

        /// <summary>
        /// Required flags for fields placed in the outbound grid.
        /// </summary>
        Dictionary<string,bool> gridOutControlList = new Dictionary<string,bool>();

        /// <summary>
        /// Display field name, which is also the read-only TextEdit's name, to its baseinfo value;
        /// ClearCustomShow matches that value to the base selector the box depends on.
        /// </summary>
        Dictionary<string, string> displayList = new Dictionary<string, string>();
        /// <summary>
        /// Which base types have at least one display field; CheckDisplayType only ever stores
        /// true, so a missing key reads as false in Selector_Change and no lookup is made.
        /// </summary>
        Dictionary<BaseType, bool> displayType = new Dictionary<BaseType, bool>();

        /// <summary>
        /// Base types whose selection can fill display boxes; each is a displayType key and is tied
        /// to a display-field prefix in CheckDisplayType.
        /// </summary>
        enum BaseType
        {
            EMPOLYEE = 0,//职员
            DEPARTMENT = 1,//部门
            DEALBTYPE=2,//往来单位
            BTYPE=3,//实际单位
            STOCK=4,//仓库
            SUBSITE=5//区域
        }

        /// <summary>
        /// Editor kinds by the integer columntype the service sends; Enum.ToObject accepts any
        /// integer, so an unknown code yields a value no switch here handles, and that field gets
        /// no control or column.
        /// </summary>
        public enum CustomType
        {
            NONE = 0,
            TEXT = 1,
            NUMBER = 2,
            EMPLOYEE = 3,
            GOODS = 4,
            CURRENT = 5,
            DEPARTMENT = 6,
            STOCK = 7,
            SUBSITE=8,
            Date=9
        }

        /// <summary>
        /// Chooses which required list, grid and message prefix ValidateGrid uses; NO stands for
        /// the single grid.
        /// </summary>
        enum GridType
        { 
            NO =0,
            IN=1,
            OUT=2
        }

        #endregion

        public CustomUtil(CarpaClient.Vch.GoodsBillUI pack, VPanel container)
        {
            this.pack = pack;
            this.page = pack.Form;
            this.grid = pack.Grid;
            // Falls back through the alternative grids so that bills with other grid layouts still
            // get an inbound grid.
            this.gridIn = ((pack.GridIn != null) ? pack.GridIn : ((pack.GridFy != null)?pack.GridFy:pack.GridCombination));
            this.gridOut = ((pack.GridOut != null) ? pack.GridOut : ((pack.GridRI != null)?pack.GridRI:pack.Grid));
            // Bill types whose detail fields are split between the two grids.
            hasTwoGrid = AppUtils.CheckExists(pack.BillType, BillType.入库单, BillType.采购订货历史, BillType.采购上期结存历史, BillType.采购订单历史, BillType.采购入库单, BillType.采购入库历史, BillType.采购单, BillType.采购订单, BillType.采购入库退货历史);
            // 采购入库单 is in both lists, so for it hasTwoGrid is true and the split-by-inout path
            // applies.
            hasTwoGridAsOne = AppUtils.CheckExists(pack.BillType, BillType.采购入库单历史, BillType.采购订单标准, BillType.采购订单简易, BillType.采购入库单);
            this.container = container;
        }

        #region Public Methods
        /// <summary>
        /// Collects header values keyed by field name: text for TEXT, numeric Value for NUMBER,
        /// date Value for Date, and for selectors either the shown Text or the selected Value
        /// depending on isPrint. Entries of an unhandled kind are left out of the result.
        /// </summary>
        public Carpa.Collections.IHashObject GetHeadCustomData(bool isPrint=false,bool isShowText=false)
        {
            Carpa.Collections.IHashObject customFields = new Carpa.Collections.HashObject();
            foreach (KeyValuePair<string, CustomType> kv in headControlList)
            {
                switch (kv.Value)
                {
                    case CustomType.TEXT:
                        customFields[kv.Key] = ((TextEdit)page.FindControl<TextEdit>(kv.Key)).Text;
                        break;
                    case CustomType.NUMBER:
                        customFields[kv.Key] = ((NumberEdit)page.FindControl<NumberEdit>(kv.Key)).Value;
                        break;
                        case CustomType.Date:
                        customFields[kv.Key] = ((DateEdit)page.FindControl<DateEdit>(kv.Key)).Value;
                        break;
                    case CustomType.EMPLOYEE:
                    case CustomType.GOODS:
                    case CustomType.CURRENT:
                    case CustomType.DEPARTMENT:
                    case CustomType.STOCK:
                    case CustomType.SUBSITE:
                        // For printing the selector's shown Text is taken; otherwise its Value,
                        // the selected id.
                        if (isPrint)
                        {
                            customFields[kv.Key] = ((XWSelectorEdit)page.FindControl<XWSelectorEdit>(kv.Key)).Text;
                        }
                        else
                            customFields[kv.Key] = ((XWSelectorEdit)page.FindControl<XWSelectorEdit>(kv.Key)).Value;
                        break;
                }
            }
            return customFields;
        }

        /// <summary>
        /// Returns each display box's shown text keyed by its name; the values are whatever
        /// LoadDisplayData or BindDisplayData last wrote.
        /// </summary>
        public Carpa.Collections.IHashObject GetDisplayData()
        {
            Carpa.Collections.IHashObject customFields = new Carpa.Collections.HashObject();
            foreach (KeyValuePair<string, string> kv in displayList)
            {
                customFields[kv.Key] = ((TextEdit)page.FindControl<TextEdit>(kv.Key)).Text;
            }
            return customFields;
        }

        /// <summary>
        /// Registers the custom fields with the report's master data: every header field first,
        /// then only those display fields that currently show text.
        /// </summary>
        public void PrintBind(ReportGetMasterDataEventArgs e)
        {
            PrintBindControl(e);
            PrintBindDisplay(e);
        }

        /// <summary>
        /// Passes each header control's label and data field to AddMasterField; the label keeps the
        /// trailing full-width colon added by AttachFormat.
        /// </summary>
        void PrintBindControl(ReportGetMasterDataEventArgs e)
        {
            foreach (KeyValuePair<string, CustomType> kv in headControlList)
            {
                switch (kv.Value)
                {
                    case CustomType.TEXT:
                        TextEdit te = page.FindControl<TextEdit>(kv.Key);
                        e.AddMasterField(te.Label, te.DataField, true);
                        break;
                    case CustomType.NUMBER:
                        NumberEdit nm = page.FindControl<NumberEdit>(kv.Key);
                        e.AddMasterField(nm.Label, nm.DataField, true);
                        break;
                    case CustomType.Date:
                        DateEdit da = page.FindControl<DateEdit>(kv.Key);
                        e.AddMasterField(da.Label, da.DataField, true);
                        break;
                    case CustomType.EMPLOYEE:
                    case CustomType.GOODS:
                    case CustomType.CURRENT:
                    case CustomType.DEPARTMENT:
                    case CustomType.STOCK:
                    case CustomType.SUBSITE:
                        XWSelectorEdit xwEdit = page.FindControl<XWSelectorEdit>(kv.Key);
                        e.AddMasterField(xwEdit.Label, xwEdit.DataField, true);
                        break;
                }
            }
        }

        /// <summary>
        /// Registers display boxes by name, which is also their data field.
        /// </summary>
        void PrintBindDisplay(ReportGetMasterDataEventArgs e)
        {
            string dataField;
            TextEdit txt;
            foreach (KeyValuePair<string, string> kv in displayList)
            {
                dataField = kv.Key;
                txt = page.FindControl<TextEdit>(dataField);
                // Empty display boxes are not registered.
                if (!string.IsNullOrEmpty(((EditBase)txt).Text))
                {
                    e.AddMasterField(txt.Label, dataField, true);
                }

            }
        }

        /// <summary>
        /// Finds a required header field left empty and returns its label without the trailing
        /// colon, or an empty string when all are filled. Required means the label colour was set
        /// to blue at creation from isrequired. desDataField and type are overwritten for every
        /// entry visited, so on failure they name the empty field and on success they hold the last
        /// entry visited.
        /// </summary>
        public string ValidateHeadData(ref string desDataField,ref CustomType type)
        {
            foreach (KeyValuePair<string, CustomType> kv in headControlList)
            {
                switch (kv.Value)
                {
                    case CustomType.TEXT:
                        TextEdit te = page.FindControl<TextEdit>(kv.Key);
                        desDataField=te.DataField;
                        type=kv.Value;
                        if (te.LabelTextColor=="blue"&&string.IsNullOrEmpty(te.Text))
                            return this.UnattachFormat(te.Label);
                        break;
                    case CustomType.NUMBER:
                        NumberEdit nm = page.FindControl<NumberEdit>(kv.Key);
                        desDataField=nm.DataField;
                        type=kv.Value;
                        if (nm.LabelTextColor=="blue"&&string.IsNullOrEmpty(nm.Text))
                            return this.UnattachFormat(nm.Label);
                        break;
                    case CustomType.Date:
                        DateEdit da = page.FindControl<DateEdit>(kv.Key);
                        desDataField = da.DataField;
                        type = kv.Value;
                        if (da.LabelTextColor == "blue" && string.IsNullOrEmpty(da.Text))
                            return this.UnattachFormat(da.Label);
                        break;
                    case CustomType.EMPLOYEE:
                    case CustomType.GOODS:
                    case CustomType.CURRENT:
                    case CustomType.DEPARTMENT:
                    case CustomType.STOCK:
                    case CustomType.SUBSITE:
                        XWSelectorEdit selector = (XWSelectorEdit)page.FindControl<XWSelectorEdit>(kv.Key);
                        desDataField=selector.DataField;
                        type=kv.Value;
                        // Selectors are judged by their Value converted to string, not by their
                        // shown Text.
                        if (selector.LabelTextColor=="blue"&&string.IsNullOrEmpty(Convert.ToString(selector.Value)))
                            return this.UnattachFormat(selector.Label);
                        break;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Checks required detail fields and returns the first error message, or an empty string.
        /// With two grids, split or duplicated, the outbound grid is checked first and the inbound
        /// one only if it passed; refGrid is set to each grid as it is checked, so on error it is
        /// the failing grid. With one grid, a null grid returns empty and leaves refGrid as it was
        /// passed in.
        /// </summary>
        public string ValidGridData(ref DataGrid refGrid,ref int targetIndex, ref string targetDataField)
        {
            if (!hasTwoGrid)
            {
                string errMsg=string.Empty;
                if (!hasTwoGridAsOne)
                {
                    if (grid != null)
                    {
                        refGrid = grid;
                        // Each row SaveData returns is read as an IHashObject keyed by data field.
                        return this.ValidateGrid(grid.SaveData(),GridType.NO,ref targetIndex,ref targetDataField);
                    }
                }
                else
                {
                    if (gridOut != null)
                    {
                        refGrid = gridOut;
                        errMsg = this.ValidateGrid(gridOut.SaveData(),GridType.OUT, ref targetIndex, ref targetDataField);
                    }
                    if (string.IsNullOrEmpty(errMsg))
                    {
                        if (gridIn != null)
                        {
                            refGrid = gridIn;
                            errMsg = this.ValidateGrid(gridIn.SaveData(),GridType.IN,ref targetIndex, ref targetDataField);
                        }
                    }
                }
                return errMsg;
            }
            else
            {
                // Split grids follow the same out-then-in order as the duplicated case above.
                string errMsg = string.Empty;
                if (gridOut != null)
                {
                    refGrid = gridOut;
                    errMsg = this.ValidateGrid(gridOut.SaveData(), GridType.OUT, ref targetIndex, ref targetDataField);
                }

                if (string.IsNullOrEmpty(errMsg))
                {
                    if (gridIn != null)
                    {
                        refGrid = gridIn;
                        errMsg = this.ValidateGrid(gridIn.SaveData(), GridType.IN, ref targetIndex,ref targetDataField);
                    }
                }

                return errMsg;
            }
        }

        /// <summary>
        /// Walks the rows, numbered from 1, and within each row the required fields of the chosen
        /// list; the first field that is missing from the row or holds an empty string stops the
        /// scan. Example: if row 3 of gridIn has no value for sysdiy2, targetIndex becomes 3,
        /// targetDataField becomes sysdiy2, and the message carries the inbound prefix, the row
        /// number and that column's caption.
        /// </summary>
        private string ValidateGrid(IList gridList,GridType gridType,ref int targetIndex,ref string targetDataField)
        {
            // The empty dictionary created here is replaced in every branch of the switch.
            Dictionary<string, bool> @tmpList = new Dictionary<string, bool>();
            string strGrid = string.Empty;
            DataGrid tmpGrid = this.grid;
            switch (gridType)
            { 
                case GridType.IN:
                    strGrid = "入库";
                    tmpList = gridInControlList;
                    tmpGrid = this.gridIn;
                    break;
                case GridType.OUT:
                    strGrid = "出库";
                    tmpList = gridOutControlList;
                    tmpGrid = this.gridOut;
                    break;
                default:
                    tmpList = gridControlList;
                    tmpGrid = this.grid;
                    break;
            }
            int index = 1;
            foreach (Carpa.Collections.IHashObject dt in gridList)
            {
                foreach (KeyValuePair<string, bool> kv in tmpList)
                {
                    if (kv.Value)
                    {
                        if (dt.ContainsKey(kv.Key))
                        {
                            if (string.IsNullOrEmpty(dt.GetValue<string>(kv.Key, "")))
                            {
                                targetIndex = index;
                                targetDataField = kv.Key;
                                // The caption comes from the column of that name in tmpGrid, so
                                // the field needs a column there.
                                return string.Format("{2}第【{0}】行【{1}】未填写", index, tmpGrid.FindColumn(kv.Key).Caption, strGrid);
                            }
                        }
                        else
                        {
                            // A row without the key at all is reported the same way as an empty
                            // value.
                            targetIndex = index;
                            targetDataField = kv.Key;
                            return string.Format("{2}第【{0}】行【{1}】未填写", index, tmpGrid.FindColumn(kv.Key).Caption, strGrid);
                        }
                    }
                }
                index++;
            }

            return string.Empty;
        }

        /// <summary>
        /// Toggles read-only on every header control; display boxes are not touched and keep the
        /// read-only state set when they were built.
        /// </summary>
        public void SetControlsEnable(bool enable)
        {
            foreach (KeyValuePair<string, CustomType> kv in this.headControlList)
            {
                switch (kv.Value)
                {
                    case CustomType.TEXT:
                        TextEdit te = (TextEdit)this.page.FindControl<TextEdit>(kv.Key);
                        ((TextEditBase)te).IsReadOnly=(!enable);
                        break;
                    case CustomType.NUMBER:
                        NumberEdit nm = (NumberEdit)this.page.FindControl<NumberEdit>(kv.Key);
                        ((TextEditBase)nm).IsReadOnly=(!enable);
                        break;
                        case CustomType.Date:
                        DateEdit da = (DateEdit)this.page.FindControl<DateEdit>(kv.Key);
                        ((TextEditBase)da).IsReadOnly=(!enable);
                        break;
                    case CustomType.EMPLOYEE:
                    case CustomType.GOODS:
                    case CustomType.CURRENT:
                    case CustomType.DEPARTMENT:
                    case CustomType.STOCK:
                    case CustomType.SUBSITE:
                        XWSelectorEdit xw = (XWSelectorEdit)this.page.FindControl<XWSelectorEdit>(kv.Key);
                        ((TextEditBase)xw).IsReadOnly=(!enable);
                        break;
                }
            }
        }

        /// <summary>
        /// Empties every header control, with selectors losing both Text and Value. It then clears
        /// each display box whose source selector on the page is now empty; boxes whose selector
        /// still shows text keep their values.
        /// </summary>
        public void ClearCustomShow()
        {
            foreach (KeyValuePair<string, CustomType> kv in this.headControlList)
            {
                switch (kv.Value)
                {
                    case CustomType.TEXT:
                        ((TextEdit)this.page.FindControl<TextEdit>(kv.Key)).Text = string.Empty;
                        break;
                    case CustomType.NUMBER:
                        ((NumberEdit)this.page.FindControl<NumberEdit>(kv.Key)).Value = null;
                        break;
                        case CustomType.Date:
                        ((DateEdit)this.page.FindControl<DateEdit>(kv.Key)).Value = null;
                        break;
                    case CustomType.EMPLOYEE:
                    case CustomType.GOODS:
                    case CustomType.CURRENT:
                    case CustomType.DEPARTMENT:
                    case CustomType.STOCK:
                    case CustomType.SUBSITE:
                        ((XWSelectorEdit)this.page.FindControl<XWSelectorEdit>(kv.Key)).Text = string.Empty;
                        ((XWSelectorEdit)this.page.FindControl<XWSelectorEdit>(kv.Key)).Value = null;
                        break;

                }
            }

            XWSelectorEdit xw;
            string dataField=string.Empty;
            string type = string.Empty;
            // Maps each display field's baseinfo to the Name of the page selector it depends on,
            // case-insensitively; for example baseinfo dbtype leads to the Btype selector and
            // btype leads to Denominated.
            foreach (KeyValuePair<string, string> kv in this.displayList)
            {
                xw = null;
                dataField=kv.Value;
                type = string.Empty; 
                if(dataField.ToLower()=="stype")
                {
                    type="Subsite";
                }
                else if(dataField.ToLower()=="dbtype")
                {
                    type="Btype";
                }
                else if(dataField.ToLower()=="btype")
                {
                    type="Denominated";
                }
                else if(dataField.ToLower()=="employee")
                {
                    type="Employee";
                }
                else if (dataField.ToLower() == "department")
                {
                    type = "Department";
                }
                else if (dataField.ToLower() == "stock")
                {
                    // A stock display field may depend on either a Stock or a StockOut selector;
                    // the first lookup decides which name is used.
                    type = "Stock";
                    xw = (XWSelectorEdit)this.page.FindControl<XWSelectorEdit>(type);
                    if (xw == null)
                        type = "StockOut";
                }

                xw = (XWSelectorEdit)this.page.FindControl<XWSelectorEdit>(type);
                if (xw != null)
                {
                    // Only an empty selector clears the dependent box, so values for a base record
                    // that is still selected survive.
                    if (string.IsNullOrEmpty(((TextEditBase)xw).Text))
                    {
                        ((TextEdit)this.page.FindControl<TextEdit>(kv.Key)).Text = string.Empty;
                    }
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds the controls first and binds the selector handlers after, so the display boxes
        /// exist before any Change event writes to them. Each builder returns early once its
        /// dictionary is filled; BindSelectorEvent has no such guard.
        /// </summary>
        public void Init()
        {
            this.AddCustomControls();
            this.BindSelectorEvent();
        }
        /// <summary>
        /// Fetches the bill type's custom definitions with a blocking call; the result may hold
        /// head, detail and display lists. Head and display controls are skipped when the page was
        /// opened with the isContinuousPrint parameter, while detail columns are always added.
        /// </summary>
        private void AddCustomControls()
        {
            IHashObject result = this.Service.GetCustomList(this.pack.BillType);
            if (result.ContainsKey("head")&&!this.page.PageParams.ContainsKey("isContinuousPrint"))
            {
                this.AddHeadControls(result.GetValue<HashObjectList>("head"));
            }

            if (result.ContainsKey("detail"))
            {
                this.AddGridControls(result.GetValue<HashObjectList>("detail"));
            }

            if (result.ContainsKey("display")&&!this.page.PageParams.ContainsKey("isContinuousPrint"))
            {
                this.AddDisplayControls(result.GetValue<HashObjectList>("display"));
            }
        }

        /// <summary>
        /// Attaches Selector_Change to each base-data selector the bill UI actually has; the ones
        /// it lacks are null and skipped.
        /// </summary>
        void BindSelectorEvent()
        {
            if (this.pack.Subsite != null) ((EditBase)this.pack.Subsite).Change+=new EventHandler(Selector_Change);
            if (this.pack.Btype != null) ((EditBase)this.pack.Btype).Change+=new EventHandler(Selector_Change);
            if (this.pack.Denominated != null) ((EditBase)this.pack.Denominated).Change+=new EventHandler(Selector_Change);
            if (this.pack.Employee != null) ((EditBase)this.pack.Employee).Change+=new EventHandler(Selector_Change);
            if (this.pack.stockEdit != null) ((EditBase)this.pack.stockEdit).Change+=new EventHandler(Selector_Change);
            if (this.pack.stockOutEdit != null) ((EditBase)this.pack.stockOutEdit).Change+=new EventHandler(Selector_Change);
            if (this.pack.Department != null) ((EditBase)this.pack.Department).Change+=new EventHandler(Selector_Change);
        }

        /// <summary>
        /// Maps the changed selector's Name to a display base type and a service type code. When
        /// that base type has display fields and an id is selected, the service fetches the base
        /// record asynchronously and BindDisplayData fills the boxes; when the id is empty those
        /// boxes are cleared at once. A Name that matches none of the branches leaves type empty,
        /// so BindDisplayData matches no box and nothing changes.
        /// </summary>
        void Selector_Change(object sender, EventArgs e)
        {
            XWSelectorEdit selector = sender as XWSelectorEdit;
            // Value is cast directly to string, so selector ids are expected to be strings or
            // null.
            string id = (string)selector.Value;
            string name = selector.Name;
            string type = string.Empty;

            bool display = false;

            type = string.Empty; 

            if (name == "Subsite")
            {
                this.displayType.TryGetValue(BaseType.SUBSITE, out display);
                type = "stype";
            }
            else if (name == "Btype")
            {
                this.displayType.TryGetValue(BaseType.DEALBTYPE, out display);
                type = "dbtype";
            }
            else if (name == "Denominated")
            {
                this.displayType.TryGetValue(BaseType.BTYPE, out display);
                type = "btype";
            }
            else if (name == "Employee")
            {
                this.displayType.TryGetValue(BaseType.EMPOLYEE, out display);
                type = "etype";
            }
            else if (name == "Department")
            {
                this.displayType.TryGetValue(BaseType.DEPARTMENT, out display);
                type = "department";
            }
            else if (name == "Stock" || name == "StockOut")
            {
                this.displayType.TryGetValue(BaseType.STOCK, out display);
                type = "stock";
            }
            // The fetch is skipped when no display field of this base type exists, since its
            // result would fill no box.
            if (display)
            {
                if (!string.IsNullOrEmpty(id))
                {
                    this.Service.GetBaseData(id, type, (result) =>
                    {
                        this.BindDisplayData(result, type);
                    });
                }
            }

            // Clearing does not depend on display, because BindDisplayData finds no boxes when
            // none exist.
            if (string.IsNullOrEmpty(id))
            {
                this.BindDisplayData(null,type);
            }
        }

        /// <summary>
        /// Writes data into every display box whose name starts with the prefix for the type code;
        /// the trailing underscore keeps prefixes apart, so dst_name matches stock but not stype,
        /// and ddb_name matches dbtype but not department. Values are read using the box name as
        /// the key, and a null data clears the matching boxes.
        /// </summary>
        private void BindDisplayData(Carpa.Collections.IHashObject data,string type)
        {
            TextEdit txt;
            foreach (string key in displayList.Keys)
            {
                if ((type == "stype" && key.StartsWith("ds_"))
                    || (type == "dbtype" && key.StartsWith("ddb_"))
                    || (type == "btype" && key.StartsWith("db_"))
                    || (type == "etype" && key.StartsWith("de_"))
                    || (type == "department" && key.StartsWith("dd_"))
                    || (type=="stock"&&key.StartsWith("dst_")) )
                {
                    txt = (TextEdit)this.page.FindControl<TextEdit>(key);
                    if (txt != null)
                    {
                        if (data != null)
                            ((EditControl)txt).Value = data.GetValue<string>(key);
                        else
                            ((EditControl)txt).Value = null;
                    }
                }
            }
        }

        /// <summary>
        /// Creates one editor per head definition and records its kind, placing four per HPanel
        /// row. The label gets a trailing full-width colon, and a blue label marks the field as
        /// required, which ValidateHeadData relies on. Name and DataField are both the lower-cased
        /// column name, the key every other method passes to FindControl. Nothing is built without
        /// a container or when head controls already exist.
        /// </summary>
        private void AddHeadControls(Carpa.Collections.IHashObjectList list)
        {
            try
            {
                if (this.container == null)
                    return;
                if (this.headControlList.Count > 0)
                    return;

                int index = 0;
                // This first panel is replaced on the first item, because index 0 passes the
                // modulo test; it is never added to the container.
                HPanel panel = new HPanel();
                foreach (IHashObject item in list)
                {
                    if (index % ColumnCount == 0)
                    {
                        panel = new HPanel();
                        container.Items.Add(panel);
                    }

                    int columnType = item.GetValue<int>("columntype");
                    string label = item.GetValue<string>("label");
                    bool isRequired= item.GetValue<int>("isrequired")==1;
                    string columnName = item.GetValue<string>("columnname").ToLower();

                    this.AttachFormat(ref label);

                    // A selector is prepared for every item but only added to the panel for the
                    // selector kinds.
                    XWSelectorEdit selector = new XWSelectorEdit();
                    selector.Label = label;
                    if (isRequired)
                        selector.LabelTextColor = "blue";
                    selector.Width = 148;
                    selector.IsTabStop = true;
                    selector.Name = columnName;
                    selector.DataField = columnName;
                    selector.ReportVisible = true;

                    CustomType type = (CustomType)Enum.ToObject(typeof(CustomType), columnType);
                    // A duplicate column name makes Add throw; the empty catch below then ends the
                    // loop, and the items added before it are kept.
                    headControlList.Add(columnName, type);
                    switch (type)
                    {
                        case CustomType.TEXT:
                            TextEdit txt = new TextEdit();
                            txt.Label = label;
                            if (isRequired)
                                txt.LabelTextColor = "blue";
                            txt.Width = 148;
                            txt.IsTabStop = true;
                            txt.MaxByteLength = 500;
                            txt.Name = columnName;
                            txt.DataField = columnName;
                            txt.ReportVisible = true;
                            panel.Items.Add(txt);
                            break;
                        case CustomType.NUMBER:
                            NumberEdit num = new NumberEdit();
                            num.Label = label;
                            if (isRequired)
                                num.LabelTextColor = "blue";
                            num.Width = 148;
                            num.IsTabStop = true;
                            // Same precision and scale as the numeric detail columns.
                            num.DecimalPrecision = 20;
                            num.DecimalScale = 10;
                            num.Name = columnName;
                            num.DataField = columnName;
                            num.ReportVisible = true;
                            panel.Items.Add(num);
                            break;
                        case CustomType.EMPLOYEE:
                            selector.TypeName = "etype";
                            panel.Items.Add(selector);
                            break;
                        case CustomType.GOODS:
                            // Goods selectors set DisplayField to pfullname; the other selector
                            // kinds keep the selector's default.
                            selector.TypeName = "rtptype";
                            selector.Tag = "del";
                            selector.DisplayField = "pfullname";
                            panel.Items.Add(selector);
                            break;
                        case CustomType.CURRENT:
                            selector.TypeName = "btype";
                            panel.Items.Add(selector);
                            break;
                        case CustomType.DEPARTMENT:
                            selector.TypeName = "dtype";
                            panel.Items.Add(selector);
                            break;
                        case CustomType.STOCK:
                            selector.TypeName = "ktype";
                            panel.Items.Add(selector);
                            break;
                        case CustomType.SUBSITE:
                            // Without SysData.IfSType the subsite field is removed from
                            // headControlList and gets no control, yet index still advances, so
                            // its row holds one control fewer.
                            if (!SysData.IfSType)
                            {
                                this.headControlList.Remove(columnName);
                            }
                            else
                            {
                                selector.TypeName = "stype";
                                panel.Items.Add(selector);
                            }
                            break;
                            case CustomType.Date:
                            DateEdit dat = new DateEdit();
                            dat.Label = label;
                            if (isRequired)
                                dat.LabelTextColor = "blue";
                            dat.Width = 148;
                            dat.IsTabStop = true;
                            dat.Name = columnName;
                            dat.DataField = columnName;
                            dat.ReportVisible = true;
                            panel.Items.Add(dat);
                            break;
                    }

                    index++;
                }
            }
            catch (Exception)
            { 
            }
        }

        /// <summary>
        /// Appends the full-width colon unless it is already there, so Remark becomes Remark： and a
        /// second call changes nothing.
        /// </summary>
        private void AttachFormat(ref string label)
        {
            if (!label.EndsWith("："))
                label = label + "：";
        }

        /// <summary>
        /// Inverse of AttachFormat for messages: strips one trailing full-width colon, so Remark：
        /// becomes Remark.
        /// </summary>
        private string UnattachFormat(string label)
        {
            if (label.EndsWith("："))
                label = label.Substring(0, label.Length - 1);
            return label;
        }

        /// <summary>
        /// Reports whether any column's lower-cased DataField equals dataField, which callers pass
        /// already lower-cased. The loop runs from the last index down to 1, so index 0 is not
        /// examined.
        /// </summary>
        private bool CheckGridColumn(DataGrid grids, string dataField)
        {
            for (int i = grids.Columns.Count - 1; i > 0; i--)
            {
                Column col = grids.Columns[i];
                if (col.DataField!=null)
                {
                    if (col.DataField.ToLower() == dataField)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private void AddGridControls(Carpa.Collections.IHashObjectList list)
        {
            if (this.grid == null && this.gridIn == null && this.gridOut == null)
                return;

            if (this.gridControlList.Count > 0 || this.gridInControlList.Count > 0 || this.gridOutControlList.Count > 0)
                return;

            foreach (IHashObject item in list)
            {
                int columnType = item.GetValue<int>("columntype");
                string label = item.GetValue<string>("label");
                bool isRequired = item.GetValue<int>("isrequired") == 1;
                string columnName = item.GetValue<string>("columnname").ToLower();
                string inOut = item.GetValue<string>("inout");

                bool isGridIn=false;

                if (!string.IsNullOrEmpty(inOut))
                    isGridIn = (inOut.ToUpper() == "I");

                CustomType type = (CustomType)Enum.ToObject(typeof(CustomType), columnType);
                if (!hasTwoGrid)
                {
                    if (!hasTwoGridAsOne)
                        this.gridControlList.Add(columnName, isRequired);
                    else
                    {
                        this.gridInControlList.Add(columnName, isRequired);
                        this.gridOutControlList.Add(columnName, isRequired);
                    }
                }
                else
                {
                    if (isGridIn)
                    {
                        gridInControlList.Add(columnName, isRequired);
                    }
                    else
                    {
                        gridOutControlList.Add(columnName, isRequired);
                    }
                }

                XWSelectorColumn selector = new XWSelectorColumn();
                selector.Caption = label;
                selector.ColumnName = columnName;
                selector.DataField = columnName;
                // The column name must be sysdiy followed by digits, or Convert.ToInt32 throws;
                // sysdiy33 gives 33 and sysdiy5 gives 5. It is evaluated for every type, not only
                // the selector kinds that use it.
                int strLength = Convert.ToInt32(columnName.Replace("sysdiy",""));

                switch (type)
                {
                    case CustomType.TEXT:
                        TextColumn txt = new TextColumn();
                        txt.Caption = label;
                        txt.ColumnName = columnName;
                        txt.DataField = columnName;
                        txt.MaxByteLength = 500;

                        // Text columns are inserted only when the target grid has no column with
                        // that data field yet; number, date and selector columns are inserted
                        // without this check.
                        if (!hasTwoGrid)
                        {
                            if (!hasTwoGridAsOne)
                            {
                                if (!this.CheckGridColumn(grid, columnName))
                                {
                                    grid.Columns.Insert(grid.Columns.Count - 1, txt as Column);
                                }
                            }
                            else
                            {
                                if (!this.CheckGridColumn(gridIn, columnName))
                                {
                                    gridIn.Columns.Insert(gridIn.Columns.Count - 1, txt as Column);
                                }
                                if (!this.CheckGridColumn(gridOut, columnName))
                                {
                                    // The outbound grid receives a Clone, so the two grids do not
                                    // share one column object.
                                    gridOut.Columns.Insert(gridOut.Columns.Count - 1, ((TextColumn)txt.Clone()) as Column);
                                }
                            }
                        }
                        else
                        {
                            if (isGridIn)
                            {
                                if (!this.CheckGridColumn(gridIn, columnName))
                                {
                                    gridIn.Columns.Insert(gridIn.Columns.Count - 1, txt as Column);
                                }
                            }
                            else
                            {
                                if (!this.CheckGridColumn(gridOut, columnName))
                                {
                                    gridOut.Columns.Insert(gridOut.Columns.Count - 1, ((TextColumn)txt.Clone()) as Column);
                                }
                            }
                        }
                        break;
                    case CustomType.NUMBER:
                        NumberColumn num = new NumberColumn();
                        num.Caption = label;
                        num.ColumnName = columnName;
                        num.DataField = columnName;
                        num.DecimalPrecision = 20;
                        num.DecimalScale = 10;
                        if (!hasTwoGrid)
                        {
                            if (!hasTwoGridAsOne)
                                grid.Columns.Insert(grid.Columns.Count - 1, num as Column);
                            else
                            {
                                gridIn.Columns.Insert(gridIn.Columns.Count - 1, num as Column);
                                gridOut.Columns.Insert(gridOut.Columns.Count - 1, ((NumberColumn)num.Clone()) as Column);
                            }
                        }
                        else
                        {
                            if (isGridIn)
                                gridIn.Columns.Insert(gridIn.Columns.Count - 1, num as Column);
                            else
                                gridOut.Columns.Insert(gridOut.Columns.Count - 1, num as Column);
                        }
                        break;
                    case CustomType.Date:
                        DateColumn da = new DateColumn();
                        da.Caption = label;
                        da.ColumnName = columnName;
                        da.DataField = columnName;
                        if (!hasTwoGrid)
                        {
                            if (!hasTwoGridAsOne)
                                grid.Columns.Insert(grid.Columns.Count - 1, da as Column);
                            else
                            {
                                gridIn.Columns.Insert(gridIn.Columns.Count - 1, da as Column);
                                gridOut.Columns.Insert(gridOut.Columns.Count - 1, ((DateColumn)da.Clone()) as Column);
                            }
                        }
                        else
                        {
                            if (isGridIn)
                                gridIn.Columns.Insert(gridIn.Columns.Count - 1, da as Column);
                            else
                                gridOut.Columns.Insert(gridOut.Columns.Count - 1, da as Column);
                        }
                        break;
                    case CustomType.EMPLOYEE:
                        selector.TypeName = "etypecolumnbycustom";
                        // Employee and department columns numbered above 32 get the number
                        // appended to the display field: sysdiy33 shows efullnamecustom33, while
                        // sysdiy5 shows efullnamecustom.
                        selector.DisplayField = "efullnamecustom"+(strLength>32?strLength.ToString():"");
                        this.AddCustomSelectorColumn(isGridIn, selector);
                        break;
                    case CustomType.GOODS:
                        selector.TypeName = "ptypecolumnbycustom";
                        selector.DisplayField = "pfullnamecustom";
                        this.AddCustomSelectorColumn(isGridIn, selector);
                        break;
                    case CustomType.CURRENT:
                        selector.TypeName = "btypecolumnbycustom";
                        selector.DisplayField = "bfullnamecustom";
                        this.AddCustomSelectorColumn(isGridIn, selector);
                        break;
                    case CustomType.DEPARTMENT:
                        selector.TypeName = "dtypecolumnbycustom";
                        selector.DisplayField = "dfullnamecustom"+(strLength>32?strLength.ToString():"");
                        this.AddCustomSelectorColumn(isGridIn, selector);
                        break;
                    case CustomType.STOCK:
                        selector.TypeName = "ktypecolumncustom";
                        selector.DisplayField = "kfullnamecustom";
                        this.AddCustomSelectorColumn(isGridIn, selector);
                        break;
                    case CustomType.SUBSITE:
                        selector.TypeName = "stypecolumnbycustom";
                        selector.DisplayField = "sfullnamecustom";
                        this.AddCustomSelectorColumn(isGridIn, selector);
                        break;

                }
            }
        }

        /// <summary>
        /// Places a selector column by the same rules as the other detail columns: in the single
        /// grid, in both grids with a clone for the outbound one, or in gridIn or gridOut by
        /// isGridIn. It does not check for an existing column.
        /// </summary>
        private void AddCustomSelectorColumn(bool isGridIn,XWSelectorColumn selector) 
        {
            if (!hasTwoGrid)
            {
                if (!hasTwoGridAsOne)
                    grid.Columns.Insert(grid.Columns.Count - 1, selector as Column);
                else
                {
                    gridIn.Columns.Insert(gridIn.Columns.Count - 1, selector as Column);
                    gridOut.Columns.Insert(gridOut.Columns.Count - 1, ((XWSelectorColumn)selector.Clone())as Column);
                }
            }
            else
            {
                if (isGridIn)
                    gridIn.Columns.Insert(gridIn.Columns.Count - 1, selector as Column);
                else
                    gridOut.Columns.Insert(gridOut.Columns.Count - 1, selector as Column);
            }
        }

        /// <summary>
        /// Builds a read-only TextEdit for each display definition, four per row, and records its
        /// baseinfo in displayList. The part of datafield before the first underscore is the prefix
        /// that decides its base type; for example ddb_name gives ddb, which marks DEALBTYPE.
        /// Skipped te fields are still recorded, but they get no control and do not advance index.
        /// </summary>
        private void AddDisplayControls(Carpa.Collections.IHashObjectList list)
        {
            if (this.container == null)
                return;

            if (this.displayList.Count > 0)
                return;

            // displayType is rebuilt from the prefixes seen in this list.
            this.displayType = new Dictionary<BaseType, bool>();

            int index = 0;
            HPanel panel = new HPanel();
            foreach (IHashObject item in list)
            {
                if (index % ColumnCount == 0)
                {
                    panel = new HPanel();
                    container.Items.Add(panel);
                }

                string dataField = item.GetValue<string>("datafield");
                string label = item.GetValue<string>("label");
                string baseInfo = item.GetValue<string>("baseinfo");

                // A duplicate datafield makes Add throw, and there is no catch in this method.
                this.displayList.Add(dataField, baseInfo);

                string prfix = dataField.Split('_')[0];

                // te fields are left out when SysData.IfSType is false, the same setting that
                // drops subsite header fields.
                if (!SysData.IfSType && prfix == "te") continue;

                this.CheckDisplayType(prfix);

                this.AttachFormat(ref label);

                TextEdit txt = new TextEdit();
                txt.Label = label;
                txt.Name = dataField;
                txt.DataField = dataField;
                txt.Width = 148;
                txt.IsReadOnly = true;
                panel.Items.Add(txt);

                index++;
            }
        }

        /// <summary>
        /// Marks the base type for a prefix: de EMPOLYEE, dd DEPARTMENT, ddb DEALBTYPE, db BTYPE,
        /// dst STOCK, ds SUBSITE; any other prefix marks nothing. Only true is ever stored, and a
        /// repeated prefix is ignored.
        /// </summary>
        private void CheckDisplayType(string type)
        {
            if (type == "de")
            {
                if (!displayType.ContainsKey(BaseType.EMPOLYEE))
                    displayType.Add(BaseType.EMPOLYEE, true);
            }
            else if (type == "dd")
            {
                if (!displayType.ContainsKey(BaseType.DEPARTMENT))
                    displayType.Add(BaseType.DEPARTMENT, true);
            }
            else if (type == "ddb")
            {
                if (!displayType.ContainsKey(BaseType.DEALBTYPE))
                    displayType.Add(BaseType.DEALBTYPE, true);
            }
            else if (type == "db")
            {
                if (!displayType.ContainsKey(BaseType.BTYPE))
                    displayType.Add(BaseType.BTYPE, true);
            }
            else if (type == "dst")
            {
                if (!displayType.ContainsKey(BaseType.STOCK))
                    displayType.Add(BaseType.STOCK, true);
            }
            else if (type == "ds")
            {
                if (!displayType.ContainsKey(BaseType.SUBSITE))
                    displayType.Add(BaseType.SUBSITE, true);
            }
            
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Asks the service for a saved bill's custom values, passing the ids of its base records;
        /// the callback fills both the header controls and the display boxes through LoadBindData.
        /// </summary>
        public void LoadCustomData(BillType billType, int billNubmerId,string stypeid="",string dbtypeid="",string btypeid="",string etypeid="",string dtypeid="",string stockid="")
        {
            this.Service.LoadCustomData(billType, billNubmerId, stypeid, dbtypeid, btypeid, etypeid, dtypeid, stockid, (result) =>
            {
                this.LoadBindData(result);
            });
        }

        /// <summary>
        /// Fills only the display boxes from the form's current base ids. It calls the same service
        /// method with BillType.基础数据 and bill id -1, and reads absent ids as empty strings. The
        /// stock id comes from ktypeid when the form has that key and from ktypeidout otherwise.
        /// </summary>
        public void LoadDisplayFields(Carpa.Collections.IHashObject formData)
        { 
            this.Service.LoadCustomData(BillType.基础数据,-1,formData.GetValue<string>("stypeid",string.Empty), formData.GetValue<string>("dealbtypeid", string.Empty), formData.GetValue<string>("btypeid", string.Empty), formData.GetValue<string>("etypeid", string.Empty), formData.GetValue<string>("dtypeid", string.Empty), formData.ContainsKey("ktypeid") ? formData.GetValue<string>("ktypeid", string.Empty) : formData.GetValue<string>("ktypeidout", string.Empty),(result) => 
            {
                Carpa.Collections.IHashObject display = result.GetValue<Carpa.Collections.HashObject>("display");
                this.LoadDisplayData(display);
            });
        }

        /// <summary>
        /// 导入自定义数据
        /// </summary>
        public void ImportCustomData(BillType sourceBillType,int billnumberId,string stypeid="",string dbtypeid="",string btypeid="",string etypeid="",string dtypeid="",string stockid="")
        {
            // Only the custom part of the result is applied, to the header controls; the display
            // boxes are left as they are.
            this.Service.LoadCustomData(sourceBillType, billnumberId, stypeid, dbtypeid, btypeid, etypeid, dtypeid, stockid, (result) =>
            {
                Carpa.Collections.IHashObject custom = result.GetValue<Carpa.Collections.HashObject>("custom");
                this.LoadCustomControlData(custom);
            });
        }

        /// <summary>
        /// 头部自定义项目导入事件
        /// </summary>
        public Carpa.Collections.IHashObject ImportCustomHeadData(BillType sourceBillType, int billnumberId, string stypeid = "", string dbtypeid = "", string btypeid = "", string etypeid = "", string dtypeid = "", string stockid = "")
        {
            // Blocking variant: applies the source bill's custom header values. It returns them
            // only when the source is 采购订货 or 采购入库 and this page has no header controls. Otherwise
            // it returns null, and it also returns null when the result is null or empty.
            IHashObject cusHead=null;
            IHashObject result = this.Service.LoadCustomData(sourceBillType, billnumberId, stypeid, dbtypeid, btypeid, etypeid, dtypeid, stockid);
            if (result != null&&result.Count>0)
            {
                Carpa.Collections.IHashObject custom = result.GetValue<Carpa.Collections.HashObject>("custom");
                // With no header controls this writes nothing, which is exactly the case where the
                // raw values are handed back to the caller.
                LoadCustomControlData(custom);
                if((sourceBillType==BillType.采购订货|| sourceBillType == BillType.采购入库) && this.headControlList.Count == 0)
                {
                    cusHead=custom;
                }
            }
            return cusHead;

        }

        /// <summary>
        /// Applies the custom part to the header controls and the display part to the display
        /// boxes.
        /// </summary>
        private void LoadBindData(Carpa.Collections.IHashObject data)
        {
            Carpa.Collections.IHashObject custom = data.GetValue<Carpa.Collections.HashObject>("custom");
            Carpa.Collections.IHashObject display = data.GetValue<Carpa.Collections.HashObject>("display");
            this.LoadCustomControlData(custom);
            this.LoadDisplayData(display);
        }

        /// <summary>
        /// Writes each header control from data keyed by its lower-cased DataField; NUMBER and Date
        /// controls receive the string through Text. Selectors take the id from that key and their
        /// shown name from the key plus _fullname, for example sysdiy3 and sysdiy3_fullname.
        /// </summary>
        private void LoadCustomControlData(Carpa.Collections.IHashObject data)
        {
            foreach (KeyValuePair<string, CustomType> kv in headControlList)
            {
                switch (kv.Value)
                {
                    case CustomType.TEXT:
                        TextEdit txt = this.page.FindControl<TextEdit>(kv.Key);
                        txt.Text = data.GetValue<string>(txt.DataField.ToLower());
                        break;
                    case CustomType.NUMBER:
                        NumberEdit num = this.page.FindControl<NumberEdit>(kv.Key);
                        num.Text = data.GetValue<string>(num.DataField.ToLower());
                        break;
                        case CustomType.Date:
                        DateEdit dat = this.page.FindControl<DateEdit>(kv.Key);
                        dat.Text = data.GetValue<string>(dat.DataField.ToLower());
                        break;
                    case CustomType.EMPLOYEE:
                    case CustomType.GOODS:
                    case CustomType.CURRENT:
                    case CustomType.DEPARTMENT:
                    case CustomType.STOCK:
                    case CustomType.SUBSITE:
                        XWSelectorEdit selector = this.page.FindControl<XWSelectorEdit>(kv.Key);
                        selector.Value = data.GetValue<string>(selector.DataField.ToLower());
                        selector.Text = data.GetValue<string>(selector.DataField.ToLower() + "_fullname");
                        break;
                }
            }
        }

        /// <summary>
        /// Sets each display box's text from data keyed by its lower-cased DataField, the same keys
        /// BindDisplayData reads.
        /// </summary>
        private void LoadDisplayData(Carpa.Collections.IHashObject data)
        {
            TextEdit txt;
            foreach (KeyValuePair<string, string> kv in displayList)
            {
                txt = this.page.FindControl<TextEdit>(kv.Key);
                txt.Text = data.GetValue<string>(txt.DataField.ToLower());
            }
        }
        #endregion
    }
}
