/*
 * Runs the list view of the same query, with its form loaded from PH/JMDPtypeQrySendList.gaml.
 * Initialize fills the Opid1 and Opid3 drop-downs from lists the server supplies in ServerContext.
 * ShowData validates the date range and then passes the form's saved values to the grid pager.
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
	public class JMDPtypeQrySendListAction : PageAction<JMDPtypeQrySendListForm,JMDPtypeQrySendListServiceProxy>
	{
		#region 窗体事件方法 GAML脚本引用
		


        public override void Initialize()
        {

            base.Initialize();

            IList datas = ServerContext["Opid1"] as IList;
            string itemString = ""; string itemValue = "";
            VchUtils.GetOpTypeDataSource(datas, out itemString, out itemValue);
            // An entry keyed 0 with empty text goes first, ahead of the types built from the Opid1
            // list.
            this.Form.Opid1.ListItems = "0=," + itemString;

            IList datas2 = ServerContext["Opid3"] as IList;
            string itemString2 = ""; string itemValue2 = "";
            VchUtils.GetOpTypeDataSource(datas2, out itemString2, out itemValue2);
            this.Form.Opid3.ListItems = "0=," + itemString2;


        }

		#endregion

		internal void ShowData(object sender, EventArgs e) {
             // Nulls are rejected first, since Convert.ToDateTime(null) gives DateTime.MinValue,
             // which would slip past the ordering check below.
             if (this.Form.startdate.Value == null) {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置开始日期！");
                this.Form.startdate.Focus();
                return;
            }
            if( this.Form.enddate.Value == null ) {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置结束日期！");
                this.Form.enddate.Focus();
                return;
            }
            // Only a start strictly later than the end is refused; equal dates go through.
            if(Convert.ToDateTime(this.Form.startdate.Value) > Convert.ToDateTime(this.Form.enddate.Value) ) {
                Galbenia.Windows.Common.MessageBox.Show("开始日期不能大于结束日期！");
                this.Form.startdate.Focus();
                return;
            }

            var sparams = this.Form.SaveData();
            // Unlike JMDPtypeQrySendAction.ShowData, no Clear call comes before this pager
            // refresh.
            this.Form.GetControl<DataGrid>("grid").Pager.Refresh(sparams);
		}

		#region 外部事件方法
		#endregion

		#region 构造函数

        public JMDPtypeQrySendListAction(JMDPtypeQrySendListForm form)
            : base(form)
        {
        }
        /// <summary>
        /// JMDPtypeQrySendAction.ShowList uses this parameterless constructor, then sets PageParams
        /// and calls ExecuteMDI.
        /// </summary>
        public JMDPtypeQrySendListAction()
		{
		}

        /// <summary>
        /// 创建页面
        /// </summary>
        /// <returns></returns>
        protected override JMDPtypeQrySendListForm CreateForm()
        {
            return GamlReader.LoadForm<JMDPtypeQrySendListForm>("PH/JMDPtypeQrySendList.gaml");
        }
        #endregion

	}
}
