/*
 * Runs the goods stock query page. Search reloads the grid with the form's current filter values.
 * The detail command opens a second page with those same values. The goods filter and the category
 * filter lock each other, so only one of them can hold a value. Picking a category copies its id
 * and name into the Pgroup control and into the bound data.
 */
using System;
using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Serialization;
using C = Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using C2 = CarpaClient;
using CarpaServer.Stock.Proxy;
using CarpaClient.Service;

namespace CarpaClient.Stock
{
    public class QryComGoodsStockAction : PageAction<QryComGoodsStockForm, QryComGoodsStockServiceProxy>
    {
        public override void  Initialize()
        {
 	         base.Initialize();

            
        }
        //查询库存
         internal void ShowData(object sender, EventArgs e)
        {
            // SaveData collects the current filter values, and Pager.Refresh reruns the grid query
            // with exactly that set.
            var Params = Form.SaveData();
            Form.GetControl<DataGrid>("grid").Pager.Refresh(Params);
        }
         //查询辅助数量明细
         internal void ShowDetail(object sender, EventArgs e)
         {
             PageAction action = new QryComGoodsStockDetailAction();

             // The detail page gets the same saved filter values as its PageParams, so it queries
             // with the filters the user sees, and it opens as an MDI child.
             var Params = Form.SaveData();
             action.PageParams = Params;

             action.ExecuteMDI();
         }
         //选择商品类别后只能查询指定类别的商品
         internal void SelectPgrop(object sender, SelectorSelectedEventArgs e)
         {
             var Params = (e.Form as PtypeGroupForm).SaveData();

              // The Pgroup control holds the group id as its Value and the name as its Text; the
              // name is also written to the data controller under Pgroup's display field.
              Form.Pgroup.Value = (e.Form as PtypeGroupForm).groupidt.Value.ToString();
              Form.Pgroup.Text = (e.Form as PtypeGroupForm).groupname.Value.ToString();     
              Form.DataController.SetValue(Form.Pgroup.DisplayField, (e.Form as PtypeGroupForm).groupname.Value.ToString());         
             
         }

         internal void PtypeChange(object sender, EventArgs e)
         {
             // A non-empty goods value disables the category box, and clearing it to an empty
             // string enables it again; PgroupChange does the reverse for the goods box.
             Form.Pgroup.IsEnabled = Form.sPtype.Value.ToString() == "" ? true : false;
         }

         internal void PgroupChange(object sender, EventArgs e)
         {
             Form.sPtype.IsEnabled = Form.Pgroup.Value.ToString() == "" ? true : false;
         }
       
        public QryComGoodsStockAction(QryComGoodsStockForm form)
            : base(form)
        { }

        public QryComGoodsStockAction()
        {
        }

        protected override QryComGoodsStockForm CreateForm()
        {
            return GamlReader.LoadForm<QryComGoodsStockForm>("Stock/QryComGoodsStock.gaml");
        }
    }
}
