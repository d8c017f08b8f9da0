/*
 * Grid column selector for accounting subjects that either opens the AcAccountSelector.gaml picker
 * or, on Enter, resolves the typed text directly through the IVoucherService assigned to Service.
 * Both paths first work out a branch id from the grid row, the Subsite edit or the product name,
 * then swap it for the verify id from GetVerifyidByStypeID. The chosen account is tagged with the
 * owning column name, passed to RowDataSelectorEvent if one is set, and written into the grid by
 * TakeData. Service must be assigned before Enter is pressed with text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaServer.Common;
using CarpaServer.Base;

using CarpaClient.Common;
using CarpaServer.Base.Proxy;

using CarpaClient.Vch;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Common
{
    /// <summary>
    /// 会计科目选择器。
    /// </summary>
    public class GridAtypeColumnSelector : XWSelector
    {
        public DAfterSelector RowDataSelectorEvent;
        private DataGrid grid;
        private IVoucherService service;

        public DataGrid Grid
        {
            get { return grid; }
            set { grid = value; }
        }

        public IVoucherService Service
        {
            get { return service; }
            set { this.service = value; }
        }

        public virtual string RequirePageName()
        {
                return "~/Common/AcAccountSelector.gaml";
        }

        public GridAtypeColumnSelector()
        {

        }
        
        protected override void DoAfterDataBind()
        {
            base.DoAfterDataBind();
            
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void DoButtonClick()
        {
            base.DoButtonClick();

            XWSelectorEdit selector = OwningEdit;
            string filter = string.Empty;
            // Typed text becomes the filter only when Enter was pressed and the text changed; a
            // plain button click opens the picker unfiltered.
            if ((!selector.IsEnterPressed) || (!selector.IsTextChanged))
                filter = "";
            else filter = selector.Text;

            selector.SelectorPageParams["filter"] = filter;
            selector.SelectorPageParams["datafield"] = selector.DataField;
            selector.SelectorPageParams["stypeid"] = GetStypeid(selector);


            // An unfiltered picker gets typeid "00001"; a filtered one gets an empty typeid.
            if (filter == "")
                selector.SelectorPageParams["typeid"] = "00001";
            else selector.SelectorPageParams["typeid"] = "";
            selector.SelectorPage = RequirePageName();
        }
        private string GetStypeid(XWSelectorEdit edit)
        {
            IFindGridRowStype stype = edit.Form.Action as IFindGridRowStype;
            // The Subsite edit's value is the default; a form without it yields an empty edit,
            // whose value converts to "".
            String stypeid = Convert.ToString((edit.Form.FindControl<XWSelectorEdit>("Subsite") ?? new XWSelectorEdit()).Value);

            // When the form's action implements IFindGridRowStype, the grid row value replaces the
            // Subsite value even if the row gives "". A "V3" product name overrides both with
            // "00001", and an empty result stops with an error asking the user to choose a branch
            // first.
            if (stype != null)
                stypeid = GetGridRowStypeId(stype);
            if (new Ac_ItemsEditServiceProxy().productName() == "V3")
                stypeid = "00001";
            UIUtils.CheckError(
                ((stypeid == "")),
                "请先选择分支机构！");

            // Callers receive the verify id looked up for the branch, not the branch id itself.
            String verifyid = new Ac_ItemsListServiceProxy().GetVerifyidByStypeID(stypeid);
            stypeid = verifyid;
            return stypeid;
        }

        private string GetGridRowStypeId(IFindGridRowStype stype)
        {
            int row = stype.Grid.SelectedRowIndex;
            // A missing row becomes an empty HashObject, so a missing row, a missing key or an
            // empty value all return "".
            IHashObject rowdata = stype.Grid.FindRowData(row) ?? new HashObject();

            if (!rowdata.ContainsKey(stype.DataField)
                || string.IsNullOrEmpty(rowdata.GetValue<string>(stype.DataField, string.Empty)))
                return "";

            return rowdata.GetValue<string>(stype.DataField, string.Empty);
        }
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            string datafield = OwningColumn.DataField;

            if (datafield != "") datafield = "fullname";

            string filter = OwningEdit.Text;

            HashObject para = new HashObject();
            // Empty text does nothing, leaving Enter to its default handling.
            if (filter != "")
            {
               
                para["filter"] = filter;
                para["datafield"] = datafield;
                para["stypeid"] = GetStypeid(OwningEdit);

                IHashObject acAccountIdentity = this.service.GetAccountIdentity(para);
                // The result is applied only when the service's identity value is empty. Cancel
                // and FocusNext then stop the default Enter handling and move focus on; any other
                // identity leaves the edit unchanged.
                if (acAccountIdentity["identity"].ToString().Equals(""))
                {
                    OwningEdit.Value = acAccountIdentity[datafield];
                    if (RowDataSelectorEvent != null)
                    {
                        acAccountIdentity["ColumnName"] = OwningColumn.DataField;
                        RowDataSelectorEvent(acAccountIdentity);
                    }
                    TakeData(OwningGrid, acAccountIdentity);
                    e.Cancel = true;
                    e.FocusNext = true;
                }
            }
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            
            AcAccountSelectorAction action = e.Form.Action as AcAccountSelectorAction;
            HashObject return_value = new HashObject();
            // A null ReturnValue becomes an empty object, so the event and TakeData still run with
            // only ColumnName set. The cast assumes the picker form's action is an
            // AcAccountSelectorAction.
            IHashObject org = action.ReturnValue ?? new HashObject();
            org.CopyTo(return_value);
            return_value["ColumnName"] = OwningEdit.DataField;
            if (RowDataSelectorEvent != null) RowDataSelectorEvent(return_value);

            TakeData(OwningGrid, return_value);
            return null;
        }

        protected void TakeData(DataGrid grid, IHashObject data)
        {
            // Row selection is read from the grid argument but writes go to OwningGrid, so callers
            // pass OwningGrid. With no selected row, CheckCanAppend must pass, and any exception
            // it throws is rethrown, before a new row is appended; otherwise the selected row is
            // modified in place.
            int row = grid.SelectedRowIndex;
            IHashObject rowdata = grid.SelectedRowData;
            if (rowdata == null)
            {
                try
                {
                    grid.CheckCanAppend();
                }
                catch (Exception)
                {
                    throw;
                }
                OwningGrid.AppendRowData(data);
            }
            else
            {
                OwningGrid.ModifyRowData(row, data, true);
            }
        }


        /// <summary>
        /// Implemented by a form's action to name the grid, and the column in it, that hold each
        /// row's branch id for GetStypeid.
        /// </summary>
        public interface IFindGridRowStype
        {
            DataGrid Grid { get; set; }

            string DataField { get; set; }
        }
    }
}
