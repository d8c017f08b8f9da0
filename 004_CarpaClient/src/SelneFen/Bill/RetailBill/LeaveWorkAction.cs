/*
 * A shift-handover page that shows the cashier's shift totals, keeps the end time ticking and
 * prints a handover slip. Initialize fills the header labels from the form parameters and starts a
 * one-second timer that rewrites EndTime. It then calls InitOthers, which copies the totals and
 * counts from the "basicInfo" and "countInfo" entries of ServerContext. PosPrint reads those same
 * label texts back, together with the grid rows, and hands them to a ReportDevice as three tables.
 */
using CarpaServer.Bill.RetailBill.Proxy;
using CarpaClient;
using System;
using System.Windows.Threading;
using SelneFen;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Bill.RetailBill;

namespace SelneFen.Bill.RetailBill {

	public class LeaveWorkAction:PageAction<LeaveWorkForm, LeaveWorkServiceProxy>{
		public string WorkNum { get; set; }
				
		/// <summary>
		/// Runs base.Initialize first so that Form and FormParams are ready before any label is
		/// written.
		/// </summary>
		public override void Initialize(){
			base.Initialize();
			this.BindEvents();
			this.Form.grid.PopopMenuLoaded += DoPopopMenuLoaded;
			this.Form.Cashier.Text = this.FormParams.GetValue<string>("operator");
			this.Form.MenName.Text = this.FormParams.GetValue<string>("men");
			this.Form.PosName.Text = this.FormParams.GetValue<string>("pos");
			// Formats the date and time joined by a space on a 24-hour clock; DoTimer writes the
			// same format every tick.
			this.Form.EndTime.Text = DateTime.Now.ToString("yyyy-MM-dd") + " " + DateTime.Now.ToString("HH:mm:ss");
			InitOthers();	
		}
		
		/// <summary>
		/// Walks the menu from the last item down, so RemoveAt never shifts an item that has not
		/// been visited yet; the loop stops at index 1, so the first item is left in place.
		/// </summary>
		internal void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e) {
			for (int i = e.PopupMenu.Items.Count - 1; i > 0; i--) {
				var m = e.PopupMenu.Items[i] as MenuItem;
				// An item is removed when its trimmed text equals any of the three captions.
				if(m.Text.Trim() == "显示字段" || m.Text.Trim() == "复制" || m.Text.Trim() == "定位"){
					e.PopupMenu.Items.RemoveAt(i);	
				}
			}
		}
		
		/// <summary>
		/// Both ServerContext entries must hold IHashObject values, or the casts throw. Missing
		/// totals show as 0 and missing counts as "0"; RealTotal and BoxTotal both come from the
		/// same "total" value.
		/// </summary>
		private void InitOthers(){
			IHashObject d1 = (IHashObject)this.ServerContext["basicInfo"];
			this.Form.StartTime.Text = d1.GetValue<string>("onwork");
			this.Form.RealTotal.Text = FormatData.FormatTotal(d1.GetValue<decimal>("total",0)).ToString();
			this.Form.BoxTotal.Text = FormatData.FormatTotal(d1.GetValue<decimal>("total",0)).ToString();
			this.Form.RetailTotal.Text = FormatData.FormatTotal(d1.GetValue<decimal>("lsrealtotal",0)).ToString();
			this.Form.RetailBackTotal.Text = FormatData.FormatTotal(d1.GetValue<decimal>("lsthrealtotal",0)).ToString();
			this.Form.PreferenTotal.Text = FormatData.FormatTotal(d1.GetValue<decimal>("preferentotal",0)).ToString();
			IHashObject d2 = (IHashObject)this.ServerContext["countInfo"];
			this.Form.RealCount.Text = d2.GetValue<string>("ywcount","0");
			this.Form.RetailCount.Text = d2.GetValue<string>("lsdcount","0");
			this.Form.RetailBackCount.Text = d2.GetValue<string>("lsthdcount","0");
		}
		
