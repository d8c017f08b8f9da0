/*
 * List page whose query button opens StockDistributingQueryAction as a modal dialog. The dialog
 * gets notre = 1 together with this page's params. When the dialog confirms with Ok, the page
 * reloads its grid through GridPagerRefresh using the values the dialog saved.
 */
using System.Windows.Controls;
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
namespace CarpaClient.Stock {

  public class StockDistributingQueryListAction : PageAction<StockDistributingQueryListForm,StockDistributingQueryListServiceProxy>
  {
    public override void Initialize()
    {
      base.Initialize();
    }
    public void doQuery(object sender,System.EventArgs e)
    {
      IHashObject Params = new HashObject();
      Params["notre"] = 1;
      // This page's params are copied into the same set after notre is set.
      PageParams.CopyTo(Params);
      var page = ObjectFactory.Create<PageAction>(typeof(StockDistributingQueryAction));
      page.PageParams = Params;
      page.ExecuteModal();
      // The handler is attached after ExecuteModal is called. It reads from the captured page, so
      // it always uses that dialog's form.
      page.Form.Ok += delegate(object senderDel, System.ComponentModel.CancelEventArgs eDel)
      {
        IHashObject DataSource = page.Form.SaveData();
        GridPagerRefresh.doGridPagerRefresh(DataSource, null, null, Form.grid);
      };//Ok
    }//doQuery

    public StockDistributingQueryListAction(StockDistributingQueryListForm form) : base(form)
    {

    }

    public StockDistributingQueryListAction()
    {
    }

    protected override StockDistributingQueryListForm CreateForm()
    {
      return GamlReader.LoadForm<StockDistributingQueryListForm>("Stock/StockDistributingQueryList.gaml");
    } // CreateForm

  }
}
