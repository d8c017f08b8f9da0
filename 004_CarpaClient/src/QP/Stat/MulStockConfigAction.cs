/*
 * Lets the user tick bill types in a grid and saves the ticked set as a comma-separated string.
 * strStockList holds that string across handlers. doBindHistoryData seeds it from the hidden
 * hBillTypes field and ticks matching rows, doCheckBox adds or removes one type per checkbox
 * change, and doConfirm sends it to Service.SaveConfigData. doLoaded and doBillChange reload the
 * grid for the chosen lx value.
 */
using System;
using System.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Stat.Proxy;
using CarpaClient.Utils;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.QP.Stat
{
    public class MulStockConfigAction : PageAction<MulStockConfigForm, MulStockConfigServiceProxy>
    {
        /// <summary>
        /// Comma-separated ticked bill types; it may hold empty entries after removals.
        /// </summary>
        private string strStockList = "";

        public MulStockConfigAction(MulStockConfigForm form) : base(form)
        {
        }

        public MulStockConfigAction()
        {
        }

        protected override MulStockConfigForm CreateForm()
        {
            return GamlReader.LoadForm<MulStockConfigForm>("QP/Stat/MulStockConfig.gaml");
        }
       
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 单据类型类型更改调用
        /// </summary>
        public void doBillChange(object sender, EventArgs e)
        {
            if (Form.lx.ListItems == "")//列表值为空
                return;
            IHashObject param = new HashObject();
            // The chosen lx value goes to the grid's pager as the flag parameter.
            param["flag"] = Form.lx.Value;//对应服务器方法
            Form.grid.Pager.Refresh(param);
        }
        
        /// <summary>
        /// 保存所选单据类型
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            Service.ShowWaiting(Form, "请稍候...");// 显示请等待页
            Service.SaveConfigData(strStockList, delegate(int r)
            {
                // A result of -1 reports a save failure through CheckError; the success box closes
                // the form when dismissed.
                UIUtils.CheckError(r == -1, "数据保存失败！");
                MessageBox.Show("数据保存成功！", delegate()
                {
                    Form.Close();
                });
 
            });
       }
        

        public void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            int i = 0;
	        string strResult = "";
	        IHashObject row = (IHashObject)e.RowData;
            if (row.GetValue<bool>("selected")) {
	            if (strStockList != "")
	                strStockList = strStockList + "," + row["billtype"].ToString();
	            else
	                strStockList = row["billtype"].ToString();
	
            }
	        else {
	                // Removal rebuilds the list and leaves an empty slot where the matching entry
	                // was. Example: "A,B" minus A gives ",,B", and a later add of C gives ",,B,C".
	                // Split keeps those empty entries, and this loop skips them.
	                string[] billTypes = strStockList.Split(',');
	                for (i = 0; i < billTypes.Length; i++)
	                {
		                if (billTypes[i]!="")
		                {
		                if (billTypes[i] == row["billtype"].ToString())
			                strResult += ",";
		                else
			                strResult = strResult + "," + billTypes[i];
		                }
	                }
			strStockList = strResult;
	        } 
        }

        public void doBindHistoryData(object sender, EventArgs e)
        {
            // Only an empty list is seeded from the server value, so ticks already made are kept
            // when this runs again after a reload.
            if (strStockList == "")//得到后台已有的数据
            {
                strStockList = Form.hBillTypes.Value.ToString();
            }
            IList rows = (sender as DataGrid).DataSource;

            if (strStockList != null && strStockList != "")
            {
                int i, j;
                string[] billTypes = strStockList.Split(',');
                for (i = 0; i < rows.Count; i++)
                {
                    IHashObject row = (IHashObject)rows[i];
                    for (j = 0; j < billTypes.Length; j++)
                    {
                        if (row["billtype"].ToString() == billTypes[j].ToString())
                        {
                            row["selected"] = true;
                        }
                    }
                }
            }
        }

        internal void doLoaded(object sender, EventArgs e)
        {
            // Loads the grid for the initial lx value.
            doBillChange(sender, e);
        }
    }
}
