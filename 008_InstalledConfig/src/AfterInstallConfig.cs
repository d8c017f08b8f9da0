/*
 * Sets every IIS application pool, and the pool defaults, to run as LocalSystem, then closes the
 * application once its hidden form loads. The IIS version is taken from the major file version of
 * inetinfo.exe or, if that is absent, w3wp.exe in inetsrv. Below 7 it writes AppPoolIdentityType
 * through the IIS ADSI provider; otherwise it uses ServerManager from
 * Microsoft.Web.Administration. Any failure is shown in a message box and not rethrown.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.DirectoryServices;
using Microsoft.Web.Administration;
namespace InstalledConfig
{
    /// <summary>
    /// 安装结束后操作
    /// </summary>
    public partial class AfterInstallConfig : Form
    {
        public AfterInstallConfig()
        {
            InitializeComponent();
            this.WindowState = FormWindowState.Minimized;
            this.ShowInTaskbar = false;

        }


        /// <summary>
        /// 传入安装后需要进行的操作
        /// </summary>
        public AfterInstallConfig(string typename)
        {
            InitializeComponent();
            this.WindowState = FormWindowState.Minimized;
            this.ShowInTaskbar = false;

            // Case-sensitive substring test, so "IIS7" triggers it but "iis" does not; a null
            // typename throws here.
            if (typename.Contains("IIS"))
            {
                SetIISPoolIdentity();
            }
        }

        /// <summary>
        /// IIS6及以上应用程序池设置LocalSystem权限
        /// </summary>
        private void SetIISPoolIdentity()
        {
            try
            {
                // The parent of the system directory is the Windows folder, e.g.
                // C:\Windows\System32 gives C:\Windows\system32\inetsrv.
                string exedirectory = Path.Combine(Path.GetDirectoryName(System.Environment.SystemDirectory), "system32\\inetsrv");
                string iisPath = Path.Combine(exedirectory, "inetinfo.exe");               //IIS6
                if (!File.Exists(iisPath))                                                //IIS7及以上              
                {
                    iisPath = Path.Combine(exedirectory, "w3wp.exe");
                }
                // If neither file exists, this throws FileNotFoundException, which the catch
                // reports.
                FileVersionInfo fileversioninfo = FileVersionInfo.GetVersionInfo(iisPath);
                int fileversion = fileversioninfo.FileMajorPart;                          //获取文件版本号,4是IIS4,5是IIS5,6及以上是Iis6及以上
                if (fileversion < 7)                                                      //IIS6的应用程序池权限设置及文件版本号是IIS6
                {
                    DirectoryEntry dir = new DirectoryEntry("IIS://localhost/W3SVC/AppPools");
                    // Sets the AppPools node itself as the default before each child pool is set
                    // and committed.
                    dir.Properties["AppPoolIdentityType"][0] = 0;                         //默认系统管理员权限
                    foreach (DirectoryEntry subdir in dir.Children)                        //遍历应用程序池设置管理员权限
                    {
                        subdir.Properties["AppPoolIdentityType"][0] = 0;
                        subdir.CommitChanges();
                    }
                    dir.CommitChanges();
                    dir.Dispose();
                }
                else                                                                      //IIS7或IIS7.5或IIS8的应用程序池权限设置                                        
                {
                    pooldefaultsUserLocalSystem();
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("IIS应用程序池权限设置失败,请手动为其设置LocalSystem权限 "+ex.Message);
            }
        }

        /// <summary>
        /// iis7.iis7.5或者IIS8以及以上应用程序池权限设置
        /// </summary>
        private void pooldefaultsUserLocalSystem()
        {
            ServerManager sm = new ServerManager();
            sm.ApplicationPoolDefaults.ProcessModel.IdentityType = ProcessModelIdentityType.LocalSystem;   //默认系统管理员权限
            // Pools are set one by one as well as through the defaults; nothing is saved until
            // CommitChanges.
            for (int b = 0; b < sm.ApplicationPools.Count; b++)                                             //遍历应用程序池设置管理员权限
            {
                sm.ApplicationPools[b].ProcessModel.IdentityType = ProcessModelIdentityType.LocalSystem;
            }
            sm.CommitChanges();
            sm.Dispose();
        }
        private void AfterInstallConfig_Load(object sender, EventArgs e)
        {
            // The work runs in the constructor, so exiting on Load ends the program right after
            // it.
            System.Windows.Forms.Application.Exit();
        }

    }
}
