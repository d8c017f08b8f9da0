/*
 * Backs a dialog that loads message records between two accounts. The three-argument constructor
 * stores the sender, receiver and date, and no other constructor sets them. doOK asks the service
 * for that day's records or for all records, depending on the checked radio button. It stores the
 * result in ReturnValus and closes the form with DoOk.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
	
namespace CarpaClient.Test
{
	/// <summary>
	/// IM记录显示的窗体代理类.
	/// </summary>
	public class IM_RecordAction : PageAction<IM_RecordForm, CarpaServer.Test.Proxy.IM_RecordServiceProxy>
	{
		string senderid;
		string receiverid;
		DateTime date;
		System.Collections.IList returnValus;
		/// <summary>
		/// 返回的记录数据.
		/// </summary>
		public System.Collections.IList ReturnValus{
			get { return returnValus;}
			set { returnValus = value;}
		}

		/// <summary>
		/// 初始化输入操作.
		/// </summary>
		/// <param name="senderid">发送方帐号.</param>
		/// <param name="receiverid">接受方帐号.</param>
		/// <param name="date">日期.</param>
		public IM_RecordAction(string senderid,string receiverid,DateTime date)
		{
			this.senderid = senderid;
			this.receiverid = receiverid;
			this.date=date;
		}
		
		 /// <summary>
        /// 初始化输入操作
        /// </summary>
		public override void Initialize()
		{
			base.Initialize();
		}

        public void doOK(object sender,EventArgs e)
        {
            if (this.Form.rbCurDay.IsChecked)
                ReturnValus = Service.GetCurDayRecord(senderid, receiverid, date.ToShortDateString());
            // When neither button is checked, ReturnValus keeps its previous value, null at first,
            // and the form still closes.
            if (this.Form.rbAll.IsChecked)
                ReturnValus = Service.GetAllRecord(senderid, receiverid);
            this.Form.DoOk();
        }
      
        /// <summary>
        /// 构建一个UIAction代理类 
        /// </summary>
        public IM_RecordAction(IM_RecordForm form)
          : base(form)
        {
        }

        /// <summary>
        /// 构建一个空的UIAction代理类 
        /// </summary>
        public IM_RecordAction()
        {
        }

        /// <summary>
        /// 创建界面.
        /// </summary>
        /// <returns>界面实例.</returns>
		protected override IM_RecordForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<IM_RecordForm>("Test/IM_Record.gaml");
		}
	}
}
