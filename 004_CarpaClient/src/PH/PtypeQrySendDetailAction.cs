/*
 * Runs a detail query page with its form loaded from PH/PtypeQrySendDetail.gaml. Initialize limits
 * the sVtype selector to list-only use with an extra SQL condition on voucher type, then fills the
 * Opid1 and Opid3 drop-downs from server lists. doStat validates the date range and refreshes the
 * grid pager with the form's saved values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Json;

using Carpa;
using Carpa.Collections;

using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;


using CarpaClient.Controls;
using CarpaClient.Selector;
using CarpaClient.Utils;
using CarpaClient.vch;

using CarpaServer.PH.Proxy;


namespace CarpaClient.PH
{
	public class PtypeQrySendDetailAction : PageAction<PtypeQrySendDetailForm,PtypeQrySendDetailServiceProxy>
	{
		#region 窗体事件方法 GAML脚本引用
		


        public override void Initialize()
        {

            base.Initialize();
            // The selector becomes list-only, and its where fragment starts with and, so it is
            // joined onto an existing condition and limits the choices to VchType 212 or 218.
            SelectorUtils.SetSelectorIsOnlyList(this.Form.sVtype, true);
            SelectorUtils.SetSelectorSqlForWhere(this.Form.sVtype, "and VchType in (212,218)");

            IList datas = ServerContext["Opid1"] as IList;
            string itemString = ""; string itemValue = "";
            VchUtils.GetOpTypeDataSource(datas, out itemString, out itemValue);
            // An entry keyed 0 with empty text comes before the types built from each server list.
            this.Form.Opid1.ListItems = "0=," + itemString;

            IList datas2 = ServerContext["Opid3"] as IList;
            string itemString2 = ""; string itemValue2 = "";
            VchUtils.GetOpTypeDataSource(datas2, out itemString2, out itemValue2);
            this.Form.Opid3.ListItems = "0=," + itemString2;


        }

		#endregion

		internal void doStat(object sender, EventArgs e) {
             // Nulls are caught before Convert.ToDateTime, which turns null into
             // DateTime.MinValue; the strict comparison then accepts equal dates, and no field is
             // focused on failure.
             if (this.Form.startdate.Value == null) {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if( this.Form.enddate.Value == null ) {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置结束日期！");
                return;
            }
            if(Convert.ToDateTime(this.Form.startdate.Value) > Convert.ToDateTime(this.Form.enddate.Value) ) {
                Galbenia.Windows.Common.MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            var sparams = this.Form.SaveData();
            // The saved form values go to the pager as they are; unlike
            // JMPHPtypeOrderDetailAction.doStat, no _stat flag is added.
            this.Form.grid.Pager.Refresh(sparams);
		}

		#region 外部事件方法
		#endregion

		#region 构造函数

        public PtypeQrySendDetailAction(PtypeQrySendDetailForm form)
            : base(form)
        {
        }
        public PtypeQrySendDetailAction()
		{
		}

        /// <summary>
        /// 创建页面
        /// </summary>
        /// <returns></returns>
        protected override PtypeQrySendDetailForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeQrySendDetailForm>("PH/PtypeQrySendDetail.gaml");
        }
        #endregion

	}
}
