using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using SelneFen.Report;
using CarpaClient.Tc;
using SelneFen;
using CarpaClientScheme.Input;

namespace SelneFen.CreateMenu
{
    /// <summary>
    /// Menu entry for stock bill management. It asks for handler, warehouse and one or more lxtype
    /// entries, then opens StockVchtypeManager.
    /// </summary>
    public class TStockBillMange : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputBasePageAction action = new InputBasePageAction();
            InputMode model = new InputMode();
            model.DataMode = InputDataMode.Single;
            model.Units.Add(InputUnit.Unit_Etype);
            model.Units.Add(InputUnit.Unit_Ktype);
            model.Units.Add(InputUnit.Unit_LXtype);
            model.BillMode = InputBillMode.StockBillManger;
            // Field captions are set here on the form instead of coming from the unit defaults.
            action.Form.Etype.Label = "经手人";
            action.Form.Ktype.Label = "仓库";
            action.PageParams["mode"] = model;
            GraspSelector calmebexSelector = (GraspSelector)action.Form.LXtype.Selector;
            // Multi-select results from the lxtype selector go through TcSelectorSelected, which
            // writes a comma-joined id list into the field.
            calmebexSelector.bindDataSelf += new GraspSelector.BindDataSelf(TcSelectorSelected);
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                // The dialog result is copied into a fresh object, so the keys added below go only
                // into the report parameters.
                IHashObject result = new HashObject();
                IHashObject sourceResult = action.result;
                sourceResult.CopyTo(result);
                // The four voucher-type keys are always emitted in this fixed order. A key that is
                // missing contributes -1, so the list always has four entries.
                string[] keys = new string[] {"firstVchType","secondVchType","thirdVchType","fourthVchType"};
                // Builds an SQL-style list. For example, values 11, 34 and missing, missing give
                // "(11,34,-1,-1)".
                string tyep = "(";
                for(int i =0;i < keys.Length;i++)
                {
                    int key = sourceResult.GetValue(keys[i],-1);
                    if (i == keys.Length - 1)
                    {
                        tyep += key.ToString();
                    }
                    else
                    {
                        tyep += key.ToString() + ",";
                    }
                }
                tyep += ")";
                result["vchtype"] = tyep;
                // This is the comma-joined lxtypeid string from the selector, or empty when
                // nothing was chosen.
                result["lxtype"]= sourceResult.GetValue<string>("lxtypeid", string.Empty);
                new StockVchtypeManager() { PageParams = result }.ExecuteMDI();;
            });
            action.ExecuteModal();          
        }
        /// <summary>
        /// Joins the ids and full names of the selected rows into parallel comma lists and pushes
        /// them into the edit and its bound fields. An empty selection leaves the edit unchanged.
        /// </summary>
        internal void TcSelectorSelected(GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected)
        {
            if (list.Count > 0)
            {
                string editText = string.Empty;
                string ids = string.Empty;
                foreach(IHashObject value in list)
                {
                    ids += value.GetValue<string>("lxtypeid", string.Empty) + ",";
                    // A row not found in the base-info cache still adds an empty name, so the
                    // names stay aligned with the ids.
                    IHashObject temp = AppUtilsClient.GetbaseInfoCach("lxtype", value.GetValue<string>("lxtypeid", string.Empty)) ?? new HashObject();
                    editText += temp.GetValue<string>("lxfullname", string.Empty) + ",";
                }
                // Every row appends a trailing comma, so with at least one row the last character
                // is always a comma and gets trimmed here.
                if (ids.Substring(ids.Length - 1, 1) == ",")
                    ids = ids.Substring(0, ids.Length - 1);
                if (editText.Substring(editText.Length - 1, 1) == ",")
                    editText = editText.Substring(0, editText.Length - 1);
                // When the joined ids equal the current value, the method returns early so the
                // bound fields are not rewritten.
                if (Convert.ToString(edit.Value) == Convert.ToString(ids))
                {
                    return;
                }
                edit.Value = ids;
                edit.Text = editText;
                // DisplayField and DataField are optional. Only the bindings that exist receive
                // the text and the ids.
                if (edit.DisplayField != null)
                    edit.Form.DataController.SetValue(edit.DisplayField, editText);
                if (edit.DataField != null)
                    edit.Form.DataController.SetValue(edit.DataField, ids);
            }
        }
    }
}
