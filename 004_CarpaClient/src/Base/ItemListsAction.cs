/*
 * Shows a filterable item grid with multi-select. doFilter reloads the grid pager from the type,
 * branch and filter fields, and doOk writes the picked rows' ids and names into saveData before
 * closing with DoOk. A caller reads saveData after the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Carpa.Net;
using CommonAttribute;
using Carpa.Collections;
using System.Collections;

namespace CarpaClient.Base
{
    [ExtendMapAttribute]
	public class ItemListsAction : PageAction<ItemListsForm, CarpaServer.Base.Proxy.ItemListsServiceProxy> 
	{
        /// <summary>
        /// Filled only by doOk; it stays empty if the dialog closes another way.
        /// </summary>
        public IHashObject saveData = new HashObject();
        public override void Initialize() { base.Initialize(); }

        public void doOk(object sender, System.EventArgs e)
        {
            IList list = Form.grid.SelectedItems;
            if (list.Count == 0)
            {
                Galbenia.Windows.Common.MessageBox.Show("未选择任何项目");
                return;
            }
            // Each row adds a separator in front of its value, and Substring(1) then drops the
            // first one. For nids 5 and 7 with names A and B this gives ids "5,7" and names "A;B".
            // An empty selection has already returned above, so there is always a separator to
            // drop.
            string id="", name="";
            foreach (IHashObject obj in list)
            {
                id += "," + obj["nid"];
                name += ";" + obj["fullname"];
            }
            id = id.Substring(1);
            name = name.Substring(1);
            saveData["typeid"] = Form.typeid.Value;
            saveData["stypeid"] = Form.stypeid.Value;
            saveData["names"] = name;
            saveData["ids"] = id;
            Form.DoOk();
        }
        public void doFilter(object sender, System.EventArgs e)
        {
            IHashObject param = new HashObject();
            param["typeid"] = Form.typeid.Value;
            param["stypeid"] = Form.stypeid.Value;
            param["filter"] = Form.filter.Value;
            // The grid reloads through its pager with these three values as query parameters.
            Form.grid.Pager.Refresh(param);
        }
        public ItemListsAction(ItemListsForm form)
            : base(form)
        {
        }
        public ItemListsAction()
        {
        }
        protected override ItemListsForm CreateForm()
        {
             return GamlReader.LoadForm<ItemListsForm>("Base/ItemLists.gaml");
        }
	}
}
