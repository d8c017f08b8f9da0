/*
 * Runs the list form of the same send query, loaded from PH/PtypeQrySendList.gaml. Initialize
 * restricts the sVtype selector to list-only choices of two voucher types and fills the Opid1 and
 * Opid3 drop-downs from lists in ServerContext. doStat rejects a missing or reversed date range,
 * then refreshes the grid pager with the form's saved values.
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
	public class PtypeQrySendListAction : PageAction<PtypeQrySendListForm,PtypeQrySendListServiceProxy>
	{
		#region 窗体事件方法 GAML脚本引用
		


        public override void Initialize()
        {

            base.Initialize();

            // List-only mode plus a where fragment beginning with and narrows the selector to
            // VchType 212 or 218, on top of whatever condition it already has.
            SelectorUtils.SetSelectorIsOnlyList(this.Form.sVtype, true);
            SelectorUtils.SetSelectorSqlForWhere(this.Form.sVtype, "and VchType in (212,218)");

            IList datas = ServerContext["Opid1"] as IList;
            string itemString = ""; string itemValue = "";
            VchUtils.GetOpTypeDataSource(datas, out itemString, out itemValue);
            // The leading entry keyed 0 with empty text sits before the server types; Opid3 gets
            // the same prefix.
            this.Form.Opid1.ListItems = "0=," + itemString;

            IList datas2 = ServerContext["Opid3"] as IList;
            string itemString2 = ""; string itemValue2 = "";
            VchUtils.GetOpTypeDataSource(datas2, out itemString2, out itemValue2);
            this.Form.Opid3.ListItems = "0=," + itemString2;


        }

		#endregion

		internal void doStat(object sender, EventArgs e) {
             // The null checks must come first: Convert.ToDateTime(null) returns
             // DateTime.MinValue, so a blank start would otherwise never count as later than the
             // end.
             if (this.Form.startdate.Value == null) {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if( this.Form.enddate.Value == null ) {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置结束日期！");
                return;
            }
            // A start equal to the end passes, since the test is strictly greater than.
            if(Convert.ToDateTime(this.Form.startdate.Value) > Convert.ToDateTime(this.Form.enddate.Value) ) {
                Galbenia.Windows.Common.MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            var sparams = this.Form.SaveData();
            // The pager receives the form's saved values unchanged, with no Clear call and no
            // _stat flag added.
            this.Form.grid.Pager.Refresh(sparams);

		}

		#region 外部事件方法
		#endregion

		#region 构造函数

        public PtypeQrySendListAction(PtypeQrySendListForm form)
            : base(form)
        {
        }
        public PtypeQrySendListAction()
		{
		}

        /// <summary>
        /// 创建页面
        /// </summary>
        /// <returns></returns>
        protected override PtypeQrySendListForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeQrySendListForm>("PH/PtypeQrySendList.gaml");
        }
        #endregion

	}
}
