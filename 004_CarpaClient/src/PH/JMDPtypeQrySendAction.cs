/*
 * Drives a query page whose form is loaded from PH/JMDPtypeQrySend.gaml. Initialize fills the
 * Opid1 and Opid3 drop-downs from lists the server placed in ServerContext. ShowData checks the
 * start and end dates, then reloads the grid through its pager with the form's saved values.
 * ShowList and ShowDetail pass those same saved values to a list page or a detail page, which
 * opens as an MDI child.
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
	public class JMDPtypeQrySendAction : PageAction<JMDPtypeQrySendForm,JMDPtypeQrySendServiceProxy>
	{
		#region 窗体事件方法 GAML脚本引用
		


        public override void Initialize()
        {

            base.Initialize();

            IList datas = ServerContext["Opid1"] as IList;
            string itemString = ""; string itemValue = "";
            VchUtils.GetOpTypeDataSource(datas, out itemString, out itemValue);
            // Puts an entry keyed 0 with empty text ahead of the built item string, so the
            // drop-down offers a blank choice before the server's types; Opid3 below is filled the
            // same way.
            this.Form.Opid1.ListItems = "0=," + itemString;

            IList datas2 = ServerContext["Opid3"] as IList;
            string itemString2 = ""; string itemValue2 = "";
            VchUtils.GetOpTypeDataSource(datas2, out itemString2, out itemValue2);
            this.Form.Opid3.ListItems = "0=," + itemString2;


        }

		#endregion

		internal void ShowData(object sender, EventArgs e) {
             // Nulls are checked before any conversion, because Convert.ToDateTime(null) yields
             // DateTime.MinValue, and a missing start would then pass the ordering test; each
             // failure focuses the field at fault and stops.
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
            // The comparison is strict, so equal start and end dates are accepted.
            if(Convert.ToDateTime(this.Form.startdate.Value) > Convert.ToDateTime(this.Form.enddate.Value) ) {
                Galbenia.Windows.Common.MessageBox.Show("开始日期不能大于结束日期！");
                this.Form.startdate.Focus();
                return;
            }

            var sparams = this.Form.SaveData();
						// The grid's XWGrid view is cleared before the DataGrid pager refreshes
						// with the parameters just saved from the form.
						this.Form.GetControl<XWGrid>("grid").Clear();
            this.Form.GetControl<DataGrid>("grid").Pager.Refresh(sparams);

		}

		#region 事件方法
		
		internal void ShowList(object sender, EventArgs e) {
            PageAction action = new JMDPtypeQrySendListAction();
            // The list page gets the current form values as PageParams without the date checks
            // that ShowData makes; ShowDetail below does the same for the detail page.
            IHashObject pageParamsObject = this.Form.SaveData();
            action.PageParams = pageParamsObject;
            action.ExecuteMDI();
		    
		}

		internal void ShowDetail(object sender, EventArgs e) {
            PageAction action = new JMDPtypeQrySendDetailAction();
            IHashObject pageParamsObject = this.Form.SaveData();
            action.PageParams = pageParamsObject;
            action.ExecuteMDI();
		}

		
		#endregion

		#region 外部事件方法
		#endregion

		#region 构造函数

        public JMDPtypeQrySendAction(JMDPtypeQrySendForm form)
            : base(form)
        {
        }
        public JMDPtypeQrySendAction()
		{
		}

        /// <summary>
        /// 创建页面
        /// </summary>
        /// <returns></returns>
        protected override JMDPtypeQrySendForm CreateForm()
        {
            return GamlReader.LoadForm<JMDPtypeQrySendForm>("PH/JMDPtypeQrySend.gaml");
        }
        #endregion

	}
}
