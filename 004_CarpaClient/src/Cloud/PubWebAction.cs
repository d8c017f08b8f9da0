using SelneFen.Cloud;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Cloud;
using System;
using CarpaClient;
using System.Windows.Controls;
using CarpaServer.Crm.Proxy;
using Galbenia.Windows.Common;
using CarpaServer;
using CarpaServer.Proxy;

namespace CarpaClient.Cloud
{
	public class PubWebAction : PageAction<PubWebForm, PubWebServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		/// <summary>
		/// 选择程序源目录
		/// </summary>
		internal void DoPath1(object sender, EventArgs e)
		{
			string newpath = Form.Path1.Text;
			// A path that does not end in a backslash is cut back to its directory plus a trailing
			// backslash. Empty text passes through unchanged.
			if(newpath.Length > 0 && newpath.Substring(newpath.Length - 1, 1) != "\\")
			{
				newpath =  TrayAppUtilsClient.Getdirectory(newpath) + "\\";
			}
			AdminUtils.BrowseForServerFolder("请选源程序目录", newpath, result =>
			{
				// A cancelled browse returns null or empty and leaves the field as it was.
				if(string.IsNullOrEmpty(result))
				{
					return;
				}
				Form.Path1.Text = result;
			});
		}

		/// <summary>
		/// 选择程序发布目录
		/// </summary>
		internal void DoPath2(object sender, EventArgs e)
		{
			string newpath = "D:\\";
			AdminUtils.BrowseForServerFolder("请选择程序发布路径", newpath, result =>
			{
				if(string.IsNullOrEmpty(result))
				{
					return;
				}
				Form.Path2.Text = result;
			});
		}

		/// <summary>
		/// 发布
		/// </summary>
		internal void DoPubWeb(object sender, EventArgs e)
		{
			var data = Form.SaveData();
			string dogno = data.GetValue<string>("dogno", string.Empty);
			string regno = data.GetValue<string>("regno", string.Empty);
			string cardno = data.GetValue<string>("cardno", string.Empty);
			string companyname = data.GetValue<string>("companyname", string.Empty);
			bool bDognoOk = false;
			// A dogno of 12 or more characters counts as full length. A shorter non-empty dogno
			// needs either regno or cardno.
			bDognoOk = dogno.Length >= 12;
			if (!bDognoOk)
			{
				AppUtilsClient.CheckMessageAndForcus(!CustomString.Empty(dogno) && CustomString.Empty(regno) && CustomString.Empty(cardno), "请输入验证码或者正版卡号！", Form.RegNo);
			}
			else
			{
				// With a full-length dogno, regno is required and a card number is not accepted in
				// its place.
				AppUtilsClient.CheckMessageAndForcus(!CustomString.Empty(dogno) && CustomString.Empty(regno), "请输入验证码！", Form.RegNo);
			}
			
			if(!CustomString.Empty(Form.IIsName.Text))
			{
				// The comparison ignores case, so any casing of "hhonline" is refused.
				AppUtilsClient.CheckMessageAndForcus(Form.IIsName.Text.ToLower() == "hhonline", "不能使用系统默认虚拟目录,请更换一个名称！", Form.IIsName);
			}
			AppUtilsClient.CheckMessageAndForcus(CustomString.Empty(Form.Password.Text), "请输入密码！", Form.Password);
			// Case-insensitive, so paths that differ only in letter case count as the same folder.
			AppUtilsClient.CheckMessageAndForcus(Form.Path1.Text.ToLower() == Form.Path2.Text.ToLower(), "程序发布路径不能与程序源码路径一致！", Form.Path2);

			// Card route: short dogno, no regno and a card number. The card is checked first, then
			// temporary activation is confirmed, then the publish is sent with regtype "cardno".
			// The return stops the asynchronous calls below from also running.
			if (!bDognoOk && !CustomString.Empty(dogno) && CustomString.Empty(regno) && !CustomString.Empty(cardno))
			{
                #region 正版卡号验证
                SoftRegisterServiceProxy serviceProxy = new SoftRegisterServiceProxy();
                serviceProxy.CardNoReg(data, result =>
				{
					AppUtilsClient.CheckMessageAndForcus(!result, "请输入验证码！", Form.RegNo);
					GraspMessageBox.ConfirmOk("您没有输入[验证码],是否需要临时激活虚拟目录【" + Form.IIsName.Text + "】的软件？\n确定：临时激活软件(30天内必须完成注册)。\n取消：返回，继续输入[验证码]完成注册。", () =>
					{
						data["regtype"] = "cardno";
						// A new guid is made for every publish request.
						data["guid"] = Guid.NewGuid();
						Service.CardNoReg(data, rData =>
						{
							// A negative code means failure. The message is shown and the dialog
							// stays open.
							if (rData.GetValue<int>("code") < 0)
							{
								ShowErroMessage(rData.GetValue<int>("code"), rData.GetValue<string>("msg"));
								return;
							}
							//临时激活回调
							GraspMessageBox.Show("发布虚拟目录【" + Form.IIsName.Text + "】成功！", () =>
								{
									Form.DoOk();
								}
							);
						});
					});
				});
				#endregion 正版卡号验证
				return;
			}
			// Any other non-empty dogno registers with regtype "regdno". Only an empty dogno
			// publishes through PunWebSoft without registering.
			if(!CustomString.Empty(dogno))
			{
				data["guid"] = Guid.NewGuid();
				data["regtype"] = "regdno";
				Service.CardNoReg(data, result =>
				{
					if(result.GetValue<int>("code") < 0)
					{
						ShowErroMessage(result.GetValue<int>("code"), result.GetValue<string>("msg"));
						return;
					}
					GraspMessageBox.Show("发布虚拟目录【" + Form.IIsName.Text + "】成功！", () =>
					{
						Form.DoOk();
					}
					);
				});
				return;
			}
			Service.PunWebSoft(data, rData =>
			{
				if(rData.GetValue<int>("code") < 0)
				{
					ShowErroMessage(rData.GetValue<int>("code"), rData.GetValue<string>("msg"));
					return;
				}
				GraspMessageBox.Show("发布虚拟目录【" + Form.IIsName.Text + "】成功！", () =>
				{
					Form.DoOk();
				}
				);
			});
		}
		/// <summary>
		/// Always alerts. Code -2 then focuses the directory name and -3 focuses DogNo; other codes
		/// only show the message.
		/// </summary>
		private void ShowErroMessage(int code, string msg)
		{
			UIUtils.CheckAlert(true, msg);
			switch (code)
			{
				case -2:
					Form.IIsName.Focus(true);
					break;
				case -3:
					Form.DogNo.Focus(true);
					break;
			}
		}
		public PubWebAction(PubWebForm form) : base(form)
		{ }
		public PubWebAction()
		{ }
		protected override PubWebForm CreateForm()
		{
			return GamlReader.LoadForm<PubWebForm>("Cloud/PubWeb.gaml");
		}
	}
}
