/*
 * Selector dialog for goods categories that works in single or multiple mode, chosen by the
 * ifmulti page parameter. doFilter refreshes the grid's pager with the trimmed search text.
 * doConfirm fills ReturnData, which the opening page can read after the dialog closes with DoOk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using CarpaClient.Utils;
using Carpa.Net;

namespace CarpaClient.Common
{
    /// <summary>
    /// 商品分类多选框
    /// </summary>
    public class CargoTypeColumnSelectorAction : PageAction<CargoTypeColumnSelectorForm, CargoTypeColumnSelectorServiceProxy>
    {
        private IHashObject _returnData;
        public IHashObject ReturnData { get { return _returnData; } private set { _returnData = value; } }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doFilter(object sender, EventArgs e)
        {
            // The filter is stored in PageParams, so it travels with the rest of the page
            // parameters into the pager refresh.
            PageParams["filter"] = Convert.ToString(Form.search.Value).Trim();

            Form.grid.Pager.Refresh(PageParams);
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // ifmulti defaults to false, so without it the single selected row is returned as is.
            if (!PageParams.GetValue<bool>("ifmulti", false))
            {
                ReturnData = Form.grid.SelectedRowData;
                UIUtils.CheckError(ReturnData == null || ReturnData.Count < 1, "请选择基本信息！");
            }
            else
            {
                IHashObject item;
                IList items = Form.grid.SelectedItems;
                UIUtils.CheckError(items == null || !(items.Count > 0), "请选择基本信息！");
                // Multi mode joins every selected row, ids with commas and full names with
                // semicolons, then drops the trailing separator; rows with ids 3 and 7 and names A
                // and B give id "3,7" and fullname "A;B".
                StringBuilder dataid = new StringBuilder();
                StringBuilder fullname = new StringBuilder();
                for (int i = 0; i < items.Count; i++)
                {
                    item = items[i] as HashObject;
                    dataid.AppendFormat("{0},", item["id"]);
                    fullname.AppendFormat("{0};", item["fullname"]);
                }
                string id = dataid.ToString().Substring(0, dataid.Length - 1);
                string _fullname = fullname.ToString().Substring(0, fullname.Length - 1);
                // The result is a new two-key object, not one of the grid rows.
                HashObject hash_gGoodCargotype = new HashObject();
                hash_gGoodCargotype["id"] = id;
                hash_gGoodCargotype["fullname"] = _fullname;
                ReturnData = hash_gGoodCargotype;
            }
            Form.DoOk();
        }

        public CargoTypeColumnSelectorAction(CargoTypeColumnSelectorForm form) : base(form) { }
        public CargoTypeColumnSelectorAction() : base() { }
        
        protected override CargoTypeColumnSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<CargoTypeColumnSelectorForm>("Common/CargoTypeColumnSelector.gaml");
        }
    }
}
