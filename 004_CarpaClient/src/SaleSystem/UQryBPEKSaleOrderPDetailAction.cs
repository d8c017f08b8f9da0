/*
 * Runs a sales-order detail query page with a branch group (a radio list plus branch selectors)
 * and a grid that can switch display modes. Initialize builds the branch group, sets either
 * default or locked branch values depending on AppUtils.IsJmOperator, and hooks a handler that
 * adds derived margin and share columns to loaded rows in Standard mode. doStat checks the dates
 * and the branch before refreshing the grid.
 */
using CarpaServer.SaleSystem.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using System;
using CarpaClient.Selector;
using Galbenia.Windows.Gaml;
using System.Collections;
using System.Collections.Generic;
using CarpaClient.Controls;
using Galbenia.Windows.Common;
using Galbenia.Common;

namespace CarpaClient.SaleSystem {

	public class UQryBPEKSaleOrderPDetailAction : PageAction<UQryBPEKSaleOrderPDetailForm, UQryBPEKSaleOrderPDetailServiceProxy> {
        private XWSelectorEdit Branch;
        private BCGroupControl _BCGroup;
        public override void Initialize()
        {
            base.Initialize();

            // The initial form data is cloned once and read for the user's ctypeid and cfullname,
            // which drive the branch defaults below; the same clone is later assigned back as the
            // form's DataSource.
            IHashObject userparm = Form.SaveData().Clone();
            string typeId = userparm.GetValue<string>("ctypeid");
            string fullName = userparm.GetValue<string>("cfullname");
            _BCGroup = new BCGroupControl(this.Form, Form.BranchGroup, "BranchType", "Branch");
            // Names of the sBtype, sKtype and Employee controls are joined by commas and
            // registered on both tree controls of the group (indices 0 and 1).
            string clearControls = Form.sBtype.Name + "," + Form.sKtype.Name + "," + Form.Employee.Name;
            _BCGroup.TCControl_SetClearControls(0, clearControls);//变换此属性中包含的机构类型,部门选择器,供应商选择器
            _BCGroup.TCControl_SetClearControls(1, clearControls);
            Branch = this.Form.FindControl<XWSelectorEdit>("Branch");

            RadioButtonList rdoType = this.Form.FindControl("BranchType") as RadioButtonList;
            // Switching the radio changes the select type of sBtype: "30" for the first option,
            // "32" for any other.
            rdoType.Change += new EventHandler(delegate(object sender, EventArgs e)
            {
                if (rdoType.SelectedIndex == 0)
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                }
                else
                {
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                }
            });

            if (!AppUtils.IsJmOperator)
            {
                // A typeId of five or more characters beginning with "00004" preselects that
                // branch and the second radio option; anything else, including a shorter id, falls
                // back to "00001".
                if (typeId.Length >= 5 && typeId.Substring(0, 5).Equals("00004"))
                {
                    _BCGroup.TCControl_SetValueAndText(typeId, fullName);
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
                    _BCGroup.RdoControl_SetSelectIndex(1);
                }
                else
                {
                    _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
                    SelectorUtils.SetSelectorSelectType(Form.sBtype, "30");
                }
            }
            else
            {
                // For this operator the radio and the second tree control are disabled and preset
                // to the user's own ctypeid and cfullname, so the branch cannot be changed.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, typeId);
                _BCGroup.TCControl_SetDefaultText(1, fullName);
                //加载供应商（客户）条件
                SelectorUtils.SetSelectorSelectType(Form.sBtype, "32");
            }

            //加载报表显示格式控制
            Form.DataSource = userparm;
            Form.rblDisplayMode.Value = DressDisplayMode.Standard;//默认标准显示
            Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;
            // Subscribed here so that loaded data passes through AfterConvertDataDataSource.
            Form.grid.AfterConvertDataDataSource += new Action<IList>(AfterConvertDataDataSource);
        }

