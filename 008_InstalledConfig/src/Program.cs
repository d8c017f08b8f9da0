using System;
using System.Windows.Forms;

namespace InstalledConfig
{
    static class Program
    {
        /// <summary>
        /// 安装程序以要执行的操作名启动，如 InstalledConfig.exe IIS
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Application.Run(new AfterInstallConfig(args[0]));
            }
            catch (ObjectDisposedException)
            {
                // Mono 在窗体 Load 中调用 Application.Exit() 时先释放了窗体，Run 随后才显示它
            }
        }
    }
}
