/*
 * Keeps the detail rows' warehouse and cargo-space columns in line with the header warehouse
 * selectors. doKtypeChangeNew first rewrites every grid row through ChangeGridKtype and only then
 * calls the inherited doKtypeChange, so the rows already hold the new warehouse when that handling
 * runs. ChangeGridKtype tells the in-side and out-side selectors apart by the control's lowercased
 * name and writes a separate set of columns for each side.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Vch;
using System;
using CarpaServer.Common.Proxy;
using CarpaClient.Utils;
using CarpaServer.Stock.Proxy;
using System.Windows.Controls;
using System.Windows;
using Carpa.Collections;

namespace CarpaClient.Stock
{
    public partial class InnerInStockTranAction : GoodsBillAction<InnerInStockTranForm,InnerInStockTranServiceProxy>
    {
        #region Event
        
        /// <summary>
        /// 仓库改变后，相应更改明细行仓库及货位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doKtypeChangeNew(object sender, EventArgs e)
        {
            ChangeGridKtype((SelectorEdit)sender);
            doKtypeChange(sender, e);
        }
        
        /// <summary>
        /// 把明细行对应的仓库改变，相应更改货位,若无货位则清空货位
        /// </summary>
        /// <param name="sender"></param>
        public override void ChangeGridKtype(SelectorEdit sender)
        {
            // A null selector value becomes an empty id, which is still written into each row and
            // passed to the cargo lookup.
            string ktypeid = sender.Value == null ? "" : sender.Value.ToString();
            string fullName = sender.Text.ToString();
            // Lowercasing makes the match against "stockin" and "stockout" case-insensitive; a
            // selector with any other name changes no fields, but every row is still written back
            // below.
            string name = sender.Name.ToLower();
            var gridInfo = Pack.Grid;
            for (int j = 0; j < gridInfo.RecordCount; j++)
            {
                IHashObject row = gridInfo.GetRowData(j);
                // Rows without data are skipped and are not written back.
                if (row == null) continue;
                IHashObject cargo;
                if (name == "stockin")
                {
                    row["ktypeid2"] = ktypeid;
                    row["kfullname2"] = fullName;
                    // When the lookup returns null, the in-side cargo columns are cleared, so a
                    // row never keeps a cargo space from the previous warehouse.
                    cargo = Service.GetRowInCargoSpace(ktypeid);
                    if (cargo != null)
                    {
                        row["incargoid"] = cargo.GetValue<int>("cargoid", 0);
                        row["cargofullnamein"] = cargo.GetValue<string>("fullname", "");
                    }
                    else
                    {
                        row["incargoid"] = null;
                        row["cargofullnamein"] = null;
                    }
                    _InitFillCargoKidByChange(row, row);
                }
                if (name == "stockout")
                {
                    row["ktypeid"] = ktypeid;
                    row["kfullname"] = fullName;
                    cargo = Service.GetRowInCargoSpace(ktypeid);
                    if (cargo != null)
                    {
                        row["outcargoid"] = cargo.GetValue<int>("cargoid", 0);
                        row["cargofullnameout"] = cargo.GetValue<string>("fullname", "");
                    }
                    else
                    {
                        row["outcargoid"] = null;
                        row["cargofullnameout"] = null;
                    }
                    _InitFillCargoKidByChange(row, row);
                }
                // Writes the edited row back at index j after either branch, so the grid shows the
                // new warehouse and cargo values.
                gridInfo.ModifyRowData(j, row, true);
            }
        }
        #endregion
    }
}
