/*
 * Drives a voucher query condition form. On initialization and whenever the branch changes, it
 * asks the service for the allowed fiscal year range and then for the period range of the chosen
 * year, and fills the year list and two period drop-downs. A radio pair switches between
 * period-based and date-based filtering by enabling one set of controls and disabling the other.
 * Confirming validates the inputs and gathers the form data plus derived fields (formatted dates,
 * status flags, custom assist ids, a sort string). It then either closes the form or opens the
 * voucher query page with that data. FyearChange must run before FperiodChange, because the period
 * lookup reads the selected year.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections;

using CarpaClient.SelectScheme;

using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.AC.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using ListItem = Galbenia.Windows.Controls.ListItem;

namespace CarpaClient.AC
{
    public class VoucherQueryConditionAction : ReportBasePager<VoucherQueryConditionForm,VoucherQueryConditionServiceProxy>
{
    public string[] EditData;
    /// <summary>
    /// 窗体初始化事件回调函数.
    /// 在执行完默认的初始化后被调用.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();
       
        ((TextEditBase)Form.txtsummary).FilterChars = @"'";
        // Sets both dates to the current system date, fills years and periods, and applies
        // whichever filter mode is already checked.
        InitialData();
        Form.stype1.Value = "";
        Form.stype1.Text = "";
        // Clears the secondary selector and passes it the current branch value as its verifyid
        // page parameter, so its choices follow the selected branch.
        Form.stype1.SelectorPageParams["verifyid"] = ((EditControl)Form.stypeid).Value;

    }

    /// <summary>
    /// Runs before saved scheme data is bound to the form. It restores the period/date mode and
    /// makes sure the six range keys are present, defaulting each to an empty string.
    /// </summary>
    protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
    {
        base.doBeforeSchemeDataBind(e);
        IHashObject _data =e.DataSource ;
            //ColumnEnabled
            if (_data.ContainsKey("rdotime") && Convert.ToBoolean(_data["rdotime"]))
                ColumnEnabled(true);
            else if (_data.ContainsKey("rdodate") && Convert.ToBoolean(_data["rdodate"]))
                    ColumnEnabled(false);
            if (!_data.ContainsKey("startfserialnum"))
                _data.Add("startfserialnum", "");
            if (!_data.ContainsKey("endfserialnum"))
                _data.Add("endfserialnum", "");
            if (!_data.ContainsKey("ystarttotal"))
                _data.Add("ystarttotal", "");
            if (!_data.ContainsKey("yendtotal"))
                _data.Add("yendtotal", "");
            if (!_data.ContainsKey("bstarttotal"))
                _data.Add("bstarttotal", "");
            if (!_data.ContainsKey("bendtotal"))
                _data.Add("bendtotal", "");

        // A stored branch changes which years and periods exist, so both lists are rebuilt before
        // any stored year is applied.
        if (_data.ContainsKey("stypeid") && _data.GetValue<string>("stypeid") != "")
        {
            Form.stypeid.Value = _data["stypeid"];
            FyearChange();
            FperiodChange();
        }
        // FperiodChange may run twice here: once above for the server's default year, and again
        // for the scheme's own year.
        if (_data.ContainsKey("fyear"))
        {
            Form.Fyear.Value = _data["fyear"];
            FperiodChange();
        }
    }


  private void InitialData()
  {
    Form.startDate.Text = SysData.CruDate;
    Form.endDate.Text = SysData.CruDate;
    FyearChange();
    FperiodChange();

    if (Form.rdoTime.IsChecked)
      ColumnEnabled(true);
    else if (Form.rdoDate.IsChecked)
      ColumnEnabled(false);
  }

  /// <summary>
  /// Requests the year range (type 0, no year) for the current user and branch. The response
  /// supplies minfyear, maxfyear and a default fyear. For example, min 2019 and max 2021 add the
  /// items 2019, 2020 and 2021.
  /// </summary>
  private void FyearChange()
  {
    IHashObject postdata = new HashObject();
    postdata["etypeid"] = UserInfo.UserID;
    postdata["stypeid"] = Form.stypeid.Value;
    postdata["type"] = 0;
    postdata["fyear"] = null;

    int minFyear = 0, maxFyear = 0;
    ListItem item;
    IHashObject result;
    result = Service.GetFyearOrFperiod(postdata);
    minFyear = result.GetValue<int>("minfyear");
    maxFyear = result.GetValue<int>("maxfyear");

    Form.Fyear.DataSource = null;
    for (int i = minFyear; i <= maxFyear; i++)
    {
      item = new ListItem();
      item.Value = i;
      item.Text = i.ToString();
      Form.Fyear.Items.Add(item);
    }

    // Selects the default year supplied by the server, not necessarily the last one in the list.
    Form.Fyear.Value = result.GetValue<int>("fyear");
  }

  /// <summary>
  /// Requests the period range (type 1) for the selected year and fills both period drop-downs from
  /// it. It does nothing when no year is selected.
  /// </summary>
  private void FperiodChange()
  { 
    if(Form.Fyear.Value == null)return;

    IHashObject postdata = new HashObject();
    postdata["etypeid"] = UserInfo.UserID;
    postdata["stypeid"] = Form.stypeid.Value;
    postdata["type"] = 1;
    postdata["fyear"] = Form.Fyear.Value;

    int minFperiod = 0, maxFperiod = 0;
    ListItem item;
    IHashObject result = Service.GetFyearOrFperiod(postdata);
    minFperiod = result.GetValue<int>("minfperiod");
    maxFperiod = result.GetValue<int>("maxfperiod");

    Form.dropForm.DataSource = null;
    Form.dropTo.DataSource = null;
    for (int i = minFperiod; i <= maxFperiod; i++)
    {
      item = new ListItem();
      item.Value = i;
      item.Text = i.ToString();
      Form.dropForm.Items.Add(item);
      // The start and end drop-downs receive the same ListItem instances.
      Form.dropTo.Items.Add(item);
    }
    // Converts the default period into a list position by assuming the items run contiguously from
    // minfperiod. For example, with min 1 and fperiod 5, index 4 is selected in both lists.
    int index = (result.GetValue<int>("fperiod") - minFperiod);
    Form.dropForm.SelectedIndex = index;
    Form.dropTo.SelectedIndex = index;
  }

  public void rdoQCheck(Object sender, EventArgs e)
  {
    ColumnEnabled(true);
  }

  public void rdoDCheck(Object sender, EventArgs e)
  {
    ColumnEnabled(false);
  }

  /// <summary>
  /// true means period mode: the period drop-downs are enabled and the date boxes are disabled;
  /// false does the reverse.
  /// </summary>
  private void ColumnEnabled(bool enabled)
  {

    Form.dropForm.IsEnabled = enabled;
    Form.dropTo.IsEnabled = enabled;
    Form.startDate.IsEnabled = !enabled;
    Form.endDate.IsEnabled = !enabled;
  }

  public void doQStarChange(Object sender, EventArgs e)
  {

    // When an end period is chosen and the start now lies after it, the end silently moves up to
    // the start.
    if (Form.dropTo.Value != null && Form.dropTo.Value.ToString() != "")
    {

      if (Form.dropForm.SelectedIndex > Form.dropTo.SelectedIndex)
      {
        Form.dropTo.SelectedIndex = Form.dropForm.SelectedIndex;
      }
    }
  }

  public void doQEndChange(Object sender, EventArgs e)
  {

    if (Form.dropTo.Value != null && Form.dropTo.Value.ToString() != "")
    {

      // Same ordering rule as the start handler, but here the user is warned before the end period
      // is reset to the start.
      if (Form.dropForm.SelectedIndex > Form.dropTo.SelectedIndex)
      {
        MessageBox.Show("结束期间不能小于开始期间");
        Form.dropTo.SelectedIndex = Form.dropForm.SelectedIndex;
      }
    }

  }

  public void doDChange(Object sender, EventArgs e)
  {

    if (Form.endDate.Value != null && Form.endDate.Value.ToString() != "")
    {

      // An end date earlier than the start date is reset to the start date after a warning.
      if (Form.startDate.Text != "" && DateTime.Parse(Form.startDate.Text) > DateTime.Parse(Form.endDate.Text))
      {
        MessageBox.Show("结束时间不能小于开始时间");
        Form.endDate.Text = Form.startDate.Text;
      }
    }
  }



  public void doConfirm(Object sender, EventArgs e)
  {

    // A branch is required only while the branch field is visible.
    UIUtils.CheckError(string.IsNullOrEmpty(Form.stypeid.Text) && Form.stypeisvisible.IsVisible, "请选择分支机构");

    if (Form.endDate.Value != null && Form.endDate.Value.ToString() != "")
    {
        // An invalid date range stops the confirm without querying, after the end date is reset.
        if (Form.startDate.Text != "" && DateTime.Parse(Form.startDate.Text) > DateTime.Parse(Form.endDate.Text))
        {
            MessageBox.Show("凭证结束时间不能小于开始时间");
            Form.endDate.Text = Form.startDate.Text;
            return;
        }
    }

    CheckPageError();
    IHashObject pagepostdata = Form.SaveData(false, true);

    // Dates are normalized to yyyy-MM-dd, and an empty date stays an empty string.
    pagepostdata["startbilldate"] = Form.startDate.Text == "" ? "" : DateTime.Parse(Form.startDate.Text).ToString("yyyy-MM-dd");
    pagepostdata["endbilldate"] = Form.endDate.Text == "" ? "" : DateTime.Parse(Form.endDate.Text).ToString("yyyy-MM-dd");

    SaveData(pagepostdata);

    string _typeid = string.Empty;
    // Joins the non-empty values of typeid05 through typeid09, each followed by a comma. For
    // example, typeid05 = A and typeid07 = C give "A,C,".
    for (int i = 5; i <= 9; i++)
    {
        if (!string.IsNullOrEmpty(pagepostdata.GetValue<string>("typeid0" + i.ToString(), string.Empty)))
        {
            _typeid = _typeid + pagepostdata.GetValue<string>("typeid0" + i.ToString(), string.Empty) + ",";
        }
    }
    pagepostdata["customAssistItem"] = _typeid;
    GetSortOrderStr(pagepostdata);
    // With the save-input setting on, the current conditions are also registered as the default
    // scheme.
    if (UserConfig.saveinput)
        schemeEvent.DefaultSchemeRegClick(true);
    // A notre page parameter of 1 only closes this form with OK. Otherwise the voucher query page
    // is opened with the collected data, together with this form.
    if (PageParams.GetValue<int>("notre") == 1)
    {
        Form.DoOk();
    }
    else
    {
        ActionFormEvent opens = new ActionFormEvent();
        opens.doExecuteMdiClose(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.AC.VoucherQueryAction)), pagepostdata, this.Form);
    }
  }

  /// <summary>
  /// Builds data["orderstr"] from the sort grid as comma-separated "field direction" pairs. Each
  /// row must name a field, and no field may repeat. The field fullname expands to grfullname and
  /// flowno, both with the row's direction. For example, rows (billdate asc) and (fullname desc)
  /// give "billdate asc,grfullname desc,flowno desc".
  /// </summary>
  private void GetSortOrderStr(IHashObject data)
  {

    StringBuilder sortsb = new StringBuilder("");
    IList orderFieldList = (IList)Form.OrderListGrid.DataSource;
    IHashObject _orderByDataTemp = new HashObject();
    string _orderField = "";

    if (orderFieldList != null && orderFieldList.Count > 0)
    {
        IHashObject _orderObj;
        for (int i = 0; i < orderFieldList.Count; i++)
        {
            _orderObj = orderFieldList[i] as HashObject;
            _orderField = _orderObj.GetValue<string>("orderfiled");
            UIUtils.CheckError(string.IsNullOrEmpty(_orderField), "选中排序列中排序字段没有选择，请确认！");
            UIUtils.CheckError(_orderByDataTemp.ContainsKey(_orderField), "排序字段有重复，请确认！");
            if(_orderObj.GetValue<string>("orderfiled") == "fullname")
                sortsb.Append(string.Format("grfullname {1},flowno {1},", _orderField, _orderObj.GetValue<string>("orderby")));
            else
                sortsb.Append(string.Format("{0} {1},", _orderField, _orderObj.GetValue<string>("orderby")));
            _orderByDataTemp[_orderField] = "";
        }
    }
    // Drops the trailing comma, and leaves an empty string when there are no rows.
    data["orderstr"] = sortsb.ToString() != "" ? sortsb.ToString().Substring(0, sortsb.ToString().Length - 1) : "";
  }

  private void CheckPageError()
  {

    // A year is always required; both periods are required only in period mode.
    UIUtils.CheckError(Form.Fyear.Text == "", "请选择年度！");

    if (Form.rdoTime.IsChecked)

      UIUtils.CheckError(string.IsNullOrEmpty(Form.dropForm.Text) || string.IsNullOrEmpty(Form.dropTo.Text), "请选择\"期间\"！");

    // Each amount range is checked only when both ends are filled and its connector is "and". The
    // number range is compared as integers.
    if (!string.IsNullOrEmpty(Form.txtoriginalA.Text) && !string.IsNullOrEmpty(Form.txtoriginalB.Text))
      UIUtils.CheckError((float.Parse(Form.txtoriginalA.Text) > float.Parse(Form.txtoriginalB.Text)) && (Form.dropAndOrA.Value != null && Form.dropAndOrA.Value.ToString() == "and"), "原币截止金额不能小于起始金额");
    if (!string.IsNullOrEmpty(Form.txtoriginalC.Text) && !string.IsNullOrEmpty(Form.txtoriginalD.Text))
      UIUtils.CheckError((float.Parse(Form.txtoriginalC.Text) > float.Parse(Form.txtoriginalD.Text)) && (Form.dropAndOrB.Value != null && Form.dropAndOrB.Value.ToString() == "and"), "本币截止金额不能小于起始金额");
    if (!string.IsNullOrEmpty(Form.txtFrom.Text) && !string.IsNullOrEmpty(Form.txtTo.Text))

      UIUtils.CheckError((int.Parse(Form.txtFrom.Text) > int.Parse(Form.txtTo.Text)), "凭证截止号不能小于起始号");
  }

  /// <summary>
  /// Encodes the radio choices for the query. datechoose is "0" for period, "1" for date and empty
  /// if neither is checked. fchecked and audited are empty for "all", otherwise "1" or "0".
  /// showtype is 1 or 2.
  /// </summary>
  private void SaveData(IHashObject data)
  {

    if (Form.rdoTime.IsChecked || Form.rdoDate.IsChecked)
      data["datechoose"] = Form.rdoTime.IsChecked ? "0" : "1";
    else
      data["datechoose"] = "";

    if (Form.rdoCheckAll.IsChecked)
      data["fchecked"] = "";
    else
      data["fchecked"] = Form.rdoChecked.IsChecked ? "1" : "0";

    if (Form.rdoPostAll.IsChecked)
      data["audited"] = "";
    else
      data["audited"] = Form.rdoPostAccount.IsChecked ? "1" : "0";

    data["showtype"] = Form.rdoVoucherType.IsChecked ? 1 : 2;
  }

  public void doStypeChange(Object sender, System.EventArgs e)
  {

    Form.stype1.Value = "";
    Form.stype1.Text = "";
    Form.stype1.SelectorPageParams["verifyid"] = Form.stypeid.Value;
    FyearChange();
    FperiodChange();
    
  }

  //列表操作
  public void doLineTop(Object sender, EventArgs e)
  {
    // Moves the selected sort row up by swapping it with the previous row. The selected row's
    // orderid is decreased by one and written at index-1, and the neighbour's orderid is increased
    // and written at index.
    IList _list = ((IHashObject)this.Form.SaveData())["orderfilelist"] as IList;
    // Every grid row must have saved data, otherwise the positions would not line up with the
    // list.
    UIUtils.CheckError(Form.OrderListGrid.RowCount != _list.Count, "列表中某些排序行数据不完整，不允许此操作，请确认！");
    int _index = this.Form.OrderListGrid.SelectedRowIndex;
    if (_index > 0)
    {
      int _tempIndex = _index;
      if (_index > _list.Count)
      {
        _index = _list.Count - 1;
      }
      IHashObject _data1 = this.Form.OrderListGrid.SelectedRowData;
      IHashObject _data2 = _list[_index - 1] as HashObject;
   
      _data1["orderid"] = _data1.GetValue<int>("orderid") - 1;
      this.Form.OrderListGrid.ModifyRowData(_index - 1, _data1);
      _data2["orderid"] = _data2.GetValue<int>("orderid") + 1;
      this.Form.OrderListGrid.ModifyRowData(_index, _data2);

      this.Form.OrderListGrid.SelectedRowIndex = _index - 1;

      if (_tempIndex > _list.Count)
      {
        this.Form.OrderListGrid.DeleteRow(_tempIndex);
      }
    } 
  }

  /// <summary>
  /// Mirror of doLineTop: the selected row's orderid is increased and written one row down, and the
  /// next row's orderid is decreased and written at the selected index.
  /// </summary>
  public void doLineDown(Object sender, EventArgs e)
  {
    IList _list = ((IHashObject)this.Form.SaveData())["orderfilelist"] as IList;
    UIUtils.CheckError(Form.OrderListGrid.RowCount != _list.Count, "列表中某些排序行数据不完整，不允许此操作，请确认！");
    int _index = this.Form.OrderListGrid.SelectedRowIndex;
    if (_index >= 0 && _index + 1 < this.Form.OrderListGrid.RowCount)
    {
      if(_list == null || _list.Count <= 0)return ;
      IHashObject _data1 = this.Form.OrderListGrid.SelectedRowData;
      UIUtils.CheckError(_index == _list.Count - 1, "已是最后，不需要下移");
      IHashObject _data2 = _list[_index + 1] as HashObject;

      //索引
      _data1["orderid"] = _data1.GetValue<int>("orderid") + 1;
      this.Form.OrderListGrid.ModifyRowData(_index + 1, _data1);
      _data2["orderid"] = _data2.GetValue<int>("orderid") - 1;
      this.Form.OrderListGrid.ModifyRowData(_index, _data2);

      this.Form.OrderListGrid.SelectedRowIndex = _index + 1;
    }
  }

  /// <summary>
  /// Seeds an empty row being edited with ascending order and a 1-based orderid taken from its
  /// position, so row 0 gets orderid 1.
  /// </summary>
  public void doCellBeginEdit(Object sender, DataGridCellBeginEditEventArgs e)
  {
    if (e.RowData == null)
    {
      IHashObject _data = new HashObject();
      _data["orderby"] = "asc";
      _data["orderid"] = e.RowIndex + 1;
      Form.OrderListGrid.ModifyRowData(e.RowIndex, _data);
    }
  }
  public void doFyearChange(Object sender, System.EventArgs e) 
  {

    FperiodChange();
  }

  public void doDateChange(Object sender, System.EventArgs e)
  {
    // doDateChange requires the edited date to fall in the selected year. For example, year 2023
    // and date 2024-01-02 raise an error. It also requires the start date to be no later than the
    // end date.
    int fyear = int.Parse(Form.Fyear.Value.ToString());
    DateEdit objDateEdit = sender as DateEdit;
    UIUtils.CheckError((objDateEdit.Text != "") && (Convert.ToDateTime(objDateEdit.Text).Year != fyear), "选择时间跟选中年度不在同一年，请确认！");
    UIUtils.CheckError((Form.startDate.Text != "") && (Form.endDate.Text != "") && (DateTime.Parse(Form.startDate.Text) > DateTime.Parse(Form.endDate.Text)), "凭证结束日期不能小于开始日期，请确认！");
  }

  /// <summary>
  /// A row with the same sort field but a different orderid counts as a duplicate. When one is
  /// found, the selected row's field is cleared. This relies on orderid being unique per row.
  /// </summary>
  internal void editchange(object sender, EventArgs e)
  {
      IList _order = Form.OrderListGrid.SaveData();
      IHashObject _order1 = Form.OrderListGrid.SelectedRowData;
      foreach (IHashObject _item in _order)
      {
          if (_item.GetValue<string>("orderfiled", string.Empty) == _order1.GetValue<string>("orderfiled", string.Empty) && _item.GetValue<int>("orderid", -1) != _order1.GetValue<int>("orderid", -1))
          {
              MessageBox.Show("请勿重复选择排序字段！");
              Form.OrderListGrid.SelectedRowData["orderfiled"] = string.Empty;
              return; 
          }
      }
  }


    #region public VoucherQueryConditionAction(VoucherQueryConditionForm form) : base(form)
    public VoucherQueryConditionAction(VoucherQueryConditionForm form) : base(form)
    {

    }
    #endregion


    #region public VoucherQueryConditionAction()
    public VoucherQueryConditionAction()
    {
    }
    #endregion

      #region protected override VoucherQueryConditionForm CreateForm()
    /// <summary>
    /// 子类必须实现的属性方法.
    /// 当需要显示窗体的时候就会调用此方法
    /// 如果怀疑是否有子类完成了此方法,
    /// 请在此方法中设置断点, 以在程序执行期间观察是否被使用.
    /// </summary>
    protected override VoucherQueryConditionForm CreateForm()
    {
        // Loads the layout for this form from its gaml resource.
        return GamlReader.LoadForm<VoucherQueryConditionForm>("AC/VoucherQueryCondition.gaml");
    }
    #endregion
}
}
