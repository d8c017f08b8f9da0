/*
 * A product category tree grid. Initialize shows or hides the add, modify, delete, import and view
 * buttons from Limit flags, and each handler checks its own flag again with CheckError. Add,
 * modify and view open PtypeCategoryEditAction modally with optype "a", "m" or "v", then refresh
 * the grid. Delete asks for confirmation, then calls Service.doDel and refreshes the pager.
 * Expanding a node sends a "TreeExpand" command through the pager's RefreshState. The selection
 * helpers treat a typeid without its last five characters as its parent's id, and they keep chosen
 * ids in dic.
 */
using System.Collections.Generic; using System; using CarpaServer.Base.Proxy; using Galbenia.Windows.Controls; using System.ComponentModel;using Carpa.Collections; using Carpa.Net; using CarpaClient;using CarpaClient.Plug;using CarpaClient.Utils; using System.Text; using System.Windows; using Galbenia.Windows.Common; using Galbenia.Windows; using Carpa.Silverlight;using CarpaClient.ImportOCX;using System.Windows.Controls;using Galbenia.Windows.Gaml;using System.Xml.Serialization;using CarpaClient.Bill; using MessageBox = Galbenia.Windows.Common.MessageBox; using DataGrid = Galbenia.Windows.Controls.DataGrid; using ArrayList = System.Collections.ArrayList; namespace CarpaClient.Base{/// <summary>
///商品类别
/// </summary>
public class PtypeCategoryAction :
        ReportBasePager<PtypeCategoryForm, PtypeCategoryServiceProxy>
        {
    /// <summary>
    /// dic holds chosen typeid keys. doFilter clears it, doBindHistoryData marks rows found in it,
    /// ReMoveSon drops descendants from it, and CombineBaseInfo refuses to run while it is empty.
    /// RowData receives the joined ids and names built by CombineBaseInfo.
    /// </summary>
    private IDictionary<string,string> dic = new Dictionary<string, string>();    private IHashObject _RowData;    public IHashObject RowData    {        get { return _RowData; }        set { _RowData = value; }    }
    public override void Initialize()
    {
        base.Initialize();
        // A fresh object is created here so that CombineBaseInfo can write "typeid" and "fullname"
        // into it.
        RowData=new HashObject();
        // These buttons are hidden rather than disabled when a limit is not granted. The handlers
        // still check the same flags, because other paths such as double-click can reach them.
        this.Form.Add.IsVisible = Limit.LIMIT_BASE_GOODSTYPE_ADDNEW;
        this.Form.Modi.IsVisible = Limit.LIMIT_BASE_GOODSTYPE_EDIT;
        this.Form.Delete.IsVisible = Limit.LIMIT_BASE_GOODSTYPE_DELETE;
        this.Form.Import.IsVisible = Limit.LIMIT_BASE_GOODSTYPE_IMPORT;
        this.Form.View.IsVisible = Limit.LIMIT_BASE_GOODSTYPE;

    }
	/// <summary>
	///商品类别-添加按钮
	/// </summary>
	public void doAdd(object sender, EventArgs e)
	{
		// The selected row, when one is selected, becomes the edit page's parameters, so
		// optype and usercode are written into that same row object.
		UIUtils.CheckError(!Limit.LIMIT_BASE_GOODSTYPE_ADDNEW, "您没有添加商品类别权限！");
		PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeCategoryEditAction));
    	var data = this.Form.grid.SelectedRowData;
    	if (data != null) action.PageParams = data;
        action.PageParams["optype"] = "a";
		action.PageParams["usercode"] = ( data == null ? "" : data.GetValue<string>("usercode"));
		action.ExecuteModal();
		
		// The grid refresh is tied to the edit page closing.
		new ActionFormEvent().doClosedRefreshPage(Form.grid, action);    }    
    public void doDelete(object sender, EventArgs e)
    {
		UIUtils.CheckError(!Limit.LIMIT_BASE_GOODSTYPE_DELETE, "您没有删除商品类别权限！");
        var data =  this.Form.grid.SelectedRowData;
        if(data == null) return;
        String str;
        str = "删除当前类别后，此类别其他所引用的地方也会一起删除，确定要删除该类别资料吗？";
        MessageBox.ConfirmOk(str, () =>
        {
            // A non-zero "sonnum" marks a parent row. Such a row needs a second confirmation
            // before the same doDel call, so deleting a parent takes two OKs.
            if (data.GetValue<int>("sonnum") != 0)
            {
                String message = "父节点类别被删除时，该父节点下所有子节点均会被删除，是否继续？";
                MessageBox.ConfirmOk(message, () =>
                                                  {
                                                      Service.doDel (data, () =>
                                                                               {
                                                                                   MessageBox.Show("商品类别删除成功！", () =>
                                                                                                                             {
                                                                                                                                 // The page reloads only after the user dismisses the
                                                                                                                                 // success message.
                                                                                                                                 this.Form.grid.Pager.Refresh();
                                                                                                                             });

                                                                               });
                                                  });
            }
            else
            {
                Service.doDel (data, () =>
                {
                    MessageBox.Show("商品类别删除成功！", () =>
                    {
                        this.Form.grid.Pager.Refresh();
                    });

                });
            }
                    }
            );


    }    
    public void doModi(object sender, EventArgs e)
    {
		UIUtils.CheckError(!Limit.LIMIT_BASE_GOODSTYPE_EDIT, "您没有修改商品类别权限！");
        IHashObject row = this.Form.grid.SelectedRowData;
        if(row == null)return;
        int index = this.Form.grid.SelectedRowIndex;
        PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeCategoryEditAction));
        // "optype" is set first, and the selected row's fields are then copied into the edit
        // page's parameters.
        action.PageParams["optype"] = "m";
        row.CopyTo(action.PageParams);
        action.ExecuteModal();        
		// When the edit form closes, the grid reloads the current page using this page's own
		// PageParams.
		action.Form.Closed+=(sender1,e1)=>{
                                    this.Form.grid.Pager.RefreshPage(PageParams);
                            };
    } 
    
    /// <summary>
    /// Joins the selected rows into a comma list of ids and names. Each selected typeid is appended
    /// unless it starts with the most recently appended id, so descendants of an id already taken
    /// are skipped. This relies on children following their parent in the selection. Example: ids
    /// 00001, 0000100001, 00002 give "00001,00002".
    /// </summary>
    private void CombineBaseInfo()
    {
        UIUtils.CheckError(dic.Keys.Count == 0, "请选择基本信息！");
        var list = this.Form.grid.SelectedItems;
        string str = "";
        string strname = "";
        string len = "";
        for (int i = 0; i < list.Count; i++)
        {
            var row = list[i] as IHashObject;
            string temp = row.GetValue<string>("typeid");
            if (len == "")
            {
                len = row.GetValue<string>("typeid");
                str = len;
                strname = row.GetValue<string>("fullname");
            }
            else if (temp != len)
            {
                // Because the comparison is only against the last appended id, a child row is
                // dropped only while its own parent is the current anchor.
                if (!temp.StartsWith(len))
                {
                    str += "," + temp;
                    strname += "," + row.GetValue<string>("fullname");
                    len = temp;
                }
                else
                {
                    continue;
                }
            }
        }
        RowData["typeid"] = str;
        RowData["fullname"] = strname;
    }    
    /// <summary>
    /// Resets the chosen ids, then reloads the pager with an empty filter value.
    /// </summary>
    internal void doFilter(object sender, EventArgs e)
    {
        dic.Clear();
        string str = "";
        IHashObject pagerdata = new HashObject();
        pagerdata["filter"] = str;
        this.Form.grid.Pager.Refresh(pagerdata);
    }    
    internal void doBindHistoryData(object sender, EventArgs e)
    {
        if (dic.Keys.Count == 0) return;
        // This runs after the grid is bound, and marks rows as selected when their own typeid or
        // their parent's id is in dic.
        System.Collections.IList list = (sender as DataGrid).DataSource;
        string key;
        foreach (IHashObject obj in list)
        {
            key = obj.GetValue<string>("typeid");
            // Every typeid must have at least five characters. A shorter one makes Substring
            // throw.
            key = key.Substring(0, key.Length - 5);

            if (dic.ContainsKey(obj.GetValue<string>("typeid")))
            {
                obj["selected"] = true;
            }
            else if (dic.ContainsKey(key))
            {
                obj["selected"] = true;
            }

        }

    }    
    /// <summary>
    /// Returns true for a parent row, unless the page was opened with "isselectfather" set to true.
    /// </summary>
    private bool CheckSelectFather(IHashObject data)
    {
        return (data.GetValue<int>("sonnum", 0) > 0
                && this.PageParams.GetValue<bool>("isselectfather", false) == false);
    }    
    /// <summary>
    /// Scans forward from the selected row and sets "selected" on each following row whose typeid
    /// starts with the parent's id. The scan stops at the first row that does not match. The
    /// selected row matches itself, so it is set too. The scan relies on descendants sitting
    /// directly below their parent.
    /// </summary>
    private void SelectFather(IHashObject data,bool ifcheck)
    {
        if (data.GetValue<int>("sonnum", 0) > 0)
        {
            string fullid = data.GetValue<string>("typeid");
            for (int i = this.Form.grid.SelectedRowIndex; i < this.Form.grid.RecordCount; i++)
            {
                IHashObject row = this.Form.grid.GetRowData(i);
                    string typeid = row.GetValue<string>("typeid");
                    if(typeid.StartsWith(fullid))
                    {
                        row["selected"] = ifcheck;
                        this.Form.grid.ModifyRowData(i, row);
                    }
                    else
                    {
                             break;
                    }
            }
        }
    }    
    /// <summary>
    /// Walks backward from the selected row and clears "selected" on each row whose id is a prefix
    /// of this one, which means ancestors and the row itself. Siblings under the same parent are
    /// skipped, and the walk stops at anything else. Example: for 0000100002 the parent id is
    /// 00001. Row 0000100001 is skipped, and row 00001 is cleared.
    /// </summary>
    private void CancelSon(IHashObject data)
    {
        string fullid = data.GetValue<string>("typeid");
        // Ids shorter than ten characters have no parent level to clear, so the method returns
        // early.
        if (fullid.Length < 10) return;
        string partid = fullid.Substring(0, fullid.Length - 5);
        for (int i = this.Form.grid.SelectedRowIndex; i >= 0; i--)
        {
            IHashObject row = this.Form.grid.GetRowData(i);
            string typeid = row.GetValue<string>("typeid");
            if (fullid.StartsWith(typeid))
            {
                row["selected"] = false;
                this.Form.grid.ModifyRowData(i, row);
            }
            else 
            {
                if (typeid.StartsWith(partid))
                {
                    continue;
                }
                break;
            }
        }
    }    
    
    public void doRowDoubleClick(object sender, EventArgs e)
    {
        IHashObject row = this.Form.grid.SelectedRowData;
        if (row == null) return;

        // A leaf or an already expanded node opens for editing, or for viewing if only view is
        // allowed. A collapsed parent is expanded instead.
        if (row.GetValue<int>("sonnum") == 0 || row.GetValue<bool>("isexpand") == true)
        {
            if (Limit.LIMIT_BASE_GOODSTYPE_EDIT)
                doModi(sender, e);
            else if (Limit.LIMIT_BASE_GOODSTYPE)
                doView(sender, e);
        }
        else
        {
            doOpenCur(sender, e);
        }
    }    
    public void doRowMouseEnter(object sender,
                                            DataGridRowMouseEnterEventArgs e)
    {
        bool isEdit = Limit.LIMIT_BASE_GOODSTYPE_EDIT;
        // The tooltip helper is told whether the user may edit categories.
        new SetTipBaseTraveler(isEdit).SetTipBase(sender, e);
    }    
    
    /// <summary>
    /// Removes from dic every key that is longer than this row's typeid and starts with it.
    /// </summary>
    private void ReMoveSon(IHashObject row)
    {
        if (row.GetValue<int>("sonnum", 0) == 0) return;
        string fullid = row.GetValue<string>("typeid");
        int len = fullid.Length;
        var keys = dic.Keys;
        System.Collections.ICollection co = keys as System.Collections.ICollection;
        ArrayList al = new ArrayList();
        string key;
        foreach (var o in co)
        {
            key = (string)o;
            if (key.Length > len)
            {
                if (fullid == key.Substring(0, len))
                    al.Add(key);
            }
        }
        // The keys are first collected into a separate list, because removing from a Dictionary
        // while enumerating its keys throws InvalidOperationException.
        foreach (var o in al)
        {
            key = (string)o;
            dic.Remove(key);
        }

    }    
    internal void doOpenCur(object sender, EventArgs e)
    {
        IHashObject par = new HashObject();
        IHashObject data = this.Form.grid.SelectedRowData;
        if (data == null) return;
        // Leaves and nodes that are already expanded have nothing to open, so the method returns.
        if (data.GetValue<int>("sonnum") == 0) return;
        if (data.GetValue<bool>("isexpand")) return;
        var level = data.GetValue<int>("rowlevel");
        var o = data["typeid"];
        par["selectfildvalue"] = o.ToString();
        par["isExpand"] = true;
        par["ExpandDataField"] = "typeid";
        // The pager receives the node's typeid as the expand value, "typeid" as the field to
        // match, and the row's level.
        par["level"] = level;

        IHashObject dataState = new HashObject();
        dataState["Command"] = "TreeExpand";
        dataState["Data"] = par;
        this.Form.grid.Pager.RefreshState(dataState);

        
    }    
    internal void doOpenAll(object sender, EventArgs e)
    {
        IHashObject par = new HashObject();
        IHashObject data = this.Form.grid.SelectedRowData;
        if (data == null) return;
        var level = data.GetValue<int>("rowlevel");
        var o = data["typeid"];
        par["selectfildvalue"] = o.ToString();
        par["isExpand"] = true;
        par["ExpandDataField"] = "typeid";
        par["level"] = level;
        // Unlike doOpenCur, this skips the leaf and expanded checks and adds "expandall".
        par["expandall"] = true;

        IHashObject dataState = new HashObject();
        dataState["Command"] = "TreeExpand";
        dataState["Data"] = par;
        this.Form.grid.Pager.RefreshState(dataState);
    }    
	/// <summary>
	///回车
	/// </summary>
	internal void doEnterPress(object sender, CancelEventArgs e)
	{
        doRowDbClick(sender, e);
	}   
    internal void doRowDbClick(object sender, EventArgs e)
    {
        if (this.PageParams.GetValue<bool>("ismore")) return;
        IHashObject data = this.Form.grid.SelectedRowData;
        if (data == null) return;
    }    
	public void doImport(object sender, EventArgs e)
	{
		UIUtils.CheckError(!Limit.LIMIT_BASE_GOODSTYPE_IMPORT, "您没有商品类别导入权限！");
		ImportUtils.SendConfigData("商品类别导入模板.xml", null);
		// The grid reloads right after the import template config is sent.
		this.Form.grid.Pager.Refresh();
	}    
    public override bool ExportLimit()
    {        return Limit.LIMIT_BASE_GOODSTYPE_EXPORT;
    }    
    /// <summary>
    /// Print availability comes from the category print flag, just as export comes from the export
    /// flag.
    /// </summary>
    public override bool PrintLimit()
    {        return Limit.LIMIT_BASE_GOODSTYPE_PRINT;
    }    
	internal void doView(object sender, EventArgs e)
	{
		UIUtils.CheckError(!Limit.LIMIT_BASE_GOODSTYPE, "您没有查看商品类别权限！");
		IHashObject row = this.Form.grid.SelectedRowData;
		if(row == null)return;
		int index = this.Form.grid.SelectedRowIndex;
		PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeCategoryEditAction));
		action.PageParams["optype"] = "v";
		// This follows the same flow as doModi, but with optype "v" and gated by the view limit.
		row.CopyTo(action.PageParams);
		action.ExecuteModal();        
		action.Form.Closed+=(sender1,e1)=>{
			this.Form.grid.Pager.RefreshPage(PageParams);
		};
	}    internal void doGridRowSelectChanged(object sender, EventArgs e)
    {
        // ShowCurrent is enabled only for rows that have children. With no selection, the button
        // keeps its previous state.
        if (this.Form.grid.SelectedRowData == null) return;
        if (this.Form.grid.SelectedRowData.GetValue<int>("sonnum") > 0)
            this.Form.ShowCurrent.IsEnabled = true;
        else
            this.Form.ShowCurrent.IsEnabled = false;
    }
    public PtypeCategoryAction(PtypeCategoryForm form):base(form)
    {
    }
    public PtypeCategoryAction():base()
    {
    }
    protected override PtypeCategoryForm CreateForm()
    {
        return GamlReader.LoadForm<PtypeCategoryForm>("Base/PtypeCategory.gaml");
    }
   }}
