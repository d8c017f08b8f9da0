/*
 * Implements an account picker over a layered grid, in single mode or, when the page parameter
 * "ifmult" is "True", multiple mode. A row whose sonnum is "0" is a leaf and can be returned; any
 * other row leads into its next layer through btnNext. Chosen rows collect in ReturnRowDataList,
 * which Initialize and DoFormLoading reset and doFilter clears. strStockList is a running string
 * passed by ref to AtypeSelectorUtils as rows are ticked, and it is emptied on filter and after a
 * multi-mode confirm. Initialize also hides two columns for some bill types and shows the add
 * button according to the permission that matches the "type" parameter.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Windows.Controls;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Plug;

using CarpaClient.Base;
using CarpaClient.Common;


using CarpaServer.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
  public class AtypeColumnSelectorAction : PageAction<AtypeColumnSelectorForm, AtypeColumnSelectorServiceProxy>
  {
   #region 自定义区域
   private IHashObject rowdata;
   private IList rowDatasList;
       
 public IHashObject ReturnRowData
 {
 get { return rowdata; }
 set { rowdata = value; }
 }

 public IList ReturnRowDataList
 {
     get { return rowDatasList; }
     set { rowDatasList = value; }
 }

 /// <summary>
 /// This stores the add button's visibility after the permission check, so doFilter only shows the
 /// button again when the permission allowed it.
 /// </summary>
 bool btnAddVisible = true;
 /// <summary>
 /// A running text built by AtypeSelectorUtils from ticked or historical rows; it is passed by ref
 /// so the helpers can replace it.
 /// </summary>
 private string strStockList = "";
        #endregion

   public AtypeColumnSelectorAction(AtypeColumnSelectorForm form)
   : base(form)
   {
   }
   
   public AtypeColumnSelectorAction()
   {
   }
   
   protected override AtypeColumnSelectorForm CreateForm()
   {
    return GamlReader.LoadForm<AtypeColumnSelectorForm>("Common/AtypeColumnSelector.gaml");
   }
   public override void Initialize()
   {
        
        base.Initialize();        

        string columnArray = "158";
        string billTypeStr = base.PageParams.GetValue<int>("billtype").ToString();

        // This is a substring test on "158". For example, billtype 5 gives "5", which is contained
        // in "158", so both columns are hidden; billtype 2 leaves them shown.
        if (columnArray.Contains(billTypeStr))
        { 
            TextColumn columncidfullname = Form.grid.FindColumn("cidfullname") as TextColumn;
            XWNumberColumn columnbalance = Form.grid.FindColumn("balance") as XWNumberColumn;
            // FindColumn results are cast with "as", so a column that is missing or of another
            // type is skipped instead of failing.
            if (columncidfullname != null) columncidfullname.IsVisible = false;
            if (columnbalance != null) columnbalance.IsVisible = false;
        }
     

     //选择支出方式，选择收入方式，选择固定资产，选择银行账户

    bool isOwner = false;

    strStockList = "";

    if (base.PageParams.GetValue<string>("type") == "expense")
    {
        isOwner = Limit.LIMIT_EXPENSE_BASE_ADDNEW;
    }

    if (base.PageParams.GetValue<string>("type") == "income")
    {
        isOwner = Limit.LIMIT_INCOME_BASE_ADDNEW;
    }

    if (base.PageParams.GetValue<string>("type") == "capital")
    {
        isOwner = Limit.LIMIT_FIXED_BASE_ADDNEW;
    }

    // A missing or empty "type" is treated like "bank" and uses the bank add permission.
    if (base.PageParams.GetValue<string>("type") == "bank" || base.PageParams.GetValue<string>("type") == "zhuan_bank"
                        || string.IsNullOrEmpty(base.PageParams.GetValue<string>("type")))
    {
        isOwner = Limit.LIMIT_BANK_BASE_ADDNEW;
    }

   // The spacer is toggled with the button so no gap is left when the button is hidden.
   Form.btnAdd.IsVisible = isOwner;
   Form.HSpacerAdd.IsVisible = isOwner;

    string stockStr = base.PageParams.GetValue<string>("FilterStr");

    bool stockStrIsEmpty = string.IsNullOrEmpty(stockStr);

    // When a FilterStr is given, the layer navigation buttons are hidden; they are shown only
    // without one.
    Form.btnPre.IsVisible = stockStrIsEmpty;
    Form.btnNext.IsVisible = stockStrIsEmpty;


       btnAddVisible = Form.btnAdd.IsVisible;


       // Each Initialize starts a new empty result list, so no rows remain from an earlier
       // opening.
       ReturnRowDataList = new HashObjectList();

    }    


        #region 事件区域

        //双击
        public void doRowDblClick(object sender, EventArgs e)
    {
        // In single mode a leaf row is returned at once; for a parent row the next layer is opened
        // and the handler returns.
        if (base.PageParams.GetValue<string>("ifmult") != "True") 
        {
            // In single mode, a null selection falls to the else branch and clicks btnNext instead
            // of returning.
            if ((Form.grid.SelectedRowData != null) && (Form.grid.SelectedRowData["sonnum"].ToString() == "0"))
            {
                ReturnRowDataList.Add(Form.grid.SelectedRowData);
                Form.DoOk();
                return;
            }
            else
            {
                Form.btnNext.DoClick();                
                return;
            }
        }



        IHashObject IHrowdata = Form.grid.SelectedRowData;
        if (IHrowdata == null) return;
        // Multi mode: for a leaf, an unticked current row is added so that double-clicking returns
        // it without a tick. A ticked row is skipped here because the tick handler already passed
        // it to AddMoveData.
        if (IHrowdata["sonnum"].ToString() == "0")
        {
            if (!Form.grid.SelectedRowSelected)
            {
                ReturnRowDataList.Add(Form.grid.SelectedRowData);
            }

            Form.DoOk();
            strStockList = "";
        }
        else
        {
          // A parent row opens its child layer instead of being selected.
          Form.btnNext.DoClick();
        }

    }

    //选择
    public void doBtnSelectClick(object sender, EventArgs e)
    {
        if (base.PageParams.GetValue<string>("ifmult") != "True") 
        {
            if (Form.grid.SelectedRowData == null) return;
            if (Form.grid.SelectedRowData["sonnum"].ToString() != "0")
            {
                // In single mode, a parent row opens its next layer, and only a leaf is added and
                // returned.
                Form.btnNext.DoClick();
            }
            else
            {
                ReturnRowDataList.Add(Form.grid.SelectedRowData);
                Form.DoOk();
            }
        }
        else 
        {
            // Multi mode expects at least one row in ReturnRowDataList, which is filled by
            // ticking, double-clicking or doAddLeaf.
            UIUtils.CheckError(ReturnRowDataList.Count <= 0, "没有选中任何基本信息!");
             
            Form.DoOk();
            strStockList = "";
        }
    }

    //增加基本信息

    public void doAddAtype(object sender, EventArgs e)
    {              
        // The layer checks against these fixed ids run only when a row is selected; with no
        // selection, a null row is passed on to doAddBaseInfo.
        if (Form.grid.SelectedRowData != null)
        {
            UIUtils.CheckError(Form.grid.SelectedRowData.GetValue<string>("nparid").Equals("00001"), "此层不能添加账户");
            UIUtils.CheckError(Form.grid.SelectedRowData.GetValue<string>("nid").Equals("34"), "此层不能添加账户");
            UIUtils.CheckError(Form.grid.SelectedRowData.GetValue<string>("nid").Equals("39"), "此层不能添加账户");
        }

        BaseUtilsClient.doAddBaseInfo(this.Form, Form.grid.SelectedRowData, "Atype");
    }

    //过滤

    public void doFilter(object sender, EventArgs e)
    {

        // A new filter drops earlier selections, because the rows they came from may no longer be
        // shown.
        strStockList = "";
        ReturnRowDataList.Clear();
        string filter = Convert.ToString(Form.filter.Value);
        XWPrevLayerButton btnpre = Form.btnPre;
        XWNextLayerButton btnnext = Form.btnNext;
        // Layer navigation is shown only while the filter text is empty.
        btnpre.IsVisible = btnnext.IsVisible = (string.IsNullOrEmpty(filter) ? true : false);
        // The add button comes back only if the permission let it show in Initialize.
        if(btnAddVisible) Form.btnAdd.IsVisible = (string.IsNullOrEmpty(filter) ? true : false);

        IHashObject data = new HashObject();

        // nparid is cleared alongside the filter text in the refresh query.
        data["nparid"] = string.Empty;
        
        data["filter"] = filter;
        
        Form.grid.Pager.Refresh(data);

        // The grid's layer path is cleared after the refresh.
        Form.grid.ClearLayer();

        // With a filter active, both bulk-add buttons are hidden. Without one, they are shown only
        // in multi mode, and in single mode they stay as they were.
        if (!string.IsNullOrEmpty(filter)) {
            Form.btnAddLeaf.IsVisible = false;
            Form.btnAddType.IsVisible = false;
        }
        else {
            if (base.PageParams.GetValue<string>("ifmult") == "True") {
                Form.btnAddLeaf.IsVisible = true;
                Form.btnAddType.IsVisible = true;
            }
        }
    }






    public void doBindHistoryData(object sender, EventArgs e)
    {
        // strStockList goes by ref so the helper can update the running text.
        AtypeSelectorUtils.bindHistoryData(sender, ref strStockList);
    }



        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            //拒绝父节点的选择

            string tempStockList = "";

            IHashObject rowdata = (IHashObject)e.RowData;
            if (rowdata == null) return;
            // A parent row's tick is cancelled and a message is shown. A leaf's tick goes to
            // AddMoveData with the result list and to the temp-list builder.
            if (rowdata["sonnum"].ToString() != "0")
            {
                MessageBox.Show("不允许选择父节点!");
                e.Cancel = true;
            }
            else
            {
                AtypeSelectorUtils.AddMoveData(Form.grid, ReturnRowDataList, e);
                AtypeSelectorUtils.AddToTempResultList(Form.grid, e, ref strStockList, ref tempStockList, rowdata);
            }

        }


        public void doRowDbl_Click(object sender, EventArgs e)
        {
            // In single mode doRowDblClick decides alone, and the check below is skipped.
            if (base.PageParams.GetValue<string>("ifmult") != "True") 
            {
                doRowDblClick(sender, e);
                return;
            }
            IHashObject result = Form.grid.SelectedRowData;
            if (result == null) return;
            if (result["sonnum"].ToString() != "0")
            {
                Form.btnNext.DoClick();
            }
            else
            {
                doRowDblClick(sender, e);
            }

        }

    public void doAddType(object sender, EventArgs e)
    {
        IHashObject row = Form.grid.SelectedRowData;
        if (row == null) return;

        // Only a row with children can be added by type; a leaf gets the error message.
        UIUtils.CheckError(row["sonnum"].ToString() == "0", "该基本信息不是类别，请确认后重试!");

        // This writes parid into PageParams itself, so the value stays for any later use of
        // PageParams.
        base.PageParams["parid"] = row["ntypeid"];

        // The result comes back in a callback. A null or empty result leaves the dialog open;
        // otherwise the returned rows replace ReturnRowDataList and the dialog closes with OK.
        Service.GetAtypeAll(base.PageParams, result =>
        {
           if (result == null || result.Count == 0) return;
            ReturnRowDataList = result;
            base.Form.DoOk();
        });




    }

    public void doAddLeaf(object sender, EventArgs e)
    {

        if (Form.grid.SelectedRowData == null) return;

        // This ticks every unticked leaf among the current grid rows. Rows already ticked are
        // skipped, so they are not added to the list twice.
        for (int i = 0; i < Form.grid.RowCount; i++)
        {
            string tempStockList = "";

            if (Form.grid.FindRowData(i)["sonnum"].ToString() == "0" && !Form.grid.GetRowSelected(i))
            {
                Form.grid.SetRowSelected(i, true);

                // Each new tick is also added to the results and to strStockList, matching what
                // doCheckSelect does for a manual tick.
                ReturnRowDataList.Add(Form.grid.FindRowData(i));
                AtypeSelectorUtils.AddToTempResultList2(Form.grid, ref strStockList, ref tempStockList, Form.grid.FindRowData(i));
            }


        }
                
    }




    public void DoFormLoading(object sender, EventArgs e)
    {
        // The list and the running text are reset again when the form loads, in the same way as
        // Initialize.
        strStockList = "";
        ReturnRowDataList = new HashObjectList();
    }

    public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
    {
        // sonnum is read here as an int: more than 0 shows the drill-in tip, and 0 or less shows
        // the select tip.
        if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
            new SetTipCustomerTraveler("鼠标双击即可进入子层").SetTipCustomer(sender, e);
        else
            new SetTipCustomerTraveler("鼠标双击即选择该信息").SetTipCustomer(sender, e);
    }

    #endregion
    
  
  }
}
