/*
 * Lets the user pick one or more basic-information rows in a grid and returns them joined into two
 * strings: ids separated by commas and full names by semicolons. Both are stored in ReturnData
 * before the form closes with OK. The search box value is passed to the grid's pager under the key
 * search to reload the list.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;

/****************************************
*Create Date：2015/4/29 10:11:03
* 类名：D_AssetBusinessTypeSelectorAction
* 说明：基本信息选择器

****************************************/
namespace CarpaClient.Common
{
    public class D_AssetBusinessTypeSelectorAction : PageAction<D_AssetBusinessTypeSelectorForm, D_AssetBusinessTypeSelectorServiceProxy>
    {
        private IHashObject hlp;
        public IHashObject ReturnData { get => hlp; private set => hlp = value; }

        #region 方法

        #endregion

        #region 事件
        public void doFilter(object sender, System.EventArgs e)
        {
            IHashObject parameters = new HashObject();
            parameters["search"] = Convert.ToString(Form.search.Value);

            Form.grid.Pager.Refresh(parameters);
        }
        public void doConfirm(object sender, System.EventArgs e)
        {
            HashObject selectedItem;
            var items = this.Form.grid.SelectedItems;
            // Reports the message when nothing is selected; the trimming below depends on at least
            // one item, since with none Length - 1 would be -1.
            Galbenia.Windows.Common.UIUtils.CheckError(items == null || items.Count <= 0, "请选择基本信息！");
            var ids = new StringBuilder();
            var fullnames = new StringBuilder();
            for (int i = 0; i < items.Count; i++)
            {
                // Each selected item is cast to HashObject, and its id and fullname are appended,
                // each followed by its separator.
                selectedItem = items[i] as HashObject;
                ids.AppendFormat("{0},", selectedItem["id"]);
                fullnames.AppendFormat("{0};", selectedItem["fullname"]);
            }

            // Drops the final separator: ids 5 and 8 give "5,8," and then "5,8"; names A and B
            // give "A;B;" and then "A;B".
            var idStr = ids.ToString().Substring(0, ids.Length - 1);
            var fullnameStr = fullnames.ToString().Substring(0, fullnames.Length - 1);

            IHashObject _returnData = new HashObject();
            _returnData["id"] = idStr;
            _returnData["fullname"] = fullnameStr;
            // ReturnData has a private setter, so this assignment is the only place the shown code
            // fills the result.
            this.ReturnData = _returnData;
            Form.DoOk();
        }
        #endregion

        #region 构造器
        public D_AssetBusinessTypeSelectorAction(D_AssetBusinessTypeSelectorForm form) : base(form) { }
        public D_AssetBusinessTypeSelectorAction() { }

        protected override D_AssetBusinessTypeSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<D_AssetBusinessTypeSelectorForm>("Common/D_AssetBusinessTypeSelector.gaml");
        }
        #endregion
    }
}
