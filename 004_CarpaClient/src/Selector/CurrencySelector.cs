/*
 * Lets a selector edit open a currency search page and copy the chosen currency into the owning
 * form. DoButtonClick points the edit at the page that RequirePageName returns, and a subclass can
 * override that method to use another page. When a row is picked, DoSelectorSelected reads the
 * search page's selected row and writes its fullname, cid and rate into the edit and the form's
 * ExchangeRate box.
 */
using System;
using CarpaClient.Base;
using CarpaClient.Vch;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Selector
{
  /// <summary>
  /// CurrencySelector the Currency Selector.
  /// </summary>
  public class CurrencySelector : XWSelector
  {
    protected PageAction action;

    public AfterDataSelected AfterRunner { get; set; }

    public DataGrid grid { get; set; }

    /// <summary>
    /// CurrencySelector
    /// </summary>
    public CurrencySelector() : this(null, null) { }
    /// <summary>
    /// CurrencySelector
    /// </summary>
    public CurrencySelector(DataGrid grid, AfterDataSelected AfterRunner)
    {
      this.grid = grid;
      this.AfterRunner = AfterRunner;
    }

    protected override void DoButtonClick()
    {
      this.OwningEdit.SelectorPage = RequirePageName();
    }


    public virtual String RequirePageName()
    {
      return "~/Base/SearchCurrency.gaml";
    }


    protected override Object DoSelectorSelected(SelectorSelectedEventArgs e)
    {
      base.DoSelectorSelected(e);
      // The search form's saved data is what this method returns, while the edit itself is filled
      // from selectedRow.
      IHashObject sourceData = e.Form.SaveData();
      //选中的单位数据
      IHashObject selectedRow = ((SearchCurrencyAction)e.Form.Action).selectRow;
      //当前编辑框
      XWSelectorEdit edit = this.OwningEdit;
      e.Form.DataController.SetValue(edit.DisplayField, selectedRow["fullname"].ToString());
      edit.Value = selectedRow.GetValue<string>("cid", "");

      Form form = edit.Form;
      // The rate goes into a separate box on the form that owns the edit, not on the search form.
      TextEdit denominationType = form.FindControl<TextEdit>("ExchangeRate");//其他框设置相关属性
      denominationType.Text = selectedRow["rate"].ToString();
      edit.Text = selectedRow["fullname"].ToString();


      return sourceData;
    }
  }
}
