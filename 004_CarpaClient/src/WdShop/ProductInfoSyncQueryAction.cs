/*
 * Paged report action for the product info sync query. CreateForm loads its form from
 * WdShop/ProductInfoSyncQuery.gaml. The form's buttons are wired to doClear, doCancel and doQuery,
 * and of these only doQuery does any work, by calling the form's DoOk.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaServer.WdShop.Proxy;

namespace CarpaClient.WdShop
{
  public class ProductInfoSyncQueryAction : ReportBasePager<ProductInfoSyncQueryForm, ProductInfoSyncQueryServiceProxy>
  {
    public override void Initialize()
    {
      base.Initialize();
    } 

    #region 页面Action方法
    internal void doClear(object sender, System.EventArgs ea)
    { 
    }

    internal void doCancel(object sender, System.EventArgs ea)
    { 
    }


    internal void doQuery(object sender, System.EventArgs ea)
    {
      // Querying is handed to the form's DoOk rather than calling the service proxy directly here.
      this.Form.DoOk();
    }

    internal void doDelete(object sender, System.EventArgs ea)
    {
    }
    #endregion 


    public ProductInfoSyncQueryAction(ProductInfoSyncQueryForm form)
      : base(form)
    {

    }

    public ProductInfoSyncQueryAction() { }

    protected override ProductInfoSyncQueryForm CreateForm()
    {
      return GamlReader.LoadForm<ProductInfoSyncQueryForm>("WdShop/ProductInfoSyncQuery.gaml");
    }
  }
}
