/*
 * Runs a stock-count statistics page. Two fields hold the current display type and count mode, and
 * every query sends both with the form's saved data before refreshing the grid pager. Mode "D"
 * first opens a multi-select product selector and queries only after a pick. Cell rendering
 * colours negative yksl values red.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows;

using CarpaServer.Stock;
using CarpaServer.Stock.PanDian.Proxy;
using CarpaClient.Controls;
using CarpaClient.Selector;

using CarpaServer.Proxy;
using CarpaClient.Common;
using SelectorUtils = CarpaClient.Selector.SelectorUtils;

namespace CarpaClient.Stock.PanDian
{
    /// <summary>
    /// 盘点统计
    /// </summary>
    public class PdCountAction : PageAction<PdCountForm, PdCountServiceProxy>
    {
        /// <summary>
        /// Sent as "showtype"; stays 0 until DoChangeDisplayMode runs.
        /// </summary>
        private int _nShowType = 0;
        /// <summary>
        /// Sent as "cmode"; "C" until a mode button is pressed.
        /// </summary>
        private string _CMode = "C";
        public PdCountAction(PdCountForm form)
            : base(form)
        {
        }
        public PdCountAction()
        {

        }
        protected override PdCountForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PdCountForm>("Stock/PanDian/PdCount.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// 显示方式
        /// </summary>
        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
            // Kept in the field so later queries send the same display type the grid shows.
            _nShowType = Convert.ToInt32(Form.ddeDisplayMode.Value);
            Form.Grid.DisplayMode = (DressDisplayMode)_nShowType;
        }
        //表格自定义显示
        internal void OnCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {

            if (e.Column.ColumnName == "yksl" && e.Column.DataField != null)
            {
                if ((e.RowData as IHashObject).GetValue<decimal>(e.Column.DataField) < 0)
                {
                    e.TextColor = "red";
                }
            }
            // Every ykslExpand column is coloured from the yksl_Expand_0 value of its row, not
            // from its own field.
            if (e.Column.ColumnName.IndexOf("ykslExpand") >= 0)
            {
                if ((e.RowData as IHashObject).GetValue<decimal>("yksl_Expand_0") < 0)
                {
                    e.TextColor = "red";
                }
            }

            if (e.Column.ColumnName.IndexOf("yksl_Expand") >= 0)
            {
                if ((e.RowData as IHashObject).GetValue<decimal>(e.Column.DataField) < 0)
                {
                    e.TextColor = "red";
                }
            }

        }



        internal void OnChangeMode(object sender, EventArgs e)
        {
            // The mode comes from the pressed button's Tag, and the query reruns at once.
            _CMode = ((sender as Button).Tag).ToString();
            OnQuery();
        }

        internal void OnQuery()
        {
            IHashObject Params = Form.SaveData();
            Params["cmode"] = _CMode;
            Params["showtype"] = _nShowType;
            if ("D".Equals(_CMode))
            {
                IHashObject objShowD = new HashObject();
                objShowD["singelmore"] = "M";
                SelectorUtils.NoControlCallSelector(delegate(object sender1, EventArgs e1, IHashObject selecteddata)
                {
                    // A cancelled or empty selection leaves the grid as it was.
                    if (selecteddata != null && selecteddata.GetValue<int>("returndatacount") > 0)
                    {
                        IList retunData = selecteddata.GetValue<IList>("returndata");
                        string ptypeid = "";
                        foreach (IHashObject h in retunData)
                        {
                            // Builds a comma list; ids A and B give ",A,B", which Trim turns into
                            // "A,B".
                            ptypeid = string.Format("{0},{1}", ptypeid, h.GetValue<string>("ptypeid", ""));
                        }
                        Params["ptypeid"] = ptypeid.Trim(',');
                        Form.Grid.Pager.Refresh(Params);
                    }
                }, "P", objShowD);
            }
            else
            {
                this.Form.Grid.Pager.Refresh(Params);
            }
        }
    }
}