		internal void BindEvents(){
			// Each tick runs DoTimer on the dispatcher thread, refreshing EndTime once a second.
			DispatcherTimer t = new DispatcherTimer();
			t.Interval = TimeSpan.FromSeconds(1);
			t.Tick += DoTimer;
			t.Start();
		}
		
		internal void doOK(object sender, EventArgs e) {
			this.Form.DoOk();
		}
		
		internal void DoClose(object sender, EventArgs e) {
		}
		
		private void DoTimer(object sender, EventArgs e) {
			this.Form.EndTime.Text = DateTime.Now.ToString("yyyy-MM-dd") + " " + DateTime.Now.ToString("HH:mm:ss");
		}
				
		/// <summary>
		/// The 19 values in list1 pair by position with the 19 header names given to tables 0 and
		/// 2, so adding or reordering a value means changing both header arrays to match.
		/// </summary>
		public void PosPrint(string name , bool isDesign){
			var rd = new ReportDevice();
			var list1 = new List<string>();
			list1.Add(this.Form.Cashier.Text);
			list1.Add(this.Form.MenName.Text);
			list1.Add(this.Form.PosName.Text);
			list1.Add(this.Form.StartTime.Text);
			list1.Add(this.Form.EndTime.Text);
			list1.Add(this.Form.RealCount.Text);
			list1.Add(this.Form.RealTotal.Text);
			list1.Add(this.Form.RetailTotal.Text);
			list1.Add(this.Form.RetailCount.Text);
			list1.Add(this.Form.RetailBackTotal.Text);
			list1.Add(this.Form.RetailBackCount.Text);
			list1.Add(SysData.CompanyFullname);
			list1.Add(SysData.Telephone);
			list1.Add(SysData.Address);
			list1.Add(SysData.SBank);
			list1.Add(SysData.TaxNo);
			list1.Add(SysData.FaxNo);
			list1.Add(DateTime.Now.ToShortDateString());
			list1.Add(DateTime.Now.ToShortTimeString());
			
			// list2 is flat, with four strings per grid row: a row number starting at 0, the
			// account code, the name and the formatted total. Two rows give eight strings.
			var list2 = new List<string>();
			var d = this.Form.grid.SaveData();
			var rowindex = 0;
			foreach (IHashObject hash in d) {
				list2.Add((rowindex++).ToString());
				list2.Add(hash.GetValue<string>("ausercode",string.Empty));
				list2.Add(hash.GetValue<string>("afullname",string.Empty));
				list2.Add(FormatData.TotalToString(hash.GetValue<decimal>("total",0)));
			}
			
			rd.AddTable(0, new string[]{"收银员","门店","POS机号","当班时间","交班时间","业务笔数","实收金额","零售笔数","零售金额","零售退货笔数","零售退货金额","公司全名","公司电话","公司地址","公司账号","公司税号","公司传真号","打印日期","打印时间"}, list1.ToArray());
			rd.AddTable(1, new string[]{"行号","账户编号","账户名称","收银金额"}, list2.ToArray());
			rd.AddTable(2, new string[]{"收银员","门店","POS机号","当班时间","交班时间","业务笔数","实收金额","零售笔数","零售金额","零售退货笔数","零售退货金额","公司全名","公司电话","公司地址","公司账号","公司税号","公司传真号","打印日期","打印时间"}, list1.ToArray());
			rd.PosPrint(name, isDesign, 1);
		}
				
		public LeaveWorkAction(LeaveWorkForm form):base(form){}
		
		public LeaveWorkAction():base(){}
		
		/// <summary>
		/// Loads the page layout from the gaml resource at this path.
		/// </summary>
		protected override LeaveWorkForm CreateForm() {
			return GamlReader.LoadForm<LeaveWorkForm>("Bill/RetailBill/LeaveWork.gaml");
		}
	}
}
