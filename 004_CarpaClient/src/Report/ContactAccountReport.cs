/*
 * Shows a contact-account reconciliation report for one trading unit in an editable grid, and lets
 * the user mark rows as reconciled, enter invoiced amounts and comments, and set group numbers.
 * PageParams carries all query state: cmode "S" gives the per-goods view and "D" the per-voucher
 * view, and filter, order and invoceTag are sent with every grid refresh. AppendGridColumns and
 * InitPage build the grid and the side controls, and the grid events then recompute derived
 * values. Cell edits are collected in changeList and flagged by GridChanged. Every action that
 * reloads, searches, regroups or closes first asks whether to send that list through
 * Service.SaveChange.
 */
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient;
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaClient.Vch;
namespace CarpaClient.Report{public class ContactAccountReport:CarpaClientScheme.Report.ReportPage<CarpaServer.Report.Proxy.ContactAccountReportServiceProxy>{IList initiList;
/// <summary>
/// Edited rows waiting to be saved, matched by vchcode plus dlyorder. CreateList turns it into the
/// SaveChange payload, and it is cleared after a save or when the user discards changes.
/// </summary>
private Carpa.Collections.IHashObjectList changeList=new Carpa.Collections.HashObjectList();
/// <summary>
/// True until the first contact-type switch. While true, AppendGridColumns resets PageParams to
/// defaults and InitPage builds the side controls and wires events. Nothing here sets it back to
/// true, so the controls are built only once.
/// </summary>
bool IsFirstLoad=true;
/// <summary>
/// Set by every tag, invoice-amount and comment edit. It makes the close, refresh, filter, group,
/// search and group-setting actions ask about saving first.
/// </summary>
bool GridChanged=false;
/// <summary>
/// Controls the "no dealings in this period" message in DoBeforDataBind, which shows only while
/// this is not 1. Showing it sets 1, which silences repeats. Filter, search and group setting set 0
/// and a contact-type switch sets -1, which both allow it again. The group checkbox sets 1 before
/// its refresh.
/// </summary>
int ltp=-1;
bool isChange=false;
/// <summary>
/// Set by a contact-type switch so that the next DoAfterDataBind moves focus back to the
/// ContactType drop-down, then reset there.
/// </summary>
bool isSelectChange=false;
#region---对象初始化

    public override void Initialize() {
        base.Initialize();

    }

    public override int Limit() {
        return 272;
    }

    /// <summary>
    /// Rebuilds the column set from the current cmode. The grid's DataSource and Columns are
    /// cleared first so that old columns don't survive a mode switch. The per-goods columns and the
    /// memo column are added only when cmode is "S", and the common reconciliation and amount
    /// columns are added in both modes.
    /// </summary>
    protected override IList<Column> AppendGridColumns() {
        //组织表格方案
        ((DataGrid)MainForm.Grid).ConfigID=PageParams.GetValue<string>("cmode","S")=="S"?269:872;

        //页面初始化时参数给定
        if(IsFirstLoad) {
            // First load only: these defaults overwrite any incoming values, so the page always
            // opens in per-goods mode with filter 0, no group ordering, and no invoice-tag
            // condition. That is why ConfigID is set again just below.
            PageParams["invoceTag"]="DoNotCare";
            PageParams["operator"]=UserInfo.UserID;
            PageParams["cmode"]="S";
            PageParams["filter"]=0;
            PageParams["order"]=0;
        }

        //根据方案写所需要的默认表格
        ((DataGrid)MainForm.Grid).ConfigID=PageParams.GetValue<string>("cmode")=="S"?269:872;
        ((DataGrid)MainForm.Grid).DataSource=null;
        ((DataGrid)MainForm.Grid).Columns.Clear();

        // Created in every mode so that its Change handler is attached, but it is appended near
        // the end only in "S" mode.
        var memoColumn=CarpaClient.Common.HHColumn.MemoColumn("备注","comment",true,true);
        memoColumn.Change+=DoCommentChange;

        IList<Column> columns=new List<Column>();

        columns.Add(CarpaClient.Common.HHColumn.TextColumn("交易单位编号","gatherbtypeusecode",SysCon.GatheringBtype,true));
        columns.Add(CarpaClient.Common.HHColumn.TextColumn("交易单位全名","gatherbtypefullname",SysCon.GatheringBtype,true));
        columns.Add(CarpaClient.Common.HHColumn.BtypeColumn("busercode,bfullname","","btypeid",true,true));
        columns.Add(CarpaClient.Common.HHColumn.EtypeColumn("eusercode,efullname","","etypeid",true,true));
        columns.Add(CarpaClient.Common.HHColumn.DtypeColumn("dusercode,dfullname","","dtypeid",true,true));
        // The warehouse column belongs to the per-goods view only.
        if(PageParams.GetValue<string>("cmode")=="S") {
            columns.Add(CarpaClient.Common.HHColumn.KtypeColumn("kusercode,kfullname","","ktypeid",true,true));
        }
       
        columns.Add(CarpaClient.Common.HHColumn.DateColumn("单据日期","date",true,true));
        columns.Add(CarpaClient.Common.HHColumn.VchTypeColumn("vfullname","","vchtype",true,true));

        columns.Add(CarpaClient.Common.HHColumn.TextColumn("单据编号","number",true,true));

        //单据对齐带的字段
        if(PageParams.GetValue<string>("cmode")=="S") {
            // Goods-level detail columns (batch, goods, quantities, prices), present only in
            // per-goods mode.
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("批号","blockno",true,true));

            var pusercode=CarpaClient.Common.HHColumn.TextColumn("对方商品编号","pusercode",false,true);
            pusercode.AllowHide=false;
            columns.Add(pusercode);

            columns.Add(CarpaClient.Common.HHColumn.PtypeColumn("pusercode,pfullname","","ptypeid",true,true));

            //增加库位
            if(SysData.TraDevVersion==4) {
                // The storage-location column exists only when SysData.TraDevVersion is 4.
                columns.Add(CarpaClient.Common.HHColumn.KWtypeColumn("kwusercode,kwfullname","","kwtypeid",true,true));
            }

            columns.Add(CarpaClient.Common.HHColumn.TextColumn("辅助数量","unitqty",true,true));
            var qty=CarpaClient.Common.HHColumn.QtyColumn("商品数量","qty",true,true);
            columns.Add(qty);

            // Visibility depends on TraDevVersion: the total-pieces column shows only when it is
            // 2, and the secondary-unit quantity only when it is 1. Otherwise both columns exist
            // but are hidden.
            var pgholinqty=CarpaClient.Common.HHColumn.QtyColumn("总件数","pgholinqty",SysData.TraDevVersion==2,true);
            columns.Add(pgholinqty);

            var sideqty=CarpaClient.Common.HHColumn.QtyColumn("副单位数量","sideqty",SysData.TraDevVersion==1,true);
            columns.Add(sideqty);

            // Hidden ptypeid and unit columns carry the values that DoBeforeBind uses to look up
            // the unit name for uname.
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("ptypeid","ptypeid",false,true));
            columns.Add(CarpaClient.Common.HHColumn.IntColumn("unit","unit",false,true));

            var uname=CarpaClient.Common.HHColumn.QtyColumn("计量单位","uname",true,true);
            uname.AllowSort=false;
            columns.Add(uname);
            columns.Add(CarpaClient.Common.HHColumn.TaxPriceColumn("单价","price",true,true));
            columns.Add(CarpaClient.Common.HHColumn.TaxPriceColumn("折扣","discount",true,true));
            columns.Add(CarpaClient.Common.HHColumn.TaxPriceColumn("折后单价","discountprice",true,true));
            columns.Add(CarpaClient.Common.HHColumn.TaxPriceColumn("含税价","taxprice",true,true));
        }

