/*
 * Lets the user pick an asset storage location from a searchable grid and returns the selected row
 * as ReturnData. Users with the add permission can create a new location in a modal edit dialog,
 * after which the grid is refreshed.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using CarpaClient.Base;
using CarpaClient.Plug;

namespace CarpaClient.Common
{
    [CommonAttribute.ExtendMapAttribute]
    public class AssetStorageLocationSelectorAction : PageAction<AssetStorageLocationSelectorForm, AssetStorageLocationSelectorServiceProxy>
    {
        /// <summary>
        /// This is the grid's selected row object itself, not a copy of selected fields.
        /// </summary>
        public IHashObject ReturnData { get; private set; }


        //初始化行为方法

        public override void Initialize()
        {
            base.Initialize();
            this.Form.btnAdd.IsEnabled = Limit.LIMIT_FIXED_LACATION_ADD;
        }

        public void doFilter(object sender, EventArgs e)
        {
            IHashObject PageParams = new HashObject();
            PageParams["search"] = Convert.ToString(Form.search.Value);
            // Each filter sends only the current search text, replacing any earlier criteria.
            Form.grid.Pager.Refresh(PageParams);
        }

        public void doConfirm(object sender, EventArgs e)
        {

            IHashObject seleRow = Form.grid.SelectedRowData;
            // Confirming with no selected row, or with an empty one, does nothing and leaves the
            // dialog open.
            if (seleRow == null || seleRow.Count <= 0)
            {
                return;
            }
            ReturnData = seleRow;
            Form.DoOk();
        }
        public void doAdd(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AssetStorageLocationEditAction));

            // Type 1 is passed to the edit action, which receives only this parameter.
            action.PageParams["type"] = 1;
            action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
        }

        public AssetStorageLocationSelectorAction(AssetStorageLocationSelectorForm form)
            :base(form)
		{
		}

		/// <summary>
		/// 缺省构造函数
		/// </summary>
        public AssetStorageLocationSelectorAction()
		{
			
		}
		protected override AssetStorageLocationSelectorForm CreateForm()
		{
            return GamlReader.LoadForm<AssetStorageLocationSelectorForm>("Common/AssetStorageLocationSelector.gaml");
		}
	}
}
