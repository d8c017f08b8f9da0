/*
 * Provides the shared setup for report pages that show their rows in a grid named "grid".
 * Initialize first finds the grid, then hides columns for features turned off in user and system
 * settings, and then applies print and export limits. After that it wires up saved-scheme controls
 * and filter controls, but only when the form contains them. Subclasses adjust this through
 * virtual hooks for limits, extra visibility rules, scheme binding and the cross-year scheme. A
 * separate unit-conversion path rescales the configured quantity and price columns of each row,
 * keeping the unconverted values under extra row keys. Helpers also build hidden custom "cs"
 * columns and turn sort-setting rows into a comma-separated ordering string.
 */
using System;
using System.Windows;
using System.Collections;
using Galbenia.Windows.Controls;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Proxy;
using CarpaServer;
using CarpaClient.SelectScheme;
using CarpaClient.Utils;
using SelneFen.Utils;
namespace CarpaClient
{
  public abstract class ReportBasePager<TForm, TService> : PageAction<TForm, TService>
    where TForm : Form
    where TService : PageServiceProxy, new()
  {

    #region 监听事件
    /// <summary>
    /// Stays null unless SchemeAppRegister finds a "SchemeGrid" on the form.
    /// </summary>
    public SchemeApp schemeEvent;
    private XWGrid xwGrid;
    /// <summary>
    /// Rows that ConvertUnit last read from the grid; UnitsEdit_Change hands the same list back to
    /// the grid.
    /// </summary>
    private IList xwGridData;
    /// <summary>
    /// FilterRegister always creates this, even when the form has no filter button.
    /// </summary>
    internal CarpaClient.Controls.Filter FilterEvent;
    #endregion

    #region 成员变量
    /// <summary>
    /// Passed into SchemeApp, and also decides whether doLoadSchemeAfterEvent loads a cross-year
    /// scheme, so subclasses must set it before Initialize runs.
    /// </summary>
    protected bool IsBeyondYear = false;

    public string inputtype = "";

    /// <summary>
    /// While true, ConvertUnit copies each configured column into a backup key before converting
    /// it. While false, it converts from the backups already stored.
    /// </summary>
    private bool isOneLoad = true;
    /// <summary>
    /// Key count of the first row at the last first-time load. A later load whose first row has the
    /// same count switches isOneLoad back on.
    /// </summary>
    private int ColumnCount = 0;

    #region 非配置方案访问属性
    /// <summary>
    /// These settings are read once, when the page object is constructed; SetControlbySystemBase
    /// uses them to hide columns.
    /// </summary>
    protected bool isShowMulUnit = UserConfig.DoubleUnit;
    protected bool isFreeItem = SysData.IsFreeItem;
    protected bool isForeignCurrency = SysData.IsForeignCurrency;
    protected bool IfUseGoodsNumber = UserConfig.IfUseGoodsNumber;
    protected bool mngCargoSpace = UserConfig.mngcargospace;

    /// <summary>
    /// doAfterDataBind does nothing unless at least one of these flags is true.
    /// </summary>
    protected bool CsShowIndex = false;
    protected bool CsShowDetail = false;
    #endregion

    private UnitsType czx;
    private string czy;
    private string czz;
    private string daa;
    private string dab;
    private string dac;

    private ReportCustomUtilsClient Utils = new ReportCustomUtilsClient();
    #endregion

    #region 构造
    public ReportBasePager() { }
    public ReportBasePager(TForm form) : base(form) { }
    /// <summary>
    /// Each access creates a fresh proxy, so no state carries over between calls.
    /// </summary>
    protected ReportBasePagerServiceProxy serviceProxy
    {
      get { return new ReportBasePagerServiceProxy(); }
    }
    #endregion
    #region 属性

    public UnitsType defaultUnits
    {
      get { return czx; }
      set { czx = value; }
    }

    public string xwGridName
    {
      get { return czy; }
      set { czy = value; }
    }

    public string DropDownEditName
    {
      get { return czz; }
      set { czz = value; }
    }

    public string StrChengColumsNames
    {
      get { return daa; }
      set { daa = value; }
    }

    public string StrChuColumsNames
    {
      get { return dab; }
      set { dab = value; }
    }

    public string StrTypeName
    {
      get { return dac; }
      set { dac = value; }
    }
    #endregion

    #region 初始化
    public override void Initialize()
    {
      // GetGrid must run before SetControlVisble, because the visibility steps read xwGrid.
      base.Initialize();
      GetGrid();
      SetControlVisble();
      // 打印、导出权限
      ReportPrintLimit();
      // 方案
      SchemeAppRegister();
      // 公用方法
      FilterRegister();
    }

    /// <summary>
    /// 明细账打印导出权限需要判断
    /// </summary>
    protected void ReportPrintLimit()
    {
      // When both export and print are allowed, nothing is restricted and no PrintAndExportLimit
      // is created.
      if (this.ExportLimit() && this.PrintLimit())
        return;

      PrintAndExportLimit printlimit = new PrintAndExportLimit(this.Form);
      printlimit.IsExport = this.ExportLimit();
      printlimit.IsPrint = this.PrintLimit();

      printlimit.XWPrintAllow();
      printlimit.GridAllowExport();
      printlimit.VisiblePannel();
    }

    public virtual bool ExportLimit()
    {
      return true;
    }

    public virtual bool PrintLimit()
    {
      return true;
    }

    //配置方案--------------------------------开始
    protected virtual void SchemeAppRegister()
    {
      TForm form = Form;

      // 如果不包含选方案的Grid则不再往下执行
      if (form.FindControl<DataGrid>("SchemeGrid") == null)
        return;

      // IsBeyondYear and inputtype must already hold their final values here, because both are
      // handed to SchemeApp.
      schemeEvent = new SchemeApp(Form, IsBeyondYear);
      // 保存这个地方是为了判断是否是供应商 客户
      schemeEvent.inputtype = this.inputtype;
      schemeEvent.DefaultScheme = form.FindControl<Button>("defaultScheme");
      schemeEvent.SaveAsScheme = form.FindControl<Button>("saveAsScheme");
      schemeEvent.DelectScheme = form.FindControl<Button>("delectScheme");
      schemeEvent.SchemeGrid = form.FindControl<DataGrid>("SchemeGrid");
      schemeEvent.SchemePanel = form.FindControl<VPanel>("schemePanel");
      schemeEvent.ShowScheme = form.FindControl<SpeedButton>("showScheme");

      // Button and grid handlers are registered first. doBeforeSchemeDataBind is attached before
      // LoadDatasource, so it also sees the first load of schemes.
      schemeEvent.SchemeGridClick();
      schemeEvent.ShowSchemeClick();
      schemeEvent.DefaultSchemeRegClick(false);
      schemeEvent.SaveAsSchemeRegClick();
      schemeEvent.DelectSchemeClick();

      schemeEvent.DatasourceEvent += new SchemeAppEventHandler(doBeforeSchemeDataBind);

      schemeEvent.LoadDatasource();
      schemeEvent.LoadSchemeAfterEvent += new LoadSchemeAfterHandler(doLoadSchemeAfterEvent);
    }

    protected virtual void doLoadSchemeAfterEvent()
    {
      if (IsBeyondYear)
      {
        XWSelectorEdit BeyondYearScheme = Form.FindControl<XWSelectorEdit>("BeyondYearScheme");
        // Falls back to the cross-year scheme only when the form has that selector and no schemes
        // were loaded.
        if (BeyondYearScheme != null && (schemeEvent.SchemeGrid.DataSource == null || schemeEvent.SchemeGrid.DataSource.Count == 0))
        {
          IHashObject defaultScheme = new HashObject();
          defaultScheme["key"] = BeyondYearScheme.DataField;
          defaultScheme["fullname"] = BeyondYearScheme.DisplayField;

          // The result arrives in a callback. An empty or null result leaves the selector
          // untouched, and doLoadBeyondYearAfter is not called.
          serviceProxy.GetBeyondYearScheme((yearScheme) =>
          {
            if (yearScheme != null && yearScheme.Keys.Count > 0)
            {
              BeyondYearScheme.Value = yearScheme["id"];
              BeyondYearScheme.Form.DataController.SetValue(BeyondYearScheme.DataField, yearScheme["id"]);
              // The scheme name is written to the data controller only when the selector has a
              // display field configured.
              if (!string.IsNullOrEmpty(BeyondYearScheme.DisplayField))
                BeyondYearScheme.Form.DataController.SetValue(BeyondYearScheme.DisplayField, yearScheme["schemename"]);
              BeyondYearScheme.Text = yearScheme.GetValue<string>("schemename");
              doLoadBeyondYearAfter();
            }
          });
        }
      }
    }

    protected virtual void doLoadBeyondYearAfter()
    {

    }


    protected virtual void doBeforeSchemeDataBind(SchemeAppEventArgs e)
    { }

    //配置方案--------------------------------结束
    #endregion

    #region 公共方法
    public void GetGrid()
    {
      // Always sets the grid name to "grid", replacing any value set earlier.
      this.xwGridName = "grid";
      this.xwGrid = Form.FindControl<XWGrid>(this.xwGridName);
    }

    /// <summary>The page's grid (the form's control "grid", as GetGrid finds it), as the pages name it.</summary>
    protected XWGrid Grid
    {
      // Looks the control up again on every access instead of using the cached xwGrid.
      get { return Form.FindControl<XWGrid>("grid"); }
    }

    public virtual void setUnitsProperty()
    {
    }
    /// <summary>
    /// Needs DropDownEditName to name an existing drop-down and xwGrid to be found. It hooks
    /// conversion onto the grid's BeforeDataBind event, and the control is renamed "UnitsEdit".
    /// </summary>
    private void LoadUnitsEdit()
    {
      this.xwGrid.BeforeDataBind += new EventHandler(xwGrid_BeforeDataBind);
      DropDownEdit control = Form.FindControl<DropDownEdit>(DropDownEditName);
      control.DropDownStyle = DropDownStyle.DropDownList;
      control.Name = "UnitsEdit";
      // Item positions must line up with the UnitsType values, because UnitsEdit_Change casts
      // SelectedIndex straight to UnitsType.
      addListItem(control, "销售单位,采购单位,存货单位,默认单位", "0,1,2,3");
      control.SelectedIndex = (int)this.defaultUnits;
      control.Change += new EventHandler(UnitsEdit_Change);
    }


    void xwGrid_BeforeDataBind(object sender, EventArgs e)
    {
      ConvertUnit(this.defaultUnits);
    }

    private void ConvertUnit(UnitsType unitsType)
    {
      // StrTypeName names the row key that holds the goods code used to look up the unit rate;
      // without it, rows are left unconverted.
      if (string.IsNullOrEmpty(StrTypeName)) return;

      string[] chengstrs = string.IsNullOrEmpty(StrChengColumsNames) ? new string[0] : StrChengColumsNames.Split(',');
      string[] chustrs = string.IsNullOrEmpty(StrChuColumsNames) ? new string[0] : StrChuColumsNames.Split(',');
      if (chengstrs.Length == 0 && chustrs.Length == 0) return;

      xwGridData = (IList)this.xwGrid.SaveData();
      if (xwGridData.Count == 0) return;
      // A reload with the same column count as the first load counts as fresh data, so its values
      // are backed up again.
      if (xwGridData.Count > 0 && (int)((IDictionary<string, object>)xwGridData[0]).Count == ColumnCount)
        isOneLoad = true;

      if (isOneLoad)
        ColumnCount = (int)((IDictionary<string, object>)xwGridData[0]).Count;

      foreach (IHashObject rowdata in xwGridData)
      {
        string gooscode = ((IDictionary<string, object>)rowdata)[StrTypeName].ToString();
        // Looks up the rate for the chosen unit type in the cached "ptype" records, keyed by the
        // row's goods code.
        IHashObject Gunit = XWClientBaseInfoCache.GetRecord("ptype", unitsType.ToString(), gooscode);
        int index = 0;

        // Rows with no rate for their goods code keep their values unchanged.
        if (((IDictionary<string, object>)Gunit)[gooscode] == null) continue;

        // The backup key is the column name plus a counter that keeps running from the multiply
        // list into the divide list. Example: multiply "price" and divide "qty" use "price0" and
        // "qty1". With a rate of 12, a price of 5 becomes 60 and a qty of 24 becomes 2.
        // UnitsType.baseunitrate restores the backed-up values.
        foreach (string colname in chengstrs)
        {
          string val = colname;

          if (isOneLoad)
          {
            //保存起来未换算时的值

            ((IDictionary<string, object>)rowdata)[val + index] = ((IDictionary<string, object>)rowdata)[val];
          }

          // When no backup exists, the column is left as it is and the counter does not advance.
          if (!((IDictionary<string, object>)rowdata).ContainsKey(val + index)) continue;

          ((IDictionary<string, object>)rowdata)[val] = unitsType == UnitsType.baseunitrate ? Convert.ToDecimal(((IDictionary<string, object>)rowdata)[val + index]) : Convert.ToDecimal(((IDictionary<string, object>)Gunit)[gooscode]) * Convert.ToDecimal(((IDictionary<string, object>)rowdata)[val + index]);
          index++;
        }

        // Columns in this list are divided by the rate rather than multiplied.
        foreach (string colname in chustrs)
        {
          string val = colname;

          if (isOneLoad)
          {
            //保存起来未换算时的值
            ((IDictionary<string, object>)rowdata)[val + index] = ((IDictionary<string, object>)rowdata)[val];
          }

          if (!((IDictionary<string, object>)rowdata).ContainsKey(val + index)) continue;

          ((IDictionary<string, object>)rowdata)[val] = unitsType == UnitsType.baseunitrate ? Convert.ToDecimal(((IDictionary<string, object>)rowdata)[val + index]) : Convert.ToDecimal(((IDictionary<string, object>)rowdata)[val + index]) / Convert.ToDecimal(((IDictionary<string, object>)Gunit)[gooscode]);

          index++;
        }
      }
    }

    private void UnitsEdit_Change(object sender, EventArgs e)
    {
      DropDownEdit ddeUnits = sender as DropDownEdit;
      this.defaultUnits = (UnitsType)ddeUnits.SelectedIndex;
      // Clearing isOneLoad stops the next conversion from overwriting the backups with values that
      // are already converted.
      isOneLoad = false;
      this.xwGrid.Refresh(xwGridData);
    }

    private void addListItem(DropDownEdit edit, string ListItemTexts, string ListItemValues)
    {
      string[] lis = ListItemTexts.Split(',');
      string[] lisVals = ListItemValues.Split(',');
      // Texts and values are paired by position, so their counts must match.
      if (lis.Length != lisVals.Length)
        throw new Exception("显示值和实际值个数不同");
      for (int i = 0; i < lis.Length; i++)
      {
        ListItem li = new ListItem();
        li.Text = lis[i];
        li.Value = lisVals[i];
        edit.Items.Add(li);
      }
    }

    protected virtual void FilterRegister()
    {
      this.FilterEvent = new CarpaClient.Controls.Filter(Form);
      TForm fm = this.Form;
      // 如果不含筛选方案按钮不再往下执行
      if (fm.FindControl<Button>("buttonfilter") == null)
        return;

      this.FilterEvent.ButtonClick = fm.FindControl<Button>("buttonfilter");
      this.FilterEvent.ButtonClickfilter();
    }

    private void SetControlVisble()
    {
      if (xwGrid == null)
        return;
      // The page-size setting is looked up by the concrete page class name, so each subclass gets
      // its own setting.
      string formname = GetType().Name;
      xwGrid.SaveGridPagerPageSizeConfig = this.Utils.IsSavePageConfig(formname);
      SetControlbySystemBase();
      SetContrlVisbileBySystem();
    }

    private void SetControlbySystemBase()
    {
      // With multi-unit display off, the "unit" drop-down is hidden. If the form has none, a
      // detached control is created in its place, so nothing on the form changes.
      if (!isShowMulUnit)
      {
        DropDownEdit unit = this.Form.FindControl<DropDownEdit>("unit");

        if (unit == null)
          unit = new DropDownEdit();

        unit.IsVisible = false;
      }

      // 基本信息
      SetVisible("Nqty", isShowMulUnit);
      // Multi-unit quantity and unit columns show only when double-unit display is on.
      SetVisible("cgNqty", isShowMulUnit);
      SetVisible("xsNqty", isShowMulUnit);
      SetVisible("ONqty", isShowMulUnit);
      SetVisible("InNqty", isShowMulUnit);
      SetVisible("inMQty", isShowMulUnit);
      SetVisible("IMQty", isShowMulUnit);
      SetVisible("MQty", isShowMulUnit);
      SetVisible("OMQty", isShowMulUnit);
      SetVisible("MUnit", isShowMulUnit);
      SetVisible("BaseUnit", isShowMulUnit);
      SetVisible("Assistantunit", isShowMulUnit);
      SetVisible("MRalation", isShowMulUnit);
      SetVisible("AssistantunitQty", isShowMulUnit);

      // Free-item, goods-number and foreign-currency columns follow their own settings in the same
      // way.
      SetVisible("ItemName", isFreeItem);

      SetVisible("GoodsNumber", IfUseGoodsNumber);

      SetVisible("CName", isForeignCurrency);
      SetVisible("Rate", isForeignCurrency);
      SetVisible("Bprice", isForeignCurrency);
      SetVisible("Btotal", isForeignCurrency);
      SetVisible("Bsaletotal", isForeignCurrency);
      SetVisible("Bsaleprice", isForeignCurrency);
      SetVisible("BtaxPrice", isForeignCurrency);
      SetVisible("BtaxTotal", isForeignCurrency);
      SetVisible("BtaxMoney", isForeignCurrency);
      SetVisible("BsaleDiscountge", isForeignCurrency);

      // Cargo columns are hidden both by name here and by base-info type in SetVisibleCargo.
      SetVisible("CargoType", mngCargoSpace);
      SetVisibleCargo();
    }

    protected virtual void SetContrlVisbileBySystem()
    { }

    /// <summary>
    /// Hides every base-info column whose type is "cargotype", whatever its name, when cargo space
    /// is not managed.
    /// </summary>
    private void SetVisibleCargo()
    {
      if (mngCargoSpace) return;
      foreach (Column column in this.xwGrid.Columns)
      {
        if (column is XWBaseInfoColumn)
        {
          if ((column as XWBaseInfoColumn).TypeName == "cargotype") column.IsVisible = mngCargoSpace;
        }
      }
    }

    /// <summary>
    /// Only ever hides columns: a true value, or a name with no matching column, changes nothing.
    /// The name comparison ignores case.
    /// </summary>
    protected void SetVisible(string columName, bool isVisible)
    {
      if (isVisible) return;
      Column column = this.xwGrid.FindColumn(columName);
      if (column == null) return;
      if (column.ColumnName.ToLower() == columName.ToLower()) column.IsVisible = isVisible;
    }

    /// <summary>
    /// 绑定自定义的列
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void doAfterDataBind(object sender, EventArgs e)
    {
      if (!CsShowDetail && !CsShowIndex) return;

      // Marks every column tagged "cs" (the custom columns built below) as design-visible.
      foreach (Column csColum in xwGrid.Columns)
      {
        if (csColum.ModuleTag == "cs")
        {
          csColum.DesignVisible = true;
        }
      }
    }

    /// <summary>
    /// Adds 16 hidden, read-only "cs" columns. Five are text columns "sysdiy1" to "sysdiy5", and
    /// five are number columns "sysdiy6" to "sysdiy10" with 10 decimal places. The last six are
    /// base-info columns 11 to 16, whose fields carry the "_head" suffix.
    /// </summary>
    private void AddIndexCoustom()
    {
      for (int i = 1; i <= 5; i++)
      {
        TextColumn tc = new TextColumn();
        tc.DataField = "sysdiy" + i;
        tc.Caption = "表头自定义" + i;
        tc.ModuleTag = "cs";
        tc.AllowSort = true;
        tc.AllowFilter = true;
        tc.SaveInitVisible = true;
        tc.SaveInitConfig = true;
        tc.IsVisible = false;
        tc.IsReadOnly = true;
        this.xwGrid.Columns.Add(tc);
      }
      for (int i = 6; i <= 10; i++)
      {
        XWNumberColumn xwnc = new XWNumberColumn();
        xwnc.DataField = "sysdiy" + i;
        xwnc.Caption = "表头自定义" + i;
        xwnc.ModuleTag = "cs";
        xwnc.AllowSort = true;
        xwnc.AllowFilter = true;
        xwnc.SaveInitVisible = true;
        xwnc.SaveInitConfig = true;
        xwnc.IsVisible = false;
        xwnc.IsReadOnly = true;
        xwnc.DecimalScale = 10;
        this.xwGrid.Columns.Add(xwnc);
      }

      GetNewBaseColumn(11, "etype", true);
      GetNewBaseColumn(12, "ptype", true);
      GetNewBaseColumn(13, "btype", true);
      GetNewBaseColumn(14, "dtype", true);
      GetNewBaseColumn(15, "ktype", true);
      GetNewBaseColumn(16, "stype", true);
    }

    private void GetNewBaseColumn(int csindex, string typeName, bool ifIndex)
    {
      // Example: index 11 with ifIndex true gives the caption "表头自定义11" and the field
      // "SysDiy11_head". With ifIndex false it gives "表体自定义11" and "SysDiy11".
      string caption = ifIndex ? "表头自定义" + csindex.ToString() : "表体自定义" + csindex.ToString();
      string fields_caption = ifIndex ? "SysDiy" + csindex.ToString() + "_head" : "SysDiy" + csindex.ToString();
      XWBaseInfoColumn bmtycol = new XWBaseInfoColumn();
      bmtycol.TypeName = typeName;
      bmtycol.DataField = fields_caption;
      bmtycol.DisplayFields = "fullname";
      bmtycol.DisplayCaptions = caption;
      bmtycol.ModuleTag = "cs";
      bmtycol.AllowSort = true;
      bmtycol.AllowFilter = true;
      bmtycol.SaveInitVisible = true;
      bmtycol.SaveInitConfig = true;
      bmtycol.IsVisible = false;
      bmtycol.IsReadOnly = true;
      this.xwGrid.Columns.Add(bmtycol);
    }

    /// <summary>
    /// Same 16-column layout as AddIndexCoustom, but here the text and number fields carry "_head",
    /// while the base-info columns 11 to 16 do not.
    /// </summary>
    private void AddDetialCoustom()
    {
      for (int i = 1; i <= 5; i++)
      {
        TextColumn tc = new TextColumn();
        tc.DataField = "sysdiy" + i + "_head";
        tc.Caption = "表体自定义" + i;
        tc.ModuleTag = "cs";
        tc.AllowSort = true;
        tc.AllowFilter = true;
        tc.SaveInitVisible = true;
        tc.SaveInitConfig = true;
        tc.IsVisible = false;
        tc.IsReadOnly = true;
        this.xwGrid.Columns.Add(tc);
      }
      for (int i = 6; i <= 10; i++)
      {
        XWNumberColumn xwnc = new XWNumberColumn();
        xwnc.DataField = "sysdiy" + i + "_head"; ;
        xwnc.Caption = "表体自定义" + i;

        xwnc.ModuleTag = "cs";
        xwnc.AllowSort = true;
        xwnc.AllowFilter = true;
        xwnc.SaveInitVisible = true;
        xwnc.SaveInitConfig = true;
        xwnc.IsVisible = false;
        xwnc.IsReadOnly = true;
        xwnc.DecimalScale = 10;
        this.xwGrid.Columns.Add(xwnc);
      }

      GetNewBaseColumn(11, "etype", false);
      GetNewBaseColumn(12, "ptype", false);
      GetNewBaseColumn(13, "btype", false);
      GetNewBaseColumn(14, "dtype", false);
      GetNewBaseColumn(15, "ktype", false);
      GetNewBaseColumn(16, "stype", false);
    }

    /// <summary>
    /// First checks that no non-empty "orderfiled" value appears twice, then joins each filled row
    /// as "field direction", separated by commas.
    /// </summary>
    public string judgeRepeat(System.Collections.ArrayList alist)
    {
      bool hasRepeat = false;
      System.Collections.ArrayList tempAlist = new System.Collections.ArrayList();
      IHashObject data = null;

      for (int i = 0; i < alist.Count; i++)
      {
        data = (IHashObject)alist[i];
        // Rows with an empty sort field are skipped in the duplicate check.
        if (string.IsNullOrEmpty(data.GetValue<string>("orderfiled")))
        {
          hasRepeat = false;
        }
        else if (!tempAlist.Contains(data.GetValue<string>("orderfiled")))
        {
          tempAlist.Add(data.GetValue<string>("orderfiled"));
        }
        else
        {
          hasRepeat = true;
          break;
        }
      }
      // The duplicate flag and its message are handed to UIUtils.CheckError before any string is
      // built.
      UIUtils.CheckError(hasRepeat, "排序字段有重复，请确认!");

      string orderby = string.Empty;
      // Each entry must be a HashObject, or this cast fails.
      foreach (HashObject hash in alist)
      {
        if (!hash.ContainsKey("orderfiled") || string.IsNullOrEmpty(hash.GetValue<string>("orderfiled")))
        {
          continue;
        }
        orderby += hash["orderfiled"] + " " + hash["orderby"] + ",";
      }
      // Drops the trailing comma. Example: rows (qty, desc), (empty, asc) and (date, asc) give
      // "qty desc,date asc". No filled rows give an empty string.
      if (orderby != "")
        orderby = orderby.Substring(0, orderby.Length - 1);
      return orderby;
    }
    #endregion
  }
}