        columns.Add (CarpaClient.Common.HHColumn.IntColumn ("feetype","feetype",false,true));
        columns.Add(CarpaClient.Common.HHColumn.TextColumn("科目编号","ausercode",true,true));
        columns.Add(CarpaClient.Common.HHColumn.TextColumn("科目全名","afullname",true,true));
        // The cast to XWNumberColumn gives access to DisplayEmptyForZero, so rows with no increase
        // or decrease show a blank cell instead of 0.
        var radd=(XWNumberColumn)CarpaClient.Common.HHColumn.TotalColumn("应收增加","radd",true,true);
        radd.DisplayEmptyForZero=true;
        radd.AllowSort=false;
        columns.Add(radd);

        var rdec=(XWNumberColumn)CarpaClient.Common.HHColumn.TotalColumn("应收减少","rdec",true,true);
        rdec.DisplayEmptyForZero=true;
        rdec.AllowSort=false;
        columns.Add(rdec);

        // rbalance, radd and rdec of the first row are also used to derive the "preceding balance"
        // label in DoAfterDataBind and DoLoaded.
        var rbalance=(XWNumberColumn)CarpaClient.Common.HHColumn.TotalColumn("应收余额","rbalance",true,true);
        rbalance.AllowSort=false;
        columns.Add(rbalance);

        // grouptotal is recomputed on the client by DoAfterProcessSort when group ordering is on.
        columns.Add(CarpaClient.Common.HHColumn.QtyColumn("组号","wldzgroup",true,true));
        columns.Add(CarpaClient.Common.HHColumn.TotalColumn("组内余额","grouptotal",true,true));

        // Made read-only in InitPage, so the tag is toggled only through DoCellClick, never by
        // typing.
        var dinvocetag=CarpaClient.Common.HHColumn.TextColumn("对账标记","dinvocetag",true,true);
        columns.Add(dinvocetag);
        
        // Edits to the invoiced amount go through DoInvoceTotalChange, which validates the amount
        // and recomputes uninvocetotal.
        var invocetotal=CarpaClient.Common.HHColumn.TotalColumn("开票金额","invocetotal",true,true);
        invocetotal.Change+=DoInvoceTotalChange;
        columns.Add(invocetotal);

        var uninvocetotal=CarpaClient.Common.HHColumn.TotalColumn("未开票金额","uninvocetotal",true,true);
        columns.Add(uninvocetotal);
        if(PageParams.GetValue<string>("cmode")=="S") {
            columns.Add(memoColumn);
        }
        columns.Add(CarpaClient.Common.HHColumn.TextColumn("附加说明","dlycomment",true,true));
        columns.Add(CarpaClient.Common.HHColumn.TextColumn("摘要","summary",true,true));

        //初始化表格显示列（商品明细）
        if(PageParams.GetValue<string>("cmode")=="S") {
            // The goods-level custom fields are set up only in "S" mode. The voucher-level ones
            // are set up in both modes.
            CarpaClient.Common.ReportCommon.ReportIniGridDsfData(MainForm.Grid,columns,false);
        }
        CarpaClient.Common.ReportCommon.ReportIniGridVsfData(columns,false);


