/*
 * Drives a paged report of virtual stock lines: the form is loaded from a GAML layout, and export
 * and print are gated by permission flags. Filters accumulate in the shared PageParams. Choosing
 * an item in a modal tree search sets ptypeid, and changing the unit control sets unitconvert.
 * Each change refreshes the grid's pager with the whole PageParams, so earlier filters stay in
 * force.
 */
using System;

using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

using CarpaClient.Common;
using Carpa.Collections;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock
{
    public class DetailsVirtualStockLineAction : ReportBasePager<DetailsVirtualStockLineForm, DetailsVirtualStockLineServiceProxy>
    {
        public DetailsVirtualStockLineAction(DetailsVirtualStockLineForm form)
            : base(form)
        {
        }

        public DetailsVirtualStockLineAction()
        {
        }

        protected override DetailsVirtualStockLineForm CreateForm()
        {
            // The form's layout comes from this GAML path at runtime, so renaming or moving that
            // file breaks form creation.
            return GamlReader.LoadForm<DetailsVirtualStockLineForm>("Stock/DetailsVirtualStockLine.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            
        }

        #region Limit
        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STOCK_VIRTUALINVENTORYSCHEDULE_EXPORT;
        }
        /// <summary>
        /// 打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOCK_VIRTUALINVENTORYSCHEDULE_PRINT;
        }
        #endregion
        internal void doFilter(object sender, EventArgs e)
        {
            // The search dialog is set up only through PageParams keys before it opens; stypeid is
            // copied from this report's own parameters, or is empty if absent.
            SearchOneTreeSingleAction action = (SearchOneTreeSingleAction)ObjFty.New<SearchOneTreeSingleAction>();
            action.PageParams["strflag"] = "P";
            action.PageParams["durl"] = "DetailsVirtualStockLine.gaml";
            action.PageParams["tag"] = "";
            action.PageParams["filterstr"] = "";
            action.PageParams["dbilltypeflag"] = "";
            action.PageParams["btypelx"] = "3";
            action.PageParams["barCodePrint"] = "0";
            action.PageParams["hClear"] = "1";
            action.PageParams["userid"] = UserInfo.UserID;
            action.PageParams["strbaseid"] = "";
            action.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid", "");
            // Runs only when the dialog is confirmed. The chosen typeid becomes ptypeid, or an
            // empty string when it is missing.
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject val = action.Form.SaveData(false, true);

                PageParams["ptypeid"] = val.GetValue<string>("typeid", "");
                Form.grid.Pager.Refresh(PageParams);

            };
            // The dialog is shown modally, with this report's form as owner.
            action.ExecuteModal(Form);
        }

        internal void doonchange(object sender, EventArgs e)
        {
            // The selected unit is kept as a string in PageParams, so it also applies to later
            // filter refreshes.
            PageParams["unitconvert"] = Form.unit.Value.ToString();
            Form.grid.Pager.Refresh(PageParams);
        }
    }
}
