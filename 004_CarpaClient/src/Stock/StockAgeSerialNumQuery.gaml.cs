/*
 * Query page that collects its conditions in a modal StockAgeInputAction dialog and reloads itself
 * with the values that dialog saves.
 */
using System.ComponentModel;
using CarpaServer.Stock.Proxy;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Common.Internal;
using Galbenia.Windows.Controls.Primitives;
using System;
using SelneFen.Stock;
namespace CarpaClient.Stock {

  public class StockAgeSerialNumQueryAction : PageAction<StockAgeSerialNumQueryForm,StockAgeSerialNumQueryServiceProxy>
  {
    public override void Initialize()
    {
      base.Initialize();
    }
    public void doInput(object sender,System.EventArgs e)
    {
      var action = ObjectFactory.Create<PageAction>(typeof(StockAgeInputAction));
      // notre = 1 is the flag that input pages in this code check to end with DoOk instead of
      // opening a result page, so the Ok handler below gets the conditions.
      action.PageParams["notre"] = 1;
      action.ExecuteModal();
      // The Ok handler is attached after ExecuteModal is called; it refreshes this page's gaml
      // with the dialog's saved data.
      action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
      {
        IHashObject data = action.Form.SaveData();
        Form.Refresh("Stock/StockAgeSerialNumQuery.gaml", data);
      };

    }//doInput
   
    public StockAgeSerialNumQueryAction(StockAgeSerialNumQueryForm form) : base(form)
    {

    }

    public StockAgeSerialNumQueryAction()
    {
    }

    protected override StockAgeSerialNumQueryForm CreateForm()
    {
      return GamlReader.LoadForm<StockAgeSerialNumQueryForm>("Stock/StockAgeSerialNumQuery.gaml");
    }

  }
}
