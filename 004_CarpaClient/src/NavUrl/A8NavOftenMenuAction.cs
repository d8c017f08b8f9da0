/*
 * Sizes and fills the user's panel of frequently used functions. Initialize fits the form and its
 * panel to the host width based on showIcon and the server's alarm flag, and enlarges the panel
 * height when business is "0". On load, and after the selection dialog returns, the entries from
 * QueryPersonalWorkTable or the dialog are redrawn as icon-and-label tiles. Clicking either part
 * of a tile checks the permission named by its Tag, builds the matching menu page, and writes an
 * event log entry.
 */
namespace CarpaClient.NavUrl
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows;
	using Carpa.Collections;
	using Galbenia.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Common;
	using Carpa.Net;
	using CarpaServer.NavUrl.Proxy;
	using CarpaClient.Common;
	using CarpaClient.Plug;

	// 自定义导航栏第一步的 Action 模块
	public class A8NavOftenMenuAction : PageAction<A8NavOftenMenuForm, A8NavOftenMenuServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize ();
			
			// showIcon defaults to 1 when it is absent. Example with a host width of 1200 and
			// alarm "1": the form is 1200 - 180 - 170 = 850 and the panel is 830. With any other
			// alarm value, the form and the panel are both 994.
			if (PageParams.GetValue<int>("showIcon",1)==1)
			{
				if(ServerContext["alarm"].ToString()=="1")
				{
					Form.Width = UIUtils.ApplicationHostSize.Width - 180 - 170;
					Form.oftenVPanel.Width = Form.Width - 20;
				}
				else
				{
					Form.Width = UIUtils.ApplicationHostSize.Width - 180 - 26;
					Form.oftenVPanel.Width = Form.Width;
				}
				
			}
			else
			{
				// Without icons the form is host width minus 62. Alarm "1" narrows the panel by a
				// further 167; any other value narrows it by 3.
				if(ServerContext["alarm"].ToString()=="1")
				{
					Form.Width = UIUtils.ApplicationHostSize.Width - 62;
					Form.oftenVPanel.Width = Form.Width - 167;
				}
				else
				{
					Form.Width = UIUtils.ApplicationHostSize.Width - 62;
					Form.oftenVPanel.Width = Form.Width - 3;
				}
			}
			
			// The height doubles only when business is "0", and gets 18 more unless alarm is "0".
			// Any other business value leaves the height as it is.
			if (ServerContext["business"].ToString()=="0")
			{
				if(ServerContext["alarm"].ToString()=="0") 
				{
					Form.oftenVPanel.Height = Form.oftenVPanel.Height * 2;
				}
				else
				{
					Form.oftenVPanel.Height = Form.oftenVPanel.Height * 2 + 18;
				}
			}
		}

		public A8NavOftenMenuAction (A8NavOftenMenuForm form) : base(form)
		{
		}
		

		public A8NavOftenMenuAction ()
		{
		}
		
		
		
		
		protected override A8NavOftenMenuForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<A8NavOftenMenuForm>("NavUrl/A8NavOftenMenu.gaml");
		}

		// 显示/隐藏添加常用功能
		internal void doAddBill(object sender, EventArgs e)
		{
			// Nothing opens while SysData.IsInvocation is 0. The dialog ends up with type 0 and
			// navtag 0.
			if (SysData.IsInvocation == 0) return ;
			var action = ObjectFactory.Create<oftenUsingFuncAction>(typeof(oftenUsingFuncAction));
			action.PageParams["type"] =1;
			action.PageParams["navtag"] = 0;
			action.PageParams["type"] = 0;
			
			action.ExecuteModal ();
			action.Form.Ok+= delegate(object sForm, System.ComponentModel.CancelEventArgs eForm){
				var list = action.ReturnData;
				// A missing or empty selection reloads the saved list from the server. Otherwise
				// the returned list is drawn directly.
				if ( null == list || list.Count <= 0)
				{
					Service.QueryPersonalWorkTable(0,(result)=>CreateLable(result)); 
				}else 
				{
					CreateLable (list);
				}
			};
			
		}

		private void CreateLable(IList navData)
		{
			VBlock AddBillVBlock = Form.AddBillVBlock;
			// Clearing hbItems removes every tile, so Form.AddBillVBlock is added back after the
			// entries, which keeps it last.
			Form.hbItems.Items.Clear();
			FlowPanel flowPanel = Form.hbItems;
			flowPanel.AllowDrop=true;
			flowPanel.ColumnCount = SysData.personiconcount;
			int i = 1;
			
			foreach (IHashObject item in navData)
			{
				VBlock vb = new VBlock();
				vb.Width = 100;
				vb.HAlign = HorizontalAlignment.Center;
				vb.VAlign = VerticalAlignment.Center;
				ImageButton btn = new ImageButton();
				// The icons cycle through six images. For i = 1 to 5 the image is team1 to team5,
				// i = 6 gives team6 because i % 6 is 0, and i = 7 starts again at team1.
				btn.Image = string.Format("images/A8/team{0}.png", (i % 6) == 0 ? "6" :(i % 6).ToString());
				btn.UrlKind = UrlKind.Absolute;
				btn.Width = 64;
				btn.Height = 64;
				btn.Margin = new Thickness(0,20,0,0);
				// The button and the label both carry limitname in Tag and share defineNav, so
				// either one opens the same function.
				btn.Tag = item["limitname"].ToString();
				btn.Click += defineNav;
				vb.Items.Add(btn);
				HPanel hp = new HPanel();
				hp.HAlign = HorizontalAlignment.Center;
				hp.VAlign = VerticalAlignment.Center;
				hp.Margin = new Thickness(0,15,0,0);
				Label lb = new Label();
				lb.Text = item["menuname"].ToString();
				lb.Tag = item["limitname"].ToString();
				lb.Click += defineNav;
				hp.Items.Add(lb);
				vb.Items.Add(hp);
				flowPanel.Items.Add(vb);
				i++;
			}

			flowPanel.Items.Add(AddBillVBlock);
			flowPanel.Render();
		}
		
		public void  defineNav(object sender, EventArgs e)
		{
			
			// Tag holds the limitname set by CreateLable. The authority proxy reuses
			// Service.RequestId.
			string limName = (sender as FrameworkElement).Tag.ToString();
			var pro = new CarpaServer.Start.Proxy.A8StartServiceProxy();
			pro.RequestId = Service.RequestId;
			
			// The page is built only inside the HasAuthority callback, after CheckError on a false
			// result. The log call is then queued on the form's dispatcher. For LIMIT_RESET and
			// LIMIT_YEAR_CLOSE, the returned log id is stored as logid on the created menu's
			// action.
			pro.HasAuthority(limName,delegate(bool result){
				UIUtils.CheckError (!result, "对不起，您没有此项操作的权限！");
				var menu = new CreateMenu.MenuFactory<CreateMenu.BaseMenu>{ ClassName = limName }.ReturnMenu();
				menu._Form = Form ;
				menu._evt = e;
				menu._sender = sender;
				menu.ExecuteCreatPage();

				this.Form.Dispatcher.BeginInvoke(new System.Action(delegate{
					
					// 写日志操作
					var proxyUtils = new CarpaServer.Proxy.MainServiceProxy();

						proxyUtils.AddEventLog(limName,(id)=>{
							switch(limName){
								case "LIMIT_RESET":
									var reset = menu as CreateMenu.LIMIT_RESET;
									reset.action.logid = id;
									break;
								case "LIMIT_YEAR_CLOSE":
									var close = menu as CreateMenu.LIMIT_YEAR_CLOSE;
									close.action.logid = id;
									break;
							}
						});
					}));
			});
		}
		
		// 加载事件
		internal void doLoad(object sender, EventArgs e)
		{
			// 禁用等待窗体
			Service.EnableShowWaiting = false;
		
			// 查询代办工作
			Service.QueryPersonalWorkTable(0, (IList list) =>CreateLable(list));
		}
	}
}
