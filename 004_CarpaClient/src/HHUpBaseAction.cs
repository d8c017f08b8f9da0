/*
 * Upgrades the basic information of one account-set database picked in the form's grid. Initialize
 * logs that the form ran. DoUpData reads the selected row's dbname and first asks the service for
 * the cost mode through UseCostMode. The upgrade call UpDataInformation is made only inside that
 * callback, and a success message then closes the form.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls.Primitives;

using CarpaServer.Proxy;
using CarpaServer;

namespace CarpaClient
{
    /// <summary>
    /// Action类命名格式为 窗体名称Action，如StartPageAction
    /// </summary>
    public class HHUpBaseAction : PageAction<HHUpBaseForm, HHUpBaseServiceProxy>
    {
        /// <summary>
        /// Runs base initialisation before logging, so base.Form is ready and its Title is
        /// available for the log entry.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            CarpaClient.Common.BusinessComm.WriteLog(base.Form.Title, "执行", "", 0);
        }
        
        internal void DoUpData(object sender, EventArgs e)
        {
            // SelectedRowIndex is negative when no row is selected, and the check below reports
            // that case.
            int rowindex = this.Form.grid.SelectedRowIndex;
            UIUtils.CheckError(rowindex < 0, "请选择升级账套!");
            string dbName = this.Form.grid.GetRowData(rowindex).GetValue<string>("dbname");
            
            // The cost-mode check and the upgrade are nested callbacks, so the upgrade request is
            // sent only after the cost-mode result has arrived.
            Service.UseCostMode(delegate(int iResult)
            {
                UIUtils.CheckError(iResult != -1 , "系统使用了同一成本方式,不能升级,请重新修改成本方式！");
                Service.UpDataInformation(dbName, delegate(int result)
                {
                    UIUtils.CheckError(result < 0, "基本信息升级失败!");

                    // The success branch has its own guard, so a negative result never reaches
                    // Form.Close, whatever CheckError does.
                    if (result >= 0)
                    {
                        CarpaClient.GraspMessageBox.Show("基本信息升级成功!", delegate()
                        {
                            Form.Close();
                        });
                    }
                });
            });
        }
        #region 生成器代码

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public HHUpBaseAction() { }

        public HHUpBaseAction(HHUpBaseForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns></returns>
        protected override HHUpBaseForm CreateForm()
        {
            return GamlReader.LoadForm<HHUpBaseForm>("HHUpBase.gaml");
        }
        #endregion
    }
}