        /// <summary>
        /// Adds computed columns to each row in place, only when the list has rows and the grid is
        /// in Standard mode. A first pass sums total and costtotal; a second writes mltotal (total
        /// minus costtotal), xsbz (row total as percent of summed total), mlbz (row margin as
        /// percent of summed margin) and proftrate (margin as percent of row total). Each
        /// percentage is rounded to two places and set to 0 when its divisor is 0.
        /// </summary>
        public void AfterConvertDataDataSource(IList list)
        {
            if (list != null && list.Count > 0 && Form.grid.DisplayMode == DressDisplayMode.Standard)
            {
                decimal mltotal = 0;
                decimal sumtotal=0;//查询结果合计
                decimal sumcosttotal=0;//查询结果合计
                int colums1 = 0;
                IHashObject d;
                foreach (var row in list)
                {
                    d = ((IHashObject)row);
                    sumtotal += d.GetValue<decimal>("total",0);
                    sumcosttotal += d.GetValue<decimal>("costtotal",0);
                }
                // Example: rows (total 100, cost 60) and (300, 200) give sums 400 and 260; the
                // first row gets mltotal 40, xsbz 25, mlbz 40/140*100 = 28.57 and proftrate 40.
                foreach (var row in list)
                {
                    d = ((IHashObject)row);
                    mltotal = d.GetValue<decimal>("total", 0) - d.GetValue<decimal>("costtotal", 0);
                    ((IDictionary<string, object>)list[colums1])["mltotal"] = mltotal;
                    if (sumtotal == 0)
                    {
                        ((IDictionary<string, object>)list[colums1])["xsbz"] = 0;
                    }
                    else
                    {
                        ((IDictionary<string, object>)list[colums1])["xsbz"] = NumberUtils.Round(d.GetValue<decimal>("total", 0) / sumtotal * 100, 2);
                    }
                    if (sumtotal - sumcosttotal == 0)
                    {
                        ((IDictionary<string, object>)list[colums1])["mlbz"] = 0;
                    }
                    else
                    {
                        ((IDictionary<string, object>)list[colums1])["mlbz"] = NumberUtils.Round(mltotal / (sumtotal - sumcosttotal)*100, 2);
                    }
                    //计算毛利%
                    if (d.GetValue<decimal>("total", 0) == 0)
                    {
                        ((IDictionary<string, object>)list[colums1])["proftrate"] = 0;
                    }
                    else
                    {
                        ((IDictionary<string, object>)list[colums1])["proftrate"] = NumberUtils.Round((d.GetValue<decimal>("total", 0) - d.GetValue<decimal>("costtotal",0)) / d.GetValue<decimal>("total", 0)*100, 2);
                    }
                    // colums1 tracks the position of the current row, so writes through
                    // list[colums1] land on the same element as d.
                    colums1 += 1;
                }
            }
        }
		/// <summary>
		/// Checks run in order and stop at the first failure: start date, end date, start not after
		/// end, then a branch must be chosen (non-empty text and value) or focus moves to the
		/// branch selector.
		/// </summary>
		internal void doStat(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                Galbenia.Windows.Common.MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            //分支机构为空时提示请选择分支机构
            if (((EditBase)Branch).Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }

            // The grid is cleared before the new query, and a clone of the form data is passed to
            // the pager.
            Form.GetControl<XWGrid>("grid").Clear();
            IHashObject parms = this.Form.SaveData().Clone();
            Form.grid.Pager.Refresh(parms);
        }
        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
            Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;
        }
		public UQryBPEKSaleOrderPDetailAction(UQryBPEKSaleOrderPDetailForm form) : base(form)
		{}

		public UQryBPEKSaleOrderPDetailAction()
		{}

		protected override UQryBPEKSaleOrderPDetailForm CreateForm()
		{
		    return GamlReader.LoadForm<UQryBPEKSaleOrderPDetailForm>("SaleSystem/UQryBPEKSaleOrderPDetail.gaml");
		}
	}
}
