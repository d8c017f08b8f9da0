/*
 * Drives a modal picker over a paged grid of carriage units. doQuery re-queries the grid with the
 * typed text. A row double-click copies the row's usercode and fullname into the form's fields and
 * closes the dialog with OK, so the caller reads the choice from those fields.
 * doAddCarriageUnitype opens an edit page in add mode and refreshes the grid once that page
 * closes. CreateForm builds the form from its GAML layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaClient.Base;

namespace CarpaClient.Common
{
    public class CarriageUnitSelectorAction : PageAction<CarriageUnitSelectorForm, CarpaServer.Common.Proxy.CarriageUnitSelectorServiceProxy>
    {
        #region Actions
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion
        #region 查询
        public void doQuery(object sender, EventArgs e)
        {
            // Starts from a clone of the pager's current query parameters, so the other filters
            // carry over and only filterstr is replaced.
            IHashObject filter = Form.grid.Pager.QueryParams.Clone();
            filter["filterstr"] = Form.content.Text;
            Form.grid.Pager.Refresh(filter);
        }
        #endregion
        #region 返回所选择的记录
        public void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject currentRow = Form.grid.SelectedRowData;
            // With no selected row nothing is copied and the dialog stays open.
            if (currentRow == null) return;
            Form.usercode.Value = currentRow["usercode"].ToString();
            Form.fullname.Value = currentRow["fullname"].ToString();
            Form.DoOk();
        }
        #endregion
        #region 新建
        /// <summary>
        /// 新建
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAddCarriageUnitype(object sender, EventArgs e)
        {

            IHashObject currentRow = Form.grid.SelectedRowData;

            // The edit page is created through the object factory with an empty id and optype "a"
            // and is shown modally. The grid refresh below runs only after the modal call returns.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarriageUnitListEditAction));
            action.PageParams["id"] = "";
            action.PageParams["usercode"] = currentRow == null ? "" : "";
            action.PageParams["fullname"] = currentRow == null ? "" : "";
            action.PageParams["optype"] = "a";
            action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
        }
        #endregion
        #region WindowClose
        internal void thCloseing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }
        #endregion
        #region Constengries, 构造函数
        public CarriageUnitSelectorAction(CarriageUnitSelectorForm form)
            : base(form)
        {

        }

        public CarriageUnitSelectorAction()
        {
            
        }

        protected override CarriageUnitSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CarriageUnitSelectorForm>("Common/CarriageUnitSelector.gaml");
        }

        #endregion
    }
}
