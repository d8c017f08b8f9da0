/*
 * Lists databases from the service in a grid and shrinks the log of the one the user picks.
 * Initialize fills the grid through InitData after the base setup. btnOk reads the selected row's
 * name, calls ShrinkLog synchronously and reports success or failure in a message box.
 */
namespace CarpaClient.Tray
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Carpa.Collections;
    using Carpa.Net;
    using CarpaClient.Plug;
    using table = CarpaClient.Tray.ShrinkFileLogForm;
    using CarpaServer.Tray.Proxy;
    using MessageBox = Galbenia.Windows.Common.MessageBox;
    
    
    /// <summary>
    /// 表 ShrinkFileLogForm 的模型。
    /// </summary>
    public class ShrinkFileLogAction : PageAction<ShrinkFileLogForm, ShrinkFileLogServiceProxy>
    {
        
        /// <summary>
        /// 初始化动作。
        /// </summary>
        public override void Initialize()
        {
            // 设置初始化代码
            base.Initialize();
            InitData();
        }
        private void InitData()
        {
            // GetDataBases is called synchronously, and its result is bound directly as the grid's
            // data source.
            this.Form.gridata.DataSource = this.Service.GetDataBases();
        }

        internal void btnOk(object sender, EventArgs e)
        {
            IHashObject row = this.Form.gridata.SelectedRowData;
            // With nothing selected, the user is prompted and the service is not called.
            if (row == null)
            {
                MessageBox.Show("请选择一个数据库！");
                return;
            }
            // Starts empty so the failure message can still be built if reading the name throws.
            // In that case the name part of the message is blank.
            string  dataBaseName=string.Empty;
            try
            {
                dataBaseName =Convert.ToString( row["name"]);
                // Any exception from reading the name or from ShrinkLog is caught below, and its
                // details are not shown.
                this.Service.ShrinkLog(dataBaseName);
                MessageBox.Show("收缩"+dataBaseName+"日志成功！");
                return;

            }
            catch (Exception)
            {
               
                // The failure text uses whatever name was read before the error occurred.
                MessageBox.Show("收缩" + dataBaseName + "日志失败！");
                return;

            }
        }
        /// <summary>
        /// 创作 ShrinkFileLogAction  的新实例。
        /// </summary>
        /// <param name="form">要使用的 ShrinkFileLogForm  窗体。</param>
        public ShrinkFileLogAction(ShrinkFileLogForm form) : 
                base(form)
        {
        }
        
        /// <summary>
        /// 创作 ShrinkFileLogAction  的新实例。
        /// </summary>
        public ShrinkFileLogAction()
        {
        }
        
        /// <summary>
        /// 创作窗体 ShrinkFileLogForm。
        /// </summary>
        /// <returns>已创作的窗体。</returns>
        protected override ShrinkFileLogForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ShrinkFileLogForm>("Tray/ShrinkFileLog.gaml");
        }
    }
}
