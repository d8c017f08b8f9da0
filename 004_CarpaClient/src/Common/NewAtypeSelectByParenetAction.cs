/*
 * Implements a picker for account types in a layered grid. A row with sonnum 0 is a leaf and can
 * be chosen; any other row opens its next layer. The form's ifmult field selects the mode: "False"
 * returns one row in selectedData and ReturnRowData, and any other value returns the grid's ticked
 * rows. doLayerChanging blocks moving down from a leaf, doCheckSelect refuses ticks on parent
 * rows, and doFilter disables layer navigation and merges the form's data into PageParams with
 * parid cleared.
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



using CarpaServer.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
  public class NewAtypeSelectByParenetAction : PageAction<NewAtypeSelectByParenetForm, NewAtypeSelectByParenetServiceProxy>
  {
   #region 自定义区域
 /// <summary>
 /// This holds the chosen rows for the caller; in multi mode it may be replaced by the grid's own
 /// ticked list.
 /// </summary>
 public System.Collections.IList selectedData = new Carpa.Collections.HashObjectList();
 
 private Carpa.Collections.IHashObject rowdata;

       
 public IHashObject ReturnRowData
 {
 get { return rowdata; }
 set { rowdata = value; }
 }
       

#endregion

   public NewAtypeSelectByParenetAction(NewAtypeSelectByParenetForm form)
   : base(form)
   {
   }
   
   public NewAtypeSelectByParenetAction()
   {
   }
   
   protected override NewAtypeSelectByParenetForm CreateForm()
   {
    return GamlReader.LoadForm<NewAtypeSelectByParenetForm>
    ("Common/NewAtypeSelectByParenet.gaml");
   }
   public override void Initialize()
   {
   
   base.Initialize();
   
   }   
    #region 事件区域
    public void doRowDbl_Click(object sender, EventArgs e)
    {

         UIUtils.CheckError(Form.grid.SelectedRowData == null, "请先选择一个类型!");
         // sonnum is parsed as an int, so a value that is not numeric would throw here.
         if (Convert.ToInt32(Form.grid.SelectedRowData["sonnum"].ToString()) > 0)
         {
            Form.btnNext.DoClick();
         }
         else
         {
             UIUtils.CheckError(Form.grid.SelectedRowData == null, "请先选择一个类型!");
             selectedData.Add(Form.grid.SelectedRowData);
             ReturnRowData = Form.grid.SelectedRowData;
             // In single mode the chosen leaf is set both in the list and in ReturnRowData.
             Form.DoOk();
         }
        

    }

    public void doLayerChanging(object sender, XWGridLayerChangingEventArgs e)
    {

       
        // Only moving down is checked, and moving down from a leaf row is cancelled because it has
        // no child layer; moving up is never blocked.
        if (e.IsNext)
        {
            IHashObject rowdata = (IHashObject)e.RowData;
            if (Convert.ToInt32(rowdata["sonnum"].ToString()) == 0)
            {
                e.Cancel = true;
            }
        }
        
    }

    public void doFilter(object sender, EventArgs e)
    {
        IHashObject data = Form.SaveData();
        Form.btnNext.IsEnabled = false;
        Form.btnPre.IsEnabled = false;
        data["parid"] = string.Empty;
        // CopyTo writes the form's data and the empty parid into PageParams, so these values
        // remain for later refreshes.
        data.CopyTo(PageParams);    
        Form.grid.Pager.Refresh(PageParams);  
   
    }

    public void doBtnSelectClick(object sender, EventArgs e)
    {
        // Only the exact text "False" takes the single path; any other value is handled as multi
        // mode.
        if (Form.ifmult.Value.ToString() == "False")
        {
            doRowDbl_Click(sender, e);
        }
        else
        {

            UIUtils.CheckError(Form.grid.SelectedItems.Count == 0, "请先选择一个类型!");


            if (Form.grid.SequenceSelectedItems!=null&&Form.grid.SequenceSelectedItems.Count!=0)
            {
                // When rows were ticked in sequence, that list replaces selectedData, and the
                // current row is added to it if it was not ticked and is a leaf row.
                selectedData= Form.grid.SequenceSelectedItems;
            }


            // The current row is added only if it is an unticked leaf, so a row that is already
            // ticked is not added twice.
            if (!Form.grid.SelectedRowSelected && Form.grid.SelectedRowData != null && Form.grid.SelectedRowData["sonnum"].ToString() == "0")  selectedData.Add(Form.grid.SelectedRowData);

            Form.DoOk();
           


        }
    }

    public void doCheckSelect(object sender, ColumnChangeEventArgs e) 
    {
        IHashObject rowdata = (IHashObject)e.RowData;
        if (rowdata == null) return;
        // Parent rows cannot be ticked; the tick is cancelled and a message is shown.
        if (rowdata["sonnum"].ToString() != "0")
        {
            MessageBox.Show("不允许选择父节点!");
            e.Cancel = true;
        }
    }

        #endregion
    }
}
