/*
 * Lets the user pick several free items from a grid. doAdd puts the grid's selected items into the
 * form's list field and closes with OK. doFilter reloads the grid with the same text under both
 * "fullname" and "name" and hides layer navigation while text is present. The Enter key cancels
 * its default handling and runs doAdd.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using System.ComponentModel;
using Galbenia.Windows.Gaml;

using CarpaClient.Plug;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
  public class MultiItemSelectorAction : PageAction<MultiItemSelectorForm, MultiItemSelectorServiceProxy>
  {

   #region 自定义区域
   #endregion
   public MultiItemSelectorAction(MultiItemSelectorForm form)
   : base(form)
   {
   }
   
   public MultiItemSelectorAction()
   {
   }
   
   protected override MultiItemSelectorForm CreateForm()
   {
    return GamlReader.LoadForm<MultiItemSelectorForm>
    ("Common/MultiItemSelector.gaml");
   }
   public override void Initialize()
   {
   
   base.Initialize();
   
   }   
    #region 事件区域
    public void doAdd(object sender, EventArgs e)
    {
        IList select = Form.grid.SelectedItems;
        // A null or empty selection takes this branch before the list is written.
        if (select == null || select.Count == 0)
        {
            UIUtils.CheckError(true, "请选择自由项");
        }
        // The selected items are passed as they are to the list field, which is what the caller
        // gets after OK.
        Form.list.Value = select;
        Form.DoOk();
    }
    public void doFilter(object sender, EventArgs e)
    {
        string filter = Convert.ToString(Form.filter.Value);
        XWPrevLayerButton btnpre = Form.btnPre;
        XWNextLayerButton btnnext = Form.btnNext;
        // Navigation buttons are shown only when the filter text is empty.
        btnpre.IsVisible = btnnext.IsVisible = (string.IsNullOrEmpty(filter) ? true : false);
        IHashObject data = new HashObject();
        // One text is sent under two keys so that the page can match it on either name field.
        data["fullname"] = filter;
        data["name"] = filter;
        Form.grid.Pager.Refresh(data);
    }
    public void doEnterPress(object sender, CancelEventArgs e)
    {
        // Cancelling the key event stops the grid's own Enter handling before doAdd runs.
        e.Cancel = true;
        this.doAdd(sender, e);
    }
    #endregion
    }
}
