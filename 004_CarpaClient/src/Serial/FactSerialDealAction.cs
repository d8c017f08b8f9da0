/*
 * Runs the paged list of serial-number records and opens pages for acting on them. It ties column
 * visibility to SysData.IfSType and ties export and print to the storage serial-number limits.
 * Modal pages filter, modify or input records, and an MDI page traces one serial. The filter and
 * modify pages reload the grid when closed with OK. Deletion removes the grid row only after the
 * server reports success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Serial.Proxy;
using Galbenia.Common;
using CarpaClient.Plug;

namespace CarpaClient.Serial
{
	public class FactSerialDealAction:ReportBasePager<FactSerialDealForm,FactSerialDealServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;//权限控制--------------
			Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;//权限控制--------------
		}

        public override bool ExportLimit()
        {
            return Limit.LIMIT_STORAGE_SERIESNUMBERDISPOSE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_STORAGE_SERIESNUMBERDISPOSE_PRINT;
        }

		#region 事件处理
		internal void doRowMouseEnter(Object sender, DataGridRowMouseEnterEventArgs e)
		{
			var str = "双击可修改或查看具体信息";
			new SetTipCustomerTraveler(str).SetTipCustomer(sender,e);
		}

		internal void doCellRendering(Object sender, DataGridCellRenderingEventArgs e)
		{
			if(e.RowData != null)
            {
				var color = (e.RowData as IHashObject).GetValue<string>("nstate");
				var row = (IHashObject)e.RowData;
				// Only the nstate column is colored, using the text color stored in the row's
				// color field.
				if (e.Column.DataField == "nstate") {
					e.TextColor = row["color"].ToString();
				}
			}
		}

		internal void doModify(Object sender, EventArgs e)
		{
			var row = Form.grid.SelectedRowData;
			if (null == row)
				return;
			var action = ObjectFactory.Create<PageAction>(typeof(SerialDealModifyAction));
			// The selected row is copied into the modify page's parameters, then its two date
			// fields are turned into strings, with null becoming an empty string.
			row.CopyTo( action.PageParams);
			action.PageParams["inktypetime"] = action.PageParams["inktypetime"] == null?"":DateUtils.DateToStr(action.PageParams["inktypetime"]);
			action.PageParams["outktypetime"] = action.PageParams["outktypetime"] == null?"":DateUtils.DateToStr(action.PageParams["outktypetime"]);
			action.PageParams["durl"] = "~/Serial/FactSerialDeal.gaml";
			action.ExecuteModal();
            action.Form.Ok += (sender1, e1) => {
                Form.grid.Pager.RefreshPage();
            };
		}

		internal void doInput(Object sender, EventArgs e)
		{
			var action = ObjectFactory.Create<PageAction>(typeof(FactSerialDealInputAction));
			action.ExecuteModal();
		}

		internal void doTrace(Object sender, EventArgs e)
		{
			var row = Form.grid.SelectedRowData;
			if (null == row)
				return;
			var action = ObjectFactory.Create<PageAction>(typeof(FactSerialGzAction));
			// The serial is sent with querytype 0 and the product name wrapped in 商品【…】, so for a
			// row named X the trace page receives 商品【X】.
			action.PageParams["serial"] = row["serial"].ToString();
			action.PageParams["querytype"] = "0";
			action.PageParams["pfullname"] = "商品【"+row["pfullname"].ToString()+"】";
			action.ExecuteMDI();
		}

		internal void doFilter(Object sender, EventArgs e)
		{
			var action = ObjectFactory.Create<PageAction>(typeof(SerialDealFilterAction));
			action.PageParams["durl"] = "~/Serial/FactSerialDeal.gaml";
			action.ExecuteModal();
            action.Form.Ok += (sender1, e1) => {
                IHashObject dict = action.Form.SaveData();
				// The filter page's tag becomes state, and the query is set to all users with an
				// empty user value before the pager reloads with these values.
				dict["state"] = dict["tag"];
				dict["showalluser"] = "1";
				dict["user"] = "";
				// Each % in the serial is wrapped in brackets, so A%1 is sent as A[%]1.
				dict["serial"] =dict["serial"].ToString().Replace("%","[%]");
				Form.grid.Pager.Refresh(dict);
	        };
		}

		internal void doDelSerial(Object sender, EventArgs e)
		{
			var row = Form.grid.SelectedRowData;
			if (null == row)
				return;
			 // Deletion needs two confirmations in a row; the waiting notice is shown and the
			 // server is called only after the second OK.
			 MessageBoxConfirm.ConfirmOk("* 序列号删除后无法找回，是否要删除名为【"+row["serial"].ToString()+"】的序列号？ *\n\n * 序列号删除后，可能导致库存商品的数量与当前的序列号数量不符！* \n\n * 如要删除，请点击[确定] * \n\n * 如要放弃，请点击[取消] * \n\n 注意：如点确定,系统会让您再确认一次",()=>{
                 MessageBoxConfirm.ConfirmOk("您确定要继续执行删除名为【"+row["serial"].ToString()+"】的序列号吗？\n\n * 如要删除，请点击[确定] * \n\n * 如要放弃，请点击[取消] *",()=>{
                         Service.ShowWaiting(Form,"请稍候...");
                          // The messages are indexed by the negated result code: 0 is success, and
                          // a result of -2 shows msg[2], the text about the serial's count
                          // compared with the real stock.
                          var msg = new string[]{"删除序列号成功","该状态的序列号不能删除，请确认",row["serial"].ToString()+"在当前序列号库中的数量 [小于或等于] 实际库中的商品数量，不能删除，请确认",row["serial"].ToString()+"在当前序列号库中的数量 [小于或等于] 维修库中的商品数量，不能删除，请确认"};
                          Service.DelSerial(row["serial"].ToString(), r =>{
                             
                                if(r == 0)
                                {
                                 // The row is removed from the grid in the callback passed with
                                 // the success message, so it acts on whatever row is selected at
                                 // that moment.
                                 MessageBox.Show(msg[r],()=>Form.grid.DeleteSelectedRow() );
                                }
                                else
                                {
                                    MessageBox.Show(msg[-r]);
                                }
                            }
                          );
                 });
            });
		
		}
		#endregion

		private void 	onClosed(object sender1, CancelEventArgs e1){
					Form.grid.Pager.RefreshPage();
		}

		#region 私有方法
		public FactSerialDealAction(FactSerialDealForm form):base(form)
		{

		}


		public FactSerialDealAction()
		{
			
		}

		protected override FactSerialDealForm CreateForm()
		{
			return GamlReader.LoadForm<FactSerialDealForm>("Serial/FactSerialDeal.gaml");
		}
		#endregion
	}
}
