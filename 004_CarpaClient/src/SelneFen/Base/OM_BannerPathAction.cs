/*
 * Lets the user set the banner image folder. btnOk takes the entered install path, appends a fixed
 * subfolder and passes the result to the service. The service replies with a success flag that
 * decides whether the form closes.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Base.Proxy;
using CarpaClient.Base;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace SelneFen.Base
{
	public class OM_BannerPathAction : PageAction< OM_BannerPathForm, OM_BannerPathServiceProxy>
	{
    
		public OM_BannerPathAction(OM_BannerPathForm form) : base(form)
		{
		}
    
		public OM_BannerPathAction()
		{
		}
    
		protected override OM_BannerPathForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<OM_BannerPathForm>("Base/OM_BannerPath.gaml");
		}
        
		public override void Initialize()
		{
		    base.Initialize();
		}

        internal void btnOk(object sender, EventArgs e)
        {
            string path = this.Form.txtPath.Text.Trim();
            // Blank or whitespace-only input stops here with a prompt, and nothing is sent.
            if (string.IsNullOrWhiteSpace(path))
            {
                MessageBox.Show("请输入有效的安装路径！");
                return;
            }
            // Example: "D:\App" becomes "D:\App\Program\Images\Home\HomePage".
            path += "\\Program\\Images\\Home\\HomePage";
            Service.SetBannerPath(path, result =>
            {
                if (result)
                {
                    MessageBox.Show("配置成功！", () =>
                        {
                            Form.Close();
                        });
                }
                else
                {
                    // On failure the form stays open so the path can be corrected.
                    MessageBox.Show("配置失败，请确认路径的正确性或授权文件权限！");
                }
            });
        }
	}
}
