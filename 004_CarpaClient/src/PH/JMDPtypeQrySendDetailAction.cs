/*
 * Query page for a send-detail listing. Initialize fills the Opid1 and Opid3 drop-downs from lists
 * the server placed in ServerContext. ShowData checks the start and end dates, then reloads the
 * grid pager with the form's saved values. Two handlers switch the grid's display mode and its
 * total row, and CreateForm builds the form from its GAML layout.
 */
#region Using Declarations
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.vch;
using CarpaServer.PH.Proxy;
using Galbenia.Windows.Gaml;
#endregion

namespace CarpaClient.PH
{
    public class JMDPtypeQrySendDetailAction : PageAction<JMDPtypeQrySendDetailForm, JMDPtypeQrySendDetailServiceProxy>
    {
        #region Initialize

        /// <summary>
        /// 初始化界面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Each list is read from ServerContext by key and cast to IList. The helper reports
            // through its return value whether it produced text, and the drop-down items are
            // replaced only when it returns true.
            IList Opid1 = ((IList)this.ServerContext["Opid1"]);
            string strtext = "";
            string strvalue = "";
            if (VchUtils.GetOpTypeDataSource(Opid1, out strtext, out strvalue))
            {
                // The "0=," prefix puts an entry with key 0 and empty text ahead of the helper's
                // items.
                this.Form.Opid1.ListItems = "0=," + strtext;
            }
            IList Opid3 = ((IList)this.ServerContext["Opid3"]);
            string strtext1 = "";
            string strvalue1 = "";
            if (VchUtils.GetOpTypeDataSource(Opid3, out strtext1, out strvalue1))
            {
                this.Form.Opid3.ListItems = "0=," + strtext1;
            }
        }

        #endregion
        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ShowData(object sender, System.EventArgs e)
        {
            // The checks run in order. The first one that fails shows its message, moves focus to
            // the offending date box and returns without querying.
            if (this.Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                this.Form.startdate.Focus();
                return;
            }

            if (this.Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                this.Form.enddate.Focus();
                return;
            }
            // Equal dates pass; only a start date later than the end date is rejected.
            if (System.Convert.ToDateTime(this.Form.startdate.Value) > System.Convert.ToDateTime(this.Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                this.Form.startdate.Focus();
                return;
            }
            // SaveData gathers the form's values into the parameter object that the pager sends
            // with its reload.
            IHashObject queryParams = this.Form.SaveData();
            this.Form.GetControl<DataGrid>("grid").Pager.Refresh(queryParams);
        }

        /// <summary>
        /// 改变显示方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoChangeDisplayMode(object sender, System.EventArgs e)
        {
            // Value is unboxed straight to DressDisplayMode, so the radio list must hold a value;
            // a null Value throws here.
            this.Form.grid.DisplayMode = (CarpaClient.Controls.DressDisplayMode)this.Form.rblDisplayMode.Value;
        }

        internal void DoDressGridShowTotal(object sender, System.EventArgs e)
        {
            this.Form.grid.ShowTotal = this.Form.DressGridShowTotal.IsChecked;
        }

        /// <summary>
        /// 自定义构造方法
        /// </summary>
        /// <param name="form"></param>
        public JMDPtypeQrySendDetailAction(JMDPtypeQrySendDetailForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public JMDPtypeQrySendDetailAction()
        {
        }

        /// <summary>
        /// 加载窗体
        /// </summary>
        /// <returns></returns>
        protected override JMDPtypeQrySendDetailForm CreateForm()
        {
            return GamlReader.LoadForm<JMDPtypeQrySendDetailForm>("PH/JMDPtypeQrySendDetail.gaml");
        }
    }
}