        return columns;
    }

	/// <summary>
	/// Sets titles, sorting and row-delete hooks on every call. The side controls and grid events
	/// are created only while IsFirstLoad is true. On later calls, after a contact-type switch, it
	/// only reapplies the grid template and custom-field visibility, because the controls and
	/// handlers already exist.
	/// </summary>
	protected override void InitPage() {
        //表单标题
        Form.Title="往来对账";
        //取消功能树
        MainForm.BaseInfoTreeView.IsVisible=false;
        MainForm.PageTitle.Text="往来对账";
        //排序
        MainForm.Grid.AfterProcessSort=this.DoAfterProcessSort;
        ((DataGrid)MainForm.Grid).SelectedRowDeleting+=DoGridSelectedRowDeleting;
        //增加表格头部的判断设置
        if(PageParams.GetValue<string>("cmode")=="S") {
            // The print report name gets a goods or voucher suffix depending on cmode at the time
            // InitPage runs.
            MainForm.PrintReport.ReportName=Form.Title+"（商品）".Trim();
        }
        else {
            MainForm.PrintReport.ReportName=Form.Title+"（单据）".Trim();
        }

        // Every label, drop-down and button below is looked up later by its Name ("SearchTime",
        // "BtypeName", "Total", "Group", "ContactType", "Filter"), so those names must stay
        // unchanged.
        if(IsFirstLoad) {

            //查询时间
            TextLabel searchTime=new TextLabel();
            searchTime.Label="查询时间:";
            searchTime.Width=200;
            searchTime.Name="SearchTime";
            searchTime.Text=string.Format("{0} 至 {1}",PageParams.GetValue<string>("begindate"),PageParams.GetValue<string>("enddate"));
            MainForm.Controls.Add(searchTime);
            MainForm.SecondLeft.Items.Add(searchTime);

            //客户资料
            TextLabel customer=new TextLabel();
            customer.Label="往来单位:";
            customer.Width=200;
            customer.Name="BtypeName";
            customer.Text=PageParams.GetValue<string>("bfullname");
            MainForm.Controls.Add(customer);
            MainForm.ThirdLeft.Items.Add(customer);

            //客户余额
            TextLabel preTotal=new TextLabel();
            preTotal.Label="此前余额:";
            preTotal.Width=200;
            preTotal.Name="Total";
            MainForm.Controls.Add(preTotal);
            MainForm.ThirdLeft.Items.Add(preTotal);

            //组号排序
            CheckBox Group=new CheckBox();
            Group.Label="组号排序";
            Group.Width=50;
            Group.Name="Group";
            Group.Click+=DoGroupClick;
            MainForm.Controls.Add(Group);
            MainForm.ThirdRight.Items.Add(Group);

            //对账方式
            DropDownEdit cmode=new DropDownEdit();
            // Item values "0" and "1" are mapped by DoContactTypeChange to cmode "S" and "D".
            cmode.Name="ContactType";
            cmode.Label="对账方式";
            cmode.SelectedIndex=0;
            cmode.DataField="contacttype";
            cmode.DropDownStyle=DropDownStyle.DropDownList;

            cmode.Change+=DoContactTypeChange;
            MainForm.Controls.Add(cmode);
            MainForm.ThirdRight.Items.Add(cmode);
            ListItem list1=new ListItem();
            list1.Text="按商品对账";
            list1.Value="0";
            cmode.Items.Add(list1);
            ListItem list2=new ListItem();
            list2.Text="按单据对账";
            list2.Value="1";
            cmode.Items.Add(list2);

            //过滤
            DropDownEdit filter=new DropDownEdit();
            filter.Name="Filter";
            filter.Label="过滤";
            filter.Width=150;
            filter.SelectedIndex=0;
            filter.DataField="filter";
            filter.DropDownStyle=DropDownStyle.DropDownList;

            filter.Change+=DoFilterChange;
            MainForm.Controls.Add(filter);
            MainForm.ThirdRight.Items.Add(filter);
            // LoadFilterItems finds the drop-down by name, so it can run only after the control
            // has been added to MainForm.Controls.
            LoadFilterItems();

            //查询
            Button search=new Button();
            search.Text="查询条件";
            search.Name="Search";
            search.Click+=DoSearch;
            MainForm.Controls.Add(search);
            MainForm.BottomLeft.Items.Add(search);

            //查看单据
            Button ReadBill=new Button();
            ReadBill.Text="查看单据";
            ReadBill.Name="ReadBill";
            ReadBill.Click+=DoClickReadBill;
            MainForm.Controls.Add(ReadBill);
            MainForm.BottomLeft.Items.Add(ReadBill);

            //组号设置
            Button setgroup=new Button();
            setgroup.Text="组号设置";
            setgroup.Name="SetGroup";
            setgroup.Click+=DoSetGroupId;
            MainForm.Controls.Add(setgroup);
            MainForm.BottomLeft.Items.Add(setgroup);

            if(PageParams.GetValue<string>("cmode")=="S") {
                CarpaClient.Common.ReportCommon.GetPUserCode(MainForm);
            }

            
            // Two BeforeDataBind handlers are attached. DoBeforDataBind handles totals, visibility
            // and the empty-data message, and DoBeforeBind fills unit names.
            MainForm.Grid.RowRendering+=DoRowRendering;
            MainForm.Grid.CellBeginEdit+=DoBeginEdit;
            MainForm.Grid.AfterDataBind+=DoAfterDataBind;
            MainForm.Grid.BeforeDataBind+=DoBeforDataBind;
            MainForm.Grid.BeforeDataBind+=DoBeforeBind;
            MainForm.Loaded+=DoLoaded;
            MainForm.Grid.Loaded+=DoGridLoaded;
            MainForm.Grid.CellClick+=DoCellClick;
            MainForm.Grid.RowDoubleClick+=DoReadBill;

            // The grid is editable as a whole, but per-cell edits are further restricted by
            // DoBeginEdit.
            MainForm.Grid.IsReadOnly=false;
            MainForm.Grid.FindColumn("dinvocetag").IsReadOnly=true;

            MainForm.Grid.AllowExpression=false;
            MainForm.Closing+=DoClose;

            //去掉刷新按钮显示
            CarpaClient.Common.ReportCommon.HideRefresh(MainForm.Grid);
         
      
        }
        // Later rebuilds skip control creation, and OnApplyTemplate plus the visibility calls
        // bring the rebuilt columns back in line with the custom-field settings.
        if(!IsFirstLoad) {
            MainForm.Grid.OnApplyTemplate();
            if(PageParams.GetValue<string>("cmode")=="S") {
                CarpaClient.Common.ReportCommon.ReportVisbleDsfData(MainForm.Grid,true);
            }
            CarpaClient.Common.ReportCommon.ReportVisbleVsfData(MainForm.Grid,true);
        }
    }
    //load 回调函数
    void DoGridLoaded(object sender,EventArgs e) {
        // Runs after the grid loads and applies custom-field visibility for the current mode.
        // Focus is set through Dispatcher.BeginInvoke, so it is queued rather than set while the
        // load event is still being handled.
        if(PageParams.GetValue<string>("cmode")=="S") {
            //载入业务表头重新分配表格显示列（商品明细）
            CarpaClient.Common.ReportCommon.ReportVisbleDsfData(MainForm.Grid,true);
        }
        CarpaClient.Common.ReportCommon.ReportVisbleVsfData(MainForm.Grid,true);
        //focus
        MainForm.Dispatcher.BeginInvoke(delegate {
            MainForm.Grid.FindColumn("gatherbtypeusecode").Focus();
        });
    }

    #endregion

    #region---事件

    /// <summary>
    /// 覆盖grid的删除
    /// </summary>
    void DoGridSelectedRowDeleting(object sender,System.ComponentModel.CancelEventArgs e) {
        // Every delete request is cancelled, so report rows can't be removed from the grid.
        e.Cancel=true;
    }
	
    //排序
    //排序后按组号重新计算组内余额，只用于显示，不保存到数据库。
    private void DoAfterProcessSort(Column ClickColumn) {
        // Each distinct non-zero group number goes in as a tracker whose running sum dcurtotal
        // starts at 0. Rows with group 0 have no group and get no tracker.
        List<Carpa.Collections.IHashObject> GroupItems=new List<IHashObject>();
        IList DataSourceList=((DataGrid)MainForm.Grid).DataSource;

        // Walks the rows from the last to the first. This only affects the order of the trackers
        // in GroupItems. Lookups go through FindGroupIDIndex, so the sums themselves don't depend
        // on that order.
        for(int i=DataSourceList.Count-1;i>=0;i--) {
            int GroupID=((Carpa.Collections.IHashObject)DataSourceList[i]).GetValue<int>("wldzgroup",0);
            var newGroup=new Carpa.Collections.HashObject();
            newGroup["GroupID"]=GroupID;
            newGroup["dcurtotal"]=0;
            if(GroupID!=0&&!GroupItems.Contains(newGroup)) {
                GroupItems.Add(newGroup);
            }
        }

        // Group sums are computed only when the "group ordering" checkbox put order=1. Otherwise
        // rows keep their grouptotal values as loaded.
        if(PageParams.GetValue<int>("order")==1) {
            foreach(IHashObject item in DataSourceList) {
                var ParamGrouID=item.GetValue<int>("wldzgroup",0);

                if(ParamGrouID!=0) {
                    int ItemIndex=FindGroupIDIndex(GroupItems,ParamGrouID);

                    if(ItemIndex!=-1) {
                        var GroupItem=GroupItems[ItemIndex];
                        decimal temptotle=GroupItem.GetValue<decimal>("dcurtotal",0.00M);

                        // Rows are summed in their current sorted order. Example: group 3 has rows
                        // (radd 100, rdec 0) then (radd 0, rdec 30), so grouptotal becomes 100 on
                        // the first row and 70 on the second.
                        temptotle+=(Convert.ToDecimal(item["radd"])-Convert.ToDecimal(item["rdec"]));

                        // The running sum is written to the row and stored as the group's sum,
                        // including when it returns to exactly zero.
                        item["grouptotal"]=temptotle;
                        GroupItem["dcurtotal"]=temptotle;
                    }
                }
            }
        }
        // Each row is written back through ModifyRowData so that the grid shows the recomputed
        // grouptotal values.
        for(int i=0;i<DataSourceList.Count;i++) {
            ((DataGrid)MainForm.Grid).ModifyRowData(i,DataSourceList[i],true);
        }


    }

    /// <summary>
    /// A linear search that returns the index of the first tracker whose GroupID matches, or -1
    /// when there is none.
    /// </summary>
    private int FindGroupIDIndex(List<Carpa.Collections.IHashObject> GroupItems,int GroupID) {
        int GroupIndex=-1;
        for(int i=0;i<GroupItems.Count;i++) {
            var item=GroupItems[i];
            if(item.GetValue<int>("GroupID",0)==GroupID) {
                GroupIndex=i;
                break;
            }
        }
        return GroupIndex;

    }

    /// <summary>
    /// With unsaved edits the close is cancelled and a three-button prompt appears. With no edits
    /// the close goes ahead unchanged.
    /// </summary>
    void DoClose(object sender,System.ComponentModel.CancelEventArgs e) {
        if(GridChanged) {
            e.Cancel=true;
            string messageText="数据已改变是否保存？";
            string[] customButtonTexts=new string[] { "是(Y)","否(N)","取消(C)" };

            bool defaultButtonResult=true;
            // Answer 0 saves the list and then force-closes. Answer 1 force-closes without saving.
            // Answer 2 (cancel) does nothing, so the form stays open with its edits.
            Galbenia.Windows.Common.MessageBoxAskClosedHandler closed=delegate(int action) {
                if(action==0) {
                    var list=CreateList(changeList);
                    // The form is closed only in the SaveChange completion callback, after the
                    // server call returns.
                    base.Service.SaveChange(list,() => {
                        ((Form)this.MainForm).Close(true);
                        this.changeList.Clear();
                    });
                }
                else if(action==1){
                    ((Form)this.MainForm).Close(true);
                }
            };


            GraspMessageBox.Ask(messageText,customButtonTexts,defaultButtonResult,closed);
        }
    }

   
    /// <summary>
    /// Maps each pending row to the parameter object that Service.SaveChange takes. The row's
    /// original total goes in as oldtotal, and comment defaults to an empty string.
    /// </summary>
    private IList CreateList(Carpa.Collections.IHashObjectList changeList) {
        #region---把所有改变的数据存储下来
        IList newList=new List<IHashObject>();
        foreach(var item in changeList) {
            var parms=new Carpa.Collections.HashObject();
            parms["nVchCode"]=item.GetValue<string>("vchcode");
            parms["nVchType"]=item.GetValue<string>("vchtype");
            parms["nDlyOrder"]=item.GetValue<string>("dlyorder");
            parms["nInvoiceTotal"]=item.GetValue<string>("invocetotal");
            parms["szMemo"]=item.GetValue<string>("comment","");
            // The displayed tag "√" becomes 1, and anything else, including empty, becomes 0.
            parms["nDlyndxInvoiceTag"]=item.GetValue<string>("dinvocetag")=="√"?1:0;
            parms["TableFlag"]=item.GetValue<string>("table");

            parms["oldtotal"]=item.GetValue<string>("total");
            // The mode is chosen per row, not from the page. A row with dlyorder "" or "0" is a
            // voucher-level row and goes as "D". For example, dlyorder "5" goes as "S".
            parms["cmode"]=(item.GetValue<string>("dlyorder","")==""||item.GetValue<string>("dlyorder","")=="0")?"D":"S";
            newList.Add(parms);
        }
        #endregion
        return newList;
    }

    //拼接字符串
    private string GetData(string dataField,Carpa.Collections.IHashObjectList list) {
        // Joins one field of every row with commas. For dinvocetag the tag is encoded as 1 or 0,
        // so rows tagged "√" and "" give "1,0".
        string data="";

        foreach(var item in list) {
            if(dataField=="dinvocetag") {
                data+=item.GetValue<string>("dinvocetag")=="√"?"1":"0";
                data+=",";
            }
            else {
                data+=item.GetValue<string>(dataField)+",";
            }
        }

        // Strips the trailing comma. The list must not be empty, because with no rows data is ""
        // and Substring is called with length -1, which throws.
        var temp=data.Substring(0,data.Length-1);
        return temp;
    }

    //保存用户改变的数据，用于用户跳出此界面时候的保存
    private void SaveChangeList(Carpa.Collections.IHashObject objChange) {

        // Adds or moves the row in changeList according to flag. index records whether a row with
        // the same vchcode and dlyorder is already listed.
        int index=-1;
        int flag=0;
        // flag is 1 when the row is tagged or an edit is already pending. Otherwise the row counts
        // as no longer changed.
        if(objChange.GetValue<string>("dinvocetag")=="√"||GridChanged) {
            flag=1;
        }
        // When a match is found and flag is 1, the row is removed and appended again, which moves
        // the newest edit of that line to the end of the list.
        for(int i=changeList.Count-1;i>=0;i--) {
            if(changeList[i].GetValue<string>("vchcode")==objChange.GetValue<string>("vchcode")&&changeList[i].GetValue<string>("dlyorder")==objChange.GetValue<string>("dlyorder")) {
                index=i;
                if(flag==1) {
                    changeList.Remove(objChange);
                    changeList.Insert(changeList.Count,objChange);
                }
            }
        }
        // flag 0 removes the row. flag 1 with no existing match appends it as a new entry.
        if(flag==0) {
            changeList.Remove(objChange);
        }
        else if(index==-1) {
            changeList.Insert(changeList.Count,objChange);
        }

    }

    /// <summary>
    /// Stores the checkbox state as order (1 or 0), which the server query and DoAfterProcessSort
    /// read, then reloads after the optional save prompt.
    /// </summary>
    void DoGroupClick(object sender,EventArgs e) {
        PageParams["order"]=MainForm.FindControl<CheckBox>("Group").IsChecked?1:0;//设置传递的参数在页面值有显示的变化
        // Set to 1 so that an empty result after regrouping doesn't show the "no dealings" message
        // again.
        ltp=1;
        if(GridChanged) {
            string messageText="数据已经改变,是否保存？";
            string[] customButtonTexts=new string[] { "是(Y)","否(N)" };
            bool defaultButtonResult=true;
            Galbenia.Windows.Common.MessageBoxAskClosedHandler closed=delegate(int onOK) {
                //保存
                if(onOK==0) {
                    //组建参数入库
                    var list=CreateList(changeList);
                    base.Service.SaveChange(list,() => {
                        this.RefreshGridPage();
                        this.changeList.Clear();
                    });
                }
                else {
                    this.changeList.Clear();
                    RefreshGridPage();
                }

            };
            GraspMessageBox.Ask(messageText,customButtonTexts,defaultButtonResult,closed);

        }
        else {
            RefreshGridPage();
        }
        //设置是否改变为false；
        GridChanged=false;
    }

    /// <summary>
    /// Reloads the current page with the current PageParams. With unsaved edits it first asks
    /// whether to save, and either answer clears changeList. GridChanged is reset at the end,
    /// whatever the answer.
    /// </summary>
    public override void RefreshGridPage() {
        // The selected row and page index are captured before any prompt, so that after the reload
        // the same page is requested and the old row index is selected again.
        int rowindex=MainForm.Grid.SelectedRowIndex;
        int temptPageIndex=MainForm.Grid.Pager.PageIndex;
        if(GridChanged) {
            string messageText="数据已经改变,是否保存？";
            string[] customButtonTexts=new string[] { "是(Y)","否(N)" };
            bool defaultButtonResult=true;
            Galbenia.Windows.Common.MessageBoxAskClosedHandler closed=delegate(int onOK) {
                //保存
                if(onOK==0) {
                    //组建参数入库
                    var list=CreateList(changeList);
                    base.Service.SaveChange(list,() => {
                        MainForm.Grid.Pager.RefreshPage(this.PageParams,temptPageIndex,() => {
                            CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid,rowindex);
                            // An empty result makes the whole grid read-only, so no cell can be
                            // edited when there are no rows.
                            if(MainForm.Grid.RowCount<=0) {
                                (MainForm.Grid).IsReadOnly=true;
                            }
                            else {
                                (MainForm.Grid).IsReadOnly=false;
                            }
                        });
                        this.changeList.Clear();
                    });
                }
                else {
                    this.changeList.Clear();
                    MainForm.Grid.Pager.RefreshPage(this.PageParams,temptPageIndex,() => {
                        CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid,rowindex);
                        if(MainForm.Grid.RowCount<=0) {
                            (MainForm.Grid).IsReadOnly=true;
                        }
                        else {
                            (MainForm.Grid).IsReadOnly=false;
                        }
                    });
                }
            };
            GraspMessageBox.Ask(messageText,customButtonTexts,defaultButtonResult,closed);
        }
        else {
            MainForm.Grid.Pager.RefreshPage(this.PageParams,temptPageIndex,() => {
                CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid,rowindex);
                if(MainForm.Grid.RowCount<=0) {
                    (MainForm.Grid).IsReadOnly=true;
                }
                else {
                    (MainForm.Grid).IsReadOnly=false;
                }
            });
        }
        //设置是否改变为false；
        GridChanged=false;
    }

    /// <summary>
    /// 对账方式改变
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void DoContactTypeChange(object sender,EventArgs e) {
        // Switching mode marks later InitPage calls as rebuilds and sets cmode from the drop-down:
        // value 0 gives "S" and anything else gives "D".
        IsFirstLoad=false;
        PageParams["cmode"]=Convert.ToInt32(MainForm.FindControl<DropDownEdit>("ContactType").Value)==0?"S":"D";
        if(GridChanged) {
            string messageText="数据已经改变,是否保存？";
            string[] customButtonTexts=new string[] { "是(Y)","否(N)" };
            bool defaultButtonResult=true;
            Galbenia.Windows.Common.MessageBoxAskClosedHandler closed=delegate(int onOK) {
                //保存
                if(onOK==0) {
                    //组建参数入库
                    var list=CreateList(changeList);
                    base.Service.SaveChange(list,() => {
                        // Whether or not a save happened, the rebuild runs in the same order. It
                        // first updates the code-switch button and filter list, then recomputes
                        // invoceTag, then re-renders and saves the grid layout, and finally
                        // refreshes the form.
                        ltp=-1;
                        DoFilterConfig();
                        GetintCompareTagValue();
                        isSelectChange=true;
                        this.MainForm.FormPanle.Render();
                        this.MainForm.Grid.SaveGridConfig();
                        Form.Refresh();
                        this.changeList.Clear();
                    });
                }
                else {
                    this.changeList.Clear();
                    ltp=-1;
                    DoFilterConfig();
                    GetintCompareTagValue();
                    isSelectChange=true;
                    this.MainForm.FormPanle.Render();
                    this.MainForm.Grid.SaveGridConfig();
                    Form.Refresh();
                }
            };
            GraspMessageBox.Ask(messageText,customButtonTexts,defaultButtonResult,closed);
        }
        else {
            ltp=-1;
            DoFilterConfig();
            // LoadFilterItems, called from DoFilterConfig, resets Filter to index 0, so invoceTag
            // returns to "DoNotCare" after a mode switch.
            GetintCompareTagValue();
            isSelectChange=true;
            this.MainForm.FormPanle.Render();
            this.MainForm.Grid.SaveGridConfig();
            Form.Refresh();
        }
        GridChanged=false;
        // The tag column is read-only again after the switch, so tags are still changed only by
        // clicking.
        MainForm.Grid.FindColumn("dinvocetag").IsReadOnly=true;

    }

    /// <summary>
    /// 过滤项改变
    /// </summary>
    void DoFilterChange(object sender,EventArgs e) {
        // Stores the selected filter value, derives invoceTag from its index, and sets ltp to 0 so
        // an empty result shows the "no dealings" message.
        PageParams["filter"]=MainForm.FindControl<DropDownEdit>("Filter").Value;
        GetintCompareTagValue();
        ltp=0;
        if(GridChanged) {
            string messageText="数据已经改变,是否保存？";
            string[] customButtonTexts=new string[] { "是(Y)","否(N)" };
            bool defaultButtonResult=true;
            Galbenia.Windows.Common.MessageBoxAskClosedHandler closed=delegate(int onOK) {
                //保存
                if(onOK==0) {
                    //组建参数入库
                    var list=CreateList(changeList);

                    base.Service.SaveChange(list,() => {
                        RefreshGridPage();
                        this.changeList.Clear();
                    });
                }
                else {
                    this.changeList.Clear();
                    RefreshGridPage();
                }
            };

            GraspMessageBox.Ask(messageText,customButtonTexts,defaultButtonResult,closed);
        }
        else {
            RefreshGridPage();
        }
        GridChanged=false;
    }
    /// <summary>
    /// 查询条件
    /// </summary>
    private void DoSearchCreate() {
        // Opens the query-conditions dialog (date range, selection, date) modally. When the user
        // confirms, every result value is copied into PageParams, which replaces the date range
        // and trading unit for the next refresh.
        var mode=new CarpaClientScheme.Input.InputMode();
        mode.DataMode=CarpaClientScheme.Input.InputDataMode.Recently;
        mode.Units.Add(CarpaClientScheme.Input.InputUnit.DateRange);
        mode.Units.Add(CarpaClientScheme.Input.InputUnit.Select);
        mode.Units.Add(CarpaClientScheme.Input.InputUnit.Date);
        mode.ModeName["Etype"]="etypenoclass";
        var inputAction=new CarpaClientScheme.Input.InputBasePageAction();
        inputAction.PageParams["mode"]=mode;
        inputAction.Form.Vtype.ListType="FB";
        inputAction.ExecuteModal();
        inputAction.Form.Ok+=(sender1,e1) => {
            isChange=true;
            var result=inputAction.result;
            result.CopyTo(PageParams);
            ((TextLabel)Form.FindControl<TextLabel>("SearchTime")).Text=string.Format("{0} 至 {1}",result.GetValue<string>("begindate"),result.GetValue<string>("enddate"));
            ((TextLabel)Form.FindControl<TextLabel>("BtypeName")).Text=result.GetValue<string>("bfullname");
            // preecode is cleared and ltp reset to 0 before the refresh, so an empty period shows
            // the message again.
            PageParams["preecode"]=false;
            ltp=0; 
            RefreshGridPage();
        };
    }
    /// <summary>
    /// 查询
    /// </summary>
    void DoSearch(object sender,EventArgs e) {
        // Same three-button save prompt as closing. Cancel (answer 2) skips the search dialog
        // entirely and keeps the edits pending.
        if(GridChanged) {
            string messageText="数据已改变是否保存？";
            string[] customButtonTexts=new string[] { "是(Y)","否(N)","取消(C)" };
            bool defaultButtonResult=true;
            Galbenia.Windows.Common.MessageBoxAskClosedHandler closed=delegate(int oaction) {
                //保存
                if(oaction==0) {
                    //组建参数入库

                    var list=CreateList(changeList);
                    base.Service.SaveChange(list,() => {
                        DoSearchCreate();
                        GridChanged=false;
                        this.changeList.Clear();
                    });
                }
                else if(oaction==1) {
                    DoSearchCreate();
                    GridChanged=false;
                    this.changeList.Clear();
                }
            };

            GraspMessageBox.Ask(messageText,customButtonTexts,defaultButtonResult,closed);
        }
        else {
            DoSearchCreate();
        }
    }
    /// <summary>
    /// 查看单据
    /// </summary>
    void DoClickReadBill(object sender,EventArgs e) {
        // Opens the selected row's bill read-only. It passes whatever SelectedRowData holds,
        // including null when no row is selected.
        CarpaClient.BillRunner.ShowBillHelper.ShowBill(((DataGrid)MainForm.Grid).SelectedRowData,CarpaServer.Common.Proxy.BillOpenState.@ReadOnly,null);
    }
    /// <summary>
    /// 查看单据（带参数）（双击打开单据）
    /// </summary>
    void DoReadBill(object sender,EventArgs e) {
        //如果选择开票标记、开票金额、备注的时候不能进入单据
        if(MainForm.Grid.FocusedColumn.DataField=="dinvocetag"||MainForm.Grid.FocusedColumn.DataField=="invocetotal"||MainForm.Grid.FocusedColumn.DataField=="comment") {
            // Double-clicking inside the editable tag, invoice-amount or comment columns is meant
            // as editing, so the bill isn't opened.
            return;

        }
       
        CarpaClient.BillRunner.ShowBillHelper.ShowBill(((DataGrid)MainForm.Grid).SelectedRowData,CarpaServer.Common.Proxy.BillOpenState.@ReadOnly,null);
    }

    void DoCellClick(object sender,EventArgs e) {
        // A click on the tag cell toggles the reconciliation tag. This is the only way to change
        // it, because the column is read-only.
        if(MainForm.Grid.FocusedColumn.DataField=="dinvocetag") {
            DoInvoceTagClick(sender,e);
        }
    }

    /// <summary>
    /// 组号设置
    /// </summary>
    void DoSetGroupIdCreat() {
        // Opens the group-number dialog for the selected row and does nothing when no row is
        // selected. Freight rows (table "e") and processing-fee rows (table "j") are rejected
        // through CheckError with their messages.
        var dataRow=((DataGrid)MainForm.Grid).SelectedRowData;
        if(dataRow==null) {
            return;
        }
        Galbenia.Windows.Common.UIUtils.CheckError(dataRow.GetValue<string>("table")=="e",@"运费不能设置分组！");
        Galbenia.Windows.Common.UIUtils.CheckError(dataRow.GetValue<string>("table")=="j",@"加工费不能设置分组！");
        //模态化界面
        var action=new ContactAccountGroupAction();
        // ltp is set to 0 so that the refresh after the dialog can show the empty-period message.
        ltp=0;
        //设置参数
        action.PageParams["cmode"]=PageParams.GetValue<string>("cmode");
        action.PageParams["groupid"]=dataRow.GetValue<int>("wldzgroup");
        action.PageParams["vchcode"]=dataRow.GetValue<string>("vchcode");
        action.PageParams["vchtype"]=dataRow.GetValue<string>("vchtype");
        action.PageParams["table"]=dataRow.GetValue<string>("table");
        // All table codes of rows that share this voucher code are passed, so the dialog sees
        // every line of the voucher.
        action.PageParams["tables"]=this.GetTables(dataRow.GetValue<string>("vchcode"));

        // In per-goods mode the line's dlyorder identifies the row. In per-voucher mode the
        // voucher type is sent in its place.
        action.PageParams["dlyorder"]=PageParams.GetValue<string>("cmode")=="S"?dataRow.GetValue<string>("dlyorder"):dataRow.GetValue<string>("vchtype");

        //执行模态化
        action.ExecuteModal();
        // The grid reloads only when the dialog is confirmed with OK.
        action.Form.Ok+=(sender1,e1) => {
            RefreshGridPage();
        };
    }

    /// <summary>
    /// 批量组号设置
    /// </summary>
    void DoSetGroupId(object sender,EventArgs e) {
        // Asks about pending edits before opening the group dialog. Cancel leaves both the edits
        // and the dialog untouched.
        if(GridChanged) {
            string messageText="数据已改变是否保存？";
            string[] customButtonTexts=new string[] { "是(Y)","否(N)","取消(C)" };
            bool defaultButtonResult=true;
            Galbenia.Windows.Common.MessageBoxAskClosedHandler closed=delegate(int oaction) {
                //保存
                if(oaction==0) {
                    //组建参数入库

                    var list=CreateList(changeList);
                    base.Service.SaveChange(list,() => {
                        DoSetGroupIdCreat();
                        GridChanged=false;
                        this.changeList.Clear();
                    });
                }
                else if(oaction==1) {
                    DoSetGroupIdCreat();
                    GridChanged=false;
                    this.changeList.Clear();
                }
            };


            GraspMessageBox.Ask(messageText,customButtonTexts,defaultButtonResult,closed);
        }
        else {
            DoSetGroupIdCreat();
        }
    }

    //得到对账单号与列表
    private string GetTables(string vchcode) {
        // Builds, from the grid's SaveData, the table code of every row whose vchcode matches,
        // each followed by a comma. For example, rows with tables a and b give "a,b,".
        string tables="";
        var datsource=((DataGrid)MainForm.Grid).SaveData();
        foreach(IHashObject item in datsource) {
            if(item.GetValue<string>("vchcode")==vchcode) {
                tables=tables+item.GetValue<string>("table")+",";
            }
        }
        tables.Substring(0,tables.Length-2);

        return tables;
    }

    /// <summary>
    /// 表格行着色
    /// </summary>
    void DoRowRendering(object sender,DataGridRowRenderingEventArgs e) {

        // Colours each row as it is drawn. Rows flagged red (rowfontcolor "T") get red text, but a
        // tagged row's blue overrides that red, because blue is applied second.
        var rowData=(Carpa.Collections.IHashObject)e.RowData;
        if(rowData==null) {
            return;
        }
        //负商品数量字体标红色
        bool taxpriceIsRed=rowData.GetValue<string>("rowfontcolor")=="T"?true:false;
        //开票标记字体是蓝色
        bool invocetotalIsBule=rowData.GetValue<string>("dinvocetag")=="√"?true:false;

        if(taxpriceIsRed)//如果红色把字体变红
        {
            e.TextColor="red";
        }
        if(invocetotalIsBule)//如果蓝色把字体变蓝
        {
            e.TextColor="blue";
            // Drawing a tagged row also makes the invoice-amount column editable for the whole
            // grid, and the comment column too in "S" mode. DoBeginEdit still limits editing per
            // row.
            MainForm.Grid.FindColumn("invocetotal").IsReadOnly=false;
            if(PageParams.GetValue<string>("cmode")=="S") {
                MainForm.Grid.FindColumn("comment").IsReadOnly=false;
            }
        }

        //组号排序时按组号奇偶交替设置背景色
        int Group=rowData.GetValue<int>("wldzgroup");
        // Group shading applies only while "group ordering" is checked, and only to rows with a
        // non-zero group.
        if(MainForm.FindControl<CheckBox>("Group").IsChecked&&Group!=0) {
            // Adjacent group numbers alternate colours. Group 4 gives (4+1)%2=1 and "d7f2fb",
            // group 3 gives 0 and "fffee1". Because C# keeps the sign of %, group -2 gives -1 and
            // the third colour.
            int flag=(Group+1)%2;

            if(flag==1) {
                e.BackColor="d7f2fb";
            }
            else if(flag==0) {
                e.BackColor="fffee1";
            }
            else if(flag==-1) {
                e.BackColor="#663399";
            }
        }



    }

    /// <summary>
    /// 为了非本次修改的单据不被改变
    /// </summary>
    void DoBeginEdit(object sender,DataGridCellBeginEditEventArgs e) {
        // Decides whether an edit may start. With no bind snapshot yet, or a selected index beyond
        // it, the method returns without cancelling, so the edit goes ahead.
        if(this.initiList==null) {
            return;
        }
        if(MainForm.Grid.SelectedRowIndex>=this.initiList.Count) {
            return;
        }
        var rowdata=((DataGrid)MainForm.Grid).SelectedRowData;
        if(rowdata==null) {
            return;
        }
        // Every other cell edit is cancelled, which covers all non-invoice columns and any row
        // that isn't both tagged and flagged readonly "1".
        if(rowdata.GetValue<string>("dinvocetag")=="√"&&((DataGrid)MainForm.Grid).SelectedRowData.GetValue<string>("readonly")=="1"
            &&(e.Column.DataField=="dinvocetag"||e.Column.DataField=="invocetotal"||e.Column.DataField=="comment"))//已标记且允许修改时才可编辑开票相关列
        {
            return;
        }
        else {
            e.Cancel=true;
        }
    }

    /// <summary>
    /// After each bind, refreshes the preceding-balance label, snapshots the rows for
    /// DoInvoceTotalChange, re-applies the goods-code column settings in "S" mode, and restores
    /// focus.
    /// </summary>
    void DoAfterDataBind(object sender,EventArgs e) {
        // Preceding balance is the balance before the first row: rbalance - radd + rdec. For
        // example, 500 - 200 + 50 = 350. With no rows the label shows "0".
        Carpa.Collections.IHashObject rowee=((DataGrid)MainForm.Grid).FindRowData(0);
        if(rowee==null) {
            ((TextLabel)Form.FindControl<TextLabel>("Total")).Text="0";
        }
        else {
            ((TextLabel)Form.FindControl<TextLabel>("Total")).Text=FormatData.FormatTotal(rowee.GetValue<decimal>("rbalance")-rowee.GetValue<decimal>("radd")+rowee.GetValue<decimal>("rdec")).ToString();
        }

        // initiList is indexed by grid row position, so DoBeginEdit and DoInvoceTotalChange
        // compare the selected row with the row at the same index as it was at bind time.
        initiList=Clone(((DataGrid)MainForm.Grid).SaveData());
        if(PageParams.GetValue<string>("cmode")=="S") {
            CarpaClient.Common.ReportCommon.IsGetUserCode(MainForm);
            var column=((DataGrid)MainForm.Grid).FindColumn("ptypeid_pusercode");
            if(column!=null) {
                column.AllowHide=false;
            }
        }
        //focus
        MainForm.Dispatcher.BeginInvoke(delegate {
            MainForm.Grid.FindColumn("gatherbtypeusecode").Focus();
        });
        // After a contact-type switch, focus goes to the mode drop-down, then the flag is cleared
        // so later binds don't repeat this.
        if(isSelectChange) {
            MainForm.FindControl<DropDownEdit>("ContactType").Focus();
            isSelectChange=false;
        }
       
    }

    /// <summary>
    /// Sets the preceding balance in the same way as DoAfterDataBind and keeps the goods-code
    /// column from being hidden. When the page was opened with firstopen=1 and returned no records,
    /// the form closes itself.
    /// </summary>
    void DoLoaded(object sender,EventArgs e) {
        Carpa.Collections.IHashObject rowee=((DataGrid)MainForm.Grid).FindRowData(0);
        if(rowee==null) {
            ((TextLabel)Form.FindControl<TextLabel>("Total")).Text="0";
        }
        else {
            ((TextLabel)Form.FindControl<TextLabel>("Total")).Text=FormatData.FormatTotal(rowee.GetValue<decimal>("rbalance")-rowee.GetValue<decimal>("radd")+rowee.GetValue<decimal>("rdec")).ToString();
        }


        var column=((DataGrid)MainForm.Grid).FindColumn("ptypeid_pusercode");
        if(column!=null) {
            column.AllowHide=false;
        }
        //首次打开没有数据时关闭窗体
        if(((DataGrid)MainForm.Grid).RecordCount<1&&PageParams.GetValue<int>("firstopen")==1) {
            ((Form)MainForm).Close();
        }
    }
    /// <summary>
    /// Prepares the data before it is bound: quantity and unit handling in "S" mode, updating
    /// trading-unit names, turning empty amounts into 0, choosing whether the preceding balance is
    /// shown, showing the empty-period message, and making the grid read-only when it is empty.
    /// </summary>
    void DoBeforDataBind(object sender,EventArgs e) {
        //单据红蓝单特殊显示及成本价处理
        if(PageParams.GetValue<string>("cmode")=="S") {
            CarpaClient.Common.ReportCommon.NewAddUnitQtyUrateColumn(sender,"unitqty","qty",-1,1);
        }
        //往来对账客户 供应商发生变化
        CarpaClient.Common.ReportCommon.WldzChangeFullname(MainForm.Grid);

        //由于成本价不显示，为了汇总时候可以相加，在此值为空时赋值0
        CarpaClient.Common.ReportCommon.ReplaceToHideCostTotal(MainForm.Grid,new string[] { "taxprice","radd","rdec","rbalance","uninvocetotal","price","discountprice" });
        //只有过滤条件是【全部显示】或【不显示红冲单据】的时候才会显示此前余额
        if((PageParams.GetValue<string>("vtypeid")!="00000"&&PageParams.GetValue<string>("vtypeid")!=string.Empty)
            ||(PageParams.GetValue<string>("etypeid")!="00000"&&PageParams.GetValue<string>("etypeid")!=string.Empty)) {
            // When a voucher type or employee condition other than "00000" narrows the query, the
            // preceding balance is hidden whatever the filter.
            MainForm.FindControl<TextLabel>("Total").IsVisible=false;
        }
        else if(Convert.ToInt32(MainForm.FindControl<DropDownEdit>("Filter").Value)==0
        ||Convert.ToInt32(MainForm.FindControl<DropDownEdit>("Filter").Value)==3) {
            MainForm.FindControl<TextLabel>("Total").IsVisible=true;
        }
        else {
            MainForm.FindControl<TextLabel>("Total").IsVisible=false;
        }

        //当此时间段没有往来弹出该窗口
        if(((DataGrid)MainForm.Grid).RecordCount<1&&ltp!=1) {
            ((TextLabel)Form.FindControl<TextLabel>("Total")).Text="0";
            // The message is shown once, then ltp=1 suppresses it until an action resets ltp.
            CarpaClient.GraspMessageBox.Show("该时段内无任何往来！");
            ltp=1;
        }

        //没有数据时表格只读
        if((MainForm.Grid).RowCount<=0) {
            (MainForm.Grid).IsReadOnly=true;
        }
        else {
            (MainForm.Grid).IsReadOnly=false;
        }

    }
    /// <summary>
    /// In "S" mode, fills each row's uname from the unit lookup by goods id and unit number, so the
    /// unit column shows a name instead of a number.
    /// </summary>
    void DoBeforeBind(object sender,EventArgs e) {
        //根据计量单位包上单位名称
        if(PageParams.GetValue<string>("cmode")=="S") {
            IList list=((DataGrid)(sender as XWGrid)).DataSource;
            foreach(IHashObject item in list) {
                var ptypeid=item.GetValue<string>("ptypeid");
                var unit=item.GetValue<int>("unit");
                item["uname"]=ClientBillUtils.GetUnitBaseInfo("name",ptypeid,unit);

            }
        }
    }
    #endregion

    #region---页面数据的处理变化映像
    /// <summary>
    /// 克隆list中的对账标记
    /// </summary>
    IList Clone(IList list) {
        // Builds a new list from each row's Clone(), giving initiList its own row objects to read
        // the as-bound values from.
        IList result=new List<IHashObject>(list.Count);
        foreach(IHashObject item in list) {
            result.Add(item.Clone());
        }
        return result;
    }
    /// <summary>
    /// 点击开票标记，开票标记有变化
    /// </summary>
    void DoInvoceTagClick(object sender,EventArgs e) {
        // Toggles the reconciliation tag on the selected row. Nothing happens with no selection or
        // for freight (e) and processing-fee (j) rows.
        if(((DataGrid)MainForm.Grid).SelectedRowIndex==-1)
            return;
        var rowdata=((DataGrid)MainForm.Grid).SelectedRowData;
        if(rowdata==null) {
            return;
        }
        //运费与加工费不可标记
        if(rowdata.GetValue<string>("table")=="e"||rowdata.GetValue<string>("table")=="j") {
            return;
        }
        //在未标记的情况下红色字体的行不能进行标记；
        if(string.IsNullOrEmpty(rowdata.GetValue<string>("dinvocetag"))&&rowdata.GetValue<string>("rowfontcolor")!="T") {
            // Only an untagged row that isn't red can be marked. Marking opens the invoice amount
            // column for editing, and the comment column too in "S" mode.
            rowdata["dinvocetag"]="√";
            MainForm.Grid.FindColumn("invocetotal").IsReadOnly=false;
            if(PageParams.GetValue<string>("cmode")=="S") {
                MainForm.Grid.FindColumn("comment").IsReadOnly=false;
            }

        }
        else {
            //取消标记切换时把只能输入的开票金额修改为空--如果金额非空才弹出框
            if(Convert.ToDecimal(rowdata["invocetotal"])!=0) {
                // Removing a tag from a row with a non-zero invoice amount needs confirmation. If
                // the user confirms, the callback clears the tag, sets the amount to 0, and reruns
                // DoInvoceTotalChange so uninvocetotal is recalculated.
                string  StrCancelBillingLabel = "如果取消标记，开票金额将被清零！是否继续？";
                Galbenia.Windows.Common.MessageBoxConfirmClosedHandler messageboxclosed = delegate(bool onOK)
                {
                    if(!onOK)
                        return;
                    #region---//去除对账标记和开票金额
                    rowdata ["dinvocetag"] = string.Empty ;
                    rowdata["invocetotal"]=0;
                    DoInvoceTotalChange(MainForm.Grid,null);
                    #endregion
                };
                GraspMessageBox.Confirm(StrCancelBillingLabel, messageboxclosed);
            }
            else {
                // With a zero invoice amount the tag is cleared directly. An untagged red row also
                // reaches this branch and simply stays untagged.
                rowdata["dinvocetag"]=string.Empty;
            }

        }
        // The row is recorded as changed and redrawn whichever branch ran.
        GridChanged=true;
        SaveChangeList(rowdata);
        ((DataGrid)MainForm.Grid).ModifyRowData(((DataGrid)MainForm.Grid).SelectedRowIndex,rowdata);
    }
    /// <summary>
    /// 改变开票金额
    /// </summary>
    void DoInvoceTotalChange(object sender,ColumnChangeEventArgs e) {

        // Validates and applies a new invoice amount. It uses the bind-time snapshot row at the
        // same index, whose absolute total and original invoice amount are the reference values.
        if(((DataGrid)MainForm.Grid).SelectedRowIndex>=this.initiList.Count) {
            return;
        }
        var initirowdata=(Carpa.Collections.IHashObject)this.initiList[((DataGrid)MainForm.Grid).SelectedRowIndex];
        decimal total=(decimal)Math.Abs(initirowdata.GetValue<decimal>("total"));//原始总金额
        decimal originalTotal=initirowdata.GetValue<decimal>("invocetotal",0); //db原始开票金额
        var rowdata=((DataGrid)MainForm.Grid).SelectedRowData;  //画面数值
        //按单据对账时不允许录入部分开票金额
        if(PageParams.GetValue<string>("cmode")=="D")
            if(rowdata.GetValue<decimal>("invocetotal")!=originalTotal&&rowdata.GetValue<decimal>("invocetotal")!=0&&total-
                rowdata.GetValue<decimal>("invocetotal")!=0) {
                // In per-voucher mode only three amounts are accepted: the original amount, 0, or
                // the full absolute total. Example: total 1000, original 0, input 400 is reverted
                // to 0 and the error is reported, while 0 or 1000 is accepted.
                rowdata["invocetotal"]=originalTotal;
                ((DataGrid)MainForm.Grid).ModifyRowData(((DataGrid)MainForm.Grid).SelectedRowIndex,rowdata,true);
                Galbenia.Windows.Common.UIUtils.CheckError(true,"不允许录入部分开票金额！");
            }

        //开票金额改变后计算未开票金额
        decimal temp=(decimal)(Math.Abs(rowdata.GetValue<decimal>("radd"))+Math.Abs(rowdata.GetValue<decimal>("rdec"))-Math.Abs(rowdata.GetValue<decimal>("invocetotal")));
        // Uninvoiced amount = |radd| + |rdec| - |invocetotal|. For example, radd 1000, rdec 0 and
        // invoice 400 give 600.
        rowdata["uninvocetotal"]=temp;
        GridChanged=true;
        SaveChangeList(rowdata);
        ((DataGrid)MainForm.Grid).ModifyRowData(((DataGrid)MainForm.Grid).SelectedRowIndex,rowdata,true);

        //合计时修改
        CarpaClient.Common.ReportCommon.ReplaceToHide(MainForm.Grid,new string[] { "taxprice","radd","rdec","rbalance","uninvocetotal","price","discountprice" });

    }
    /// <summary>
    /// Any comment edit on the selected row marks the page as changed and queues the row. Nothing
    /// happens when no row is selected.
    /// </summary>
    void DoCommentChange(object sender,ColumnChangeEventArgs e) {
        var rowdata=((DataGrid)MainForm.Grid).SelectedRowData;
        if(rowdata==null) {
            return;
        }
        GridChanged=true;
        SaveChangeList(rowdata);
    }
    /// <summary>
    /// 配置过滤项
    /// </summary>
    void DoFilterConfig() {
        // The code-switch button is shown only in per-goods mode. The filter list is then rebuilt,
        // which also resets its selection.
        if(PageParams.GetValue<string>("cmode")=="S") {
            ((Control)MainForm.FindControl<GraspControls.AlsaLixageButton>("CodeSwith")).IsVisible=true;
        }
        else {
            ((Control)MainForm.FindControl<GraspControls.AlsaLixageButton>("CodeSwith")).IsVisible=false;
        }
        LoadFilterItems();
    }
    void GetintCompareTagValue() {
        // Maps the filter position to invoceTag. Index 0 ("show all") or no selection gives
        // "DoNotCare", and any other index n gives n-1. For example, index 2 gives "1" and index 5
        // gives "4".
        int index=Form.FindControl<DropDownEdit>("Filter").SelectedIndex;
        if(index==0||index==-1) {
            PageParams["invoceTag"]="DoNotCare";
        }
        else {
            PageParams["invoceTag"]=(index-1).ToString();
        }
    }
    /// <summary>
    /// 加载过滤项
    /// </summary> 
    void LoadFilterItems() {
        // Refills the filter drop-down with six fixed options whose values 0 to 5 equal their
        // positions. GetintCompareTagValue relies on this order, and DoBeforDataBind relies on 0
        // and 3 being the filters that show the preceding balance.
        var drpDwn=Form.FindControl<DropDownEdit>("Filter");
        drpDwn.Items.Clear();

        ListItem item0=new ListItem();
        item0.Text="全部显示";
        item0.Value="0";
        drpDwn.Items.Add(item0);
        ListItem item1=new ListItem();
        item1.Text="显示无对账标记单据";
        item1.Value="1";
        drpDwn.Items.Add(item1);
        ListItem item2=new ListItem();
        item2.Text="显示有对账标记单据";
        item2.Value="2";
        drpDwn.Items.Add(item2);
        ListItem item3=new ListItem();
        item3.Text="不显示红冲单据";
        item3.Value="3";
        drpDwn.Items.Add(item3);
        ListItem item4=new ListItem();
        item4.Text="只显示完成开票单据";
        item4.Value="4";
        drpDwn.Items.Add(item4);
        ListItem item5=new ListItem();
        item5.Text="只显示未完成开票单据";
        item5.Value="5";
        drpDwn.Items.Add(item5);
        // Selecting index 0 after each refill means every mode switch returns the filter to "show
        // all".
        drpDwn.SelectedIndex=0;
    }

    #endregion
}}
