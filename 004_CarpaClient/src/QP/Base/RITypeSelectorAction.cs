/*
 * Backs a row-picking dialog loaded from RITypeSelector.gaml. It gathers the chosen grid rows into
 * ReturnRowData, which callers read through GetReturnRowData after the form closes with DoOk.
 * Initialize must run first, because it creates the list and reads the isMult flag that switches
 * between multi-select and single-select. In multi-select the grid's checked rows are returned. In
 * single-select, a row with sonnum above zero clicks btnNext instead of being returned.
 * Double-click, Enter and the select button all go through doRowDblClick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.QP.QPSelector;
using CarpaClient.Utils;
using CarpaServer.QP.Base.Proxy;
using CarpaClient.Base;

namespace CarpaClient.QP.Base
{
    public class RITypeSelectorAction : PageAction<RITypeSelectorForm, RITypeSelectorServiceProxy>, IQP_Selector_Action
    {

        #region current memeber

        /// <summary>
        /// Rows handed back to the caller. In multi-select this may be replaced by the grid's own
        /// SequenceSelectedItems list, and in single-select it is set to null when no row is
        /// selected.
        /// </summary>
        private IList ReturnRowData;
        /// <summary>
        /// Stays false until Initialize reads it from ServerContext.
        /// </summary>
        private bool IsMult = false;

        #endregion

        public IList GetReturnRowData()
        {
            return ReturnRowData;
        }

        #region Event
        public static event EventHandler Closed;
        public RITypeSelectorAction(RITypeSelectorForm form) : base(form)
        {
        }

        public RITypeSelectorAction()
        {
        }

        #endregion

        #region override function

        public override void Initialize()
        {
            base.Initialize();

            ReturnRowData = new HashObjectList();
            // This is an unboxing cast, so a missing or non-boolean isMult value makes Initialize
            // throw.
            IsMult = (bool)ServerContext["isMult"];
        }

        #endregion

        #region doEvent

        public void doBtnSelectClick(object sender, EventArgs e)
        {
            doRowDblClick(sender, e);
        }


        /// <summary>
        /// 增加一次选择多个品牌的判断
        /// </summary>
        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            // Only checking a box in multi-select is limited; unchecking always passes. The check
            // is cancelled when more than 50 rows are counted as selected.
            if ((bool)e.Value && IsMult)
            {
                var grid = Form.grid;
                var cnt = grid.SequenceSelectedItems;
                if (cnt.Count > 50)
                {
                    Galbenia.Windows.Common.MessageBox.Show("只能选择最多50条记录");
                    e.Cancel = true;
                }
            }
        }

        public void doRowDblClick(object sender, EventArgs e)
        {

            if (IsMult)
            {
                //gaml控件中，回车默认为执行btn，DataGrid双击默认了doRowDblClick
                if (Form.grid.SequenceSelectedItems != null && Form.grid.SequenceSelectedItems.Count != 0)
                {
                    // Assigns the grid's list object itself, so the caller receives that same
                    // list.
                    ReturnRowData = Form.grid.SequenceSelectedItems;
                    Form.DoOk();
                }
                else if (Form.grid.SelectedRowData != null)
                {
                    // Used when no box is checked: the focused row is appended to the list created
                    // in Initialize.
                    ReturnRowData.Add(Form.grid.SelectedRowData);
                    Form.DoOk();
                }
            }
            else
            {
                var rowdatas = Form.grid.SelectedRowData;
                // With no row selected, the result becomes null and the form stays open.
                if (rowdatas == null) { ReturnRowData = null; }
                else if ((rowdatas.GetValue<int>("sonnum") > 0))
                {
                    // A row with child rows is not returned; the next button is clicked instead,
                    // matching the tooltip shown in doRowMouseEnter.
                    Form.btnNext.DoClick();
                }
                else
                {
                    // The list is recreated here because an earlier call with no selected row may
                    // have set it to null.
                    if (ReturnRowData == null)
                    {
                        ReturnRowData = new HashObjectList();
                    }
                    ReturnRowData.Add(rowdatas);
                    Form.DoOk();
                }
            }
        }

        public void doRowEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Enter reuses the double-click logic, so both keys and mouse give the same result.
            doRowDblClick(sender, e);
        }

        public void doFilter(object sender, EventArgs e)
        {
            var filter = Convert.ToString(Form.filter.Value);
            if (!IsMult)
            {
                // The navigation and add buttons show only while the filter is empty; typing any
                // text hides btnPre, btnNext and btnAdd in single-select.
                var btnVisible = (string.IsNullOrEmpty(filter) ? true : false);
                Form.btnPre.IsVisible = Form.btnNext.IsVisible = Form.btnAdd.IsVisible = btnVisible;
            }

            var param = new HashObject()
			{
				{"parid", String.Empty},
				{"filter", filter}
			};

            // The pager reloads with an empty parid together with the typed filter text.
            Form.grid.Pager.Refresh(param);
        }

        public void doAddRItype(object sender, EventArgs e)
        {
            BaseUtilsClient.doAddBaseInfo(Form, Form.grid.SelectedRowData, "RItype");
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Each row is cast to IHashObject, and the tooltip text depends on whether its sonnum
            // is above zero.
            if ((((DataGridRowEventArgsBase)e).RowData as IHashObject).GetValue<int>("sonnum") > 0)
                new SetTipCustomerTraveler("鼠标双击即可进入子层").SetTipCustomer(sender, e);
            else
                new SetTipCustomerTraveler("鼠标双击即选择该信息").SetTipCustomer(sender, e);
        }

        public void onClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closed is static, so every subscriber hears the closing of any instance of this
            // selector.
            if (Closed != null)
                Closed(this, new System.EventArgs());
        }

        #endregion

        protected override RITypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<RITypeSelectorForm>("QP/Base/RITypeSelector.gaml");
        }
    }
}
