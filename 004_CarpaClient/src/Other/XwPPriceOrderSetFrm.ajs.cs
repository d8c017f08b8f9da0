/*
 * Lets the user edit three price lookup orders, each shown as an ordered grid (Ggrid, Sgrid,
 * Rgrid) paired with a pool grid of unused entries (GRgrid, SRgrid, RRgrid). Add moves the
 * selected pool row to the end of its order grid. Delete moves the row back into the pool in
 * sorted position and records its keyid. Up and down swap neighbouring rows. Each edit sets the
 * matching modify flag, and DoSave renumbers all three grids but sends only the flagged ones, plus
 * the collected keyids, to the service. Restoring defaults asks the service to reset and then
 * reloads all six grids.
 */
using System;
using System.Collections;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient;


namespace CarpaClient.Other
{	
	public class XwPPriceOrderSetFrmAction : PageAction<XwPPriceOrderSetFrmForm, 
          CarpaServer.Other.Proxy.XwPPriceOrderSetFrmServiceProxy>
	{
         /// <summary>
         /// Set to 1 by any add, delete or move on Ggrid; DoSave sends Ggrid only when this is 1.
         /// SModify and RModify do the same for Sgrid and Rgrid.
         /// </summary>
         private int GModify;
         private int SModify;
         private int RModify;
         /// <summary>
         /// Comma-terminated list of keyids removed from any of the three order grids, such as
         /// "12,40,". It starts null, and C# string concatenation treats null as empty, so the
         /// first += gives "12,".
         /// </summary>
         private string DeleteString;
        /// <summary>		
        /// 构造
        /// </summary>		
        public XwPPriceOrderSetFrmAction(XwPPriceOrderSetFrmForm form) : base(form) 
		{
		}
		
        /// <summary>		
        /// 构造
        /// </summary>		
        public XwPPriceOrderSetFrmAction() : base() 
		{
		}
       
        /// <summary>
        /// 创建表单
        /// </summary>
        /// <returns></returns>
        protected override XwPPriceOrderSetFrmForm CreateForm()
        {
            return GamlReader.LoadForm<XwPPriceOrderSetFrmForm>("Other/XwPPriceOrderSetFrm.gaml");
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.Title = "价格取值顺序设置";
            GModify = 0;
            SModify = 0;
            RModify = 0;
            // ReturnFlag is set to true by DoReturn after a restore, so the "查看" log entry is
            // written only when the page is not reloaded that way.
            bool flag = PageParams.GetValue<bool>("ReturnFlag",false);
            if (!flag)
            {
                BusinessComm.WriteLog(Form.Title, "查看", "", 0);
            }

            Form.GRgrid.AllowXiWa = false;
            Form.Ggrid.AllowXiWa = false;
            Form.Rgrid.AllowXiWa = false;
            Form.RRgrid.AllowXiWa = false;
            Form.Sgrid.AllowXiWa = false;
            Form.SRgrid.AllowXiWa = false;

           #region 权限

            // Without this permission every edit, save and restore button is disabled; the add and
            // delete handlers also repeat the same check.
            if (!LimitUtils.Limit(455, OperatorLimit.Query, 0))
            {
                Form.btnGAdd.IsEnabled = false;
                Form.btnGdelete.IsEnabled = false;
                Form.btnGDown.IsEnabled = false;
                Form.btnGUp.IsEnabled = false;
                Form.btnRAdd.IsEnabled = false;
                Form.btnRDelete.IsEnabled = false;
                Form.btnRDown.IsEnabled = false;
                Form.btnReturn.IsEnabled = false;
                Form.btnRUp.IsEnabled = false;
                Form.btnSAdd.IsEnabled = false;
                Form.btnSave.IsEnabled = false;
                Form.btnSDelete.IsEnabled = false;
                Form.btnSDown.IsEnabled = false;
                Form.btnSUp.IsEnabled = false;
            }
            #endregion
        }
        #region  上移下移
        /// <summary>
        /// Swaps the selected row with the one above by writing each row's data into the other's
        /// index, then moves the selection with it. For example, with row 2 selected, rows 1 and 2
        /// trade places and row 1 becomes selected. DoSUp and DoRUp do the same on their grids.
        /// </summary>
        internal void DoGup(object sender, EventArgs e)
        {
            int index = Form.Ggrid.SelectedRowIndex;
            // Index 0 (top row) or -1 (no selection) gives a negative target, so nothing moves.
            if ((index - 1) < 0)
            {
                return;
            }
            IHashObject model1 = Form.Ggrid.GetRowData(index - 1);
            IHashObject model2 = Form.Ggrid.GetRowData(index);
            Form.Ggrid.ModifyRowData(index, model1, true);
            Form.Ggrid.ModifyRowData(index - 1, model2, true);
            Form.Ggrid.SelectedRowIndex = index - 1;
            GModify = 1;
        }

        internal void DoSUp(object sender, EventArgs e)
        {
            int index = Form.Sgrid.SelectedRowIndex;
            if ((index - 1) < 0)
            {
                return;
            }
            IHashObject model1 = Form.Sgrid.GetRowData(index - 1);
            IHashObject model2 = Form.Sgrid.GetRowData(index);
            Form.Sgrid.ModifyRowData(index, model1, true);
            Form.Sgrid.ModifyRowData(index - 1, model2, true);
            Form.Sgrid.SelectedRowIndex = index - 1;
            SModify = 1;
        }

        internal void DoRUp(object sender, EventArgs e)
        {
            int index = Form.Rgrid.SelectedRowIndex;
            if ((index - 1) < 0)
            {
                return;
            }
            IHashObject model1 = Form.Rgrid.GetRowData(index - 1);
            IHashObject model2 = Form.Rgrid.GetRowData(index);
            Form.Rgrid.ModifyRowData(index, model1, true);
            Form.Rgrid.ModifyRowData(index - 1, model2, true);
            Form.Rgrid.SelectedRowIndex = index - 1;
            RModify = 1;
        }

        /// <summary>
        /// Mirror of DoGup: swaps with the row below. It stops when nothing is selected or the last
        /// row, index RecordCount - 1, is selected.
        /// </summary>
        internal void DoGdown(object sender, EventArgs e)
        {
            int index = Form.Ggrid.SelectedRowIndex;
            if (index < 0 || (index + 1) >= Form.Ggrid.RecordCount)
            {
                return;
            }
            IHashObject model1 = Form.Ggrid.GetRowData(index + 1);
            IHashObject model2 = Form.Ggrid.GetRowData(index);
            Form.Ggrid.ModifyRowData(index, model1, true);
            Form.Ggrid.ModifyRowData(index + 1, model2, true);
            Form.Ggrid.SelectedRowIndex = index + 1;
            GModify = 1;
        }
        internal void DoSDown(object sender, EventArgs e)
        {
            int index = Form.Sgrid.SelectedRowIndex;
            if (index < 0 || (index + 1) >= Form.Sgrid.RecordCount)
            {
                return;
            }
            IHashObject model1 = Form.Sgrid.GetRowData(index + 1);
            IHashObject model2 = Form.Sgrid.GetRowData(index);
            Form.Sgrid.ModifyRowData(index, model1, true);
            Form.Sgrid.ModifyRowData(index + 1, model2, true);
            Form.Sgrid.SelectedRowIndex = index + 1;
            SModify = 1;
        }

        internal void DoRDown(object sender, EventArgs e)
        {
            int index = Form.Rgrid.SelectedRowIndex;
            if (index < 0 || (index + 1) >= Form.Rgrid.RecordCount)
            {
                return;
            }
            IHashObject model1 = Form.Rgrid.GetRowData(index + 1);
            IHashObject model2 = Form.Rgrid.GetRowData(index);
            Form.Rgrid.ModifyRowData(index, model1, true);
            Form.Rgrid.ModifyRowData(index + 1, model2, true);
            Form.Rgrid.SelectedRowIndex = index + 1;
            RModify = 1;
        }
        #endregion
        #region 增加 删除
        /// <summary>
        /// Moves the selected pool row to the end of Ggrid, which puts it last in the lookup order.
        /// The row data is read before DeleteRow removes it from GRgrid.
        /// </summary>
        internal void DoGAdd(object sender, EventArgs e)
        {
            if (Form.GRgrid.SelectedRowData == null)
            {
                return;
            }
            if (!LimitUtils.Limit(455, OperatorLimit.Query, 0))
            {
                return;
            }
            IHashObject model = Form.GRgrid.SelectedRowData;
            Form.GRgrid.DeleteRow(Form.GRgrid.SelectedRowIndex);
            Form.Ggrid.AppendRowData(model);
            GModify = 1;
        }
        internal void DoSAdd(object sender, EventArgs e)
        {

            if (Form.SRgrid.SelectedRowData == null)
            {
                return;
            }
            if (!LimitUtils.Limit(455, OperatorLimit.Query, 0))
            {
                return;
            }
            IHashObject model = Form.SRgrid.SelectedRowData;
            Form.SRgrid.DeleteRow(Form.SRgrid.SelectedRowIndex);
            Form.Sgrid.AppendRowData(model);
            SModify = 1;
        }
        internal void DoRAdd(object sender, EventArgs e)
        {
            if (Form.RRgrid.SelectedRowData == null)
            {
                return;
            }
            if (!LimitUtils.Limit(455, OperatorLimit.Query, 0))
            {
                return;
            }
            IHashObject model = Form.RRgrid.SelectedRowData;
            Form.RRgrid.DeleteRow(Form.RRgrid.SelectedRowIndex);
            Form.Rgrid.AppendRowData(model);
            RModify = 1;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoGdelete(object sender, EventArgs e)
        {
            if (Form.Ggrid.SelectedRowData == null)
            {
                return;
            }
            if (!LimitUtils.Limit(455, OperatorLimit.Query, 0))
            {
                return;
            }
            DeleteString += Form.Ggrid.SelectedRowData.GetValue<string>("keyid") + ",";

            IHashObject model = Form.Ggrid.SelectedRowData;
            this.AddData(model,Form.GRgrid);
            Form.Ggrid.DeleteRow(Form.Ggrid.SelectedRowIndex);
            GModify = 1;

        }
        internal void DoSdelete(object sender, EventArgs e)
        {
            if (Form.Sgrid.SelectedRowData == null)
            {
                return;
            }
            if (!LimitUtils.Limit(455, OperatorLimit.Query, 0))
            {
                return;
            }
            DeleteString += Form.Sgrid.SelectedRowData.GetValue<string>("keyid") + ",";

            IHashObject model = Form.Sgrid.SelectedRowData;
            AddData(model,Form.SRgrid);
            Form.Sgrid.DeleteRow(Form.Sgrid.SelectedRowIndex);
            SModify = 1;
        }
        internal void DoRdelete(object sender, EventArgs e)
        {
            if (Form.Rgrid.SelectedRowData == null)
            {
                return;
            }
            if (!LimitUtils.Limit(455, OperatorLimit.Query, 0))
            {
                return;
            }
            DeleteString += Form.Rgrid.SelectedRowData.GetValue<string>("keyid") + ",";

            IHashObject model = Form.Rgrid.SelectedRowData;
            AddData(model,Form.RRgrid);
            Form.Rgrid.DeleteRow(Form.Rgrid.SelectedRowIndex);
            RModify = 1;
        }
        /// <summary>  
        ///将objData增加到grid表的对应位置
        /// </summary>
        /// <param name="objData"></param>
        /// <param name="grid"></param>
        private void AddData(IHashObject objData, XWGrid grid)
        {
            bool flag = false;

            int currVal = objData.GetValue<int>("pptype");
            if (objData == null)
            {
                return;
            }
            // When FindRowData(0) returns null, the grid is treated as empty and the row is
            // appended without scanning.
            if (grid.FindRowData(0) == null)
            {
                grid.AppendRowData(objData);
                return;
            }
            for (int i = 0; i < grid.RowCount; i++)
            {
                // A row with a larger pptype ends the scan at once. For example, with pool pptypes
                // [1,1,3] and a new pptype of 2, the row is inserted at index 2.
                if (grid.GetRowData(i).GetValue<int>("pptype") > currVal)
                {
                    grid.InsertRowData(i, objData);
                    grid.SelectedRowIndex = i;
                    flag = true;
                    break;
                }
                if ((currVal == grid.GetRowData(i).GetValue<int>("pptype")))
                {
                    string newKeyID = objData.GetValue<string>("prtypeid");
                    string currKeyID = grid.GetRowData(i).GetValue<string>("prtypeid");

                    // Within the same pptype, prtypeid is compared as an integer. For example,
                    // with existing ids 2 and 7 and a new id of 5, the row goes between them.
                    // int.Parse throws if either id is not an integer string.
                    if (int.Parse(newKeyID) < int.Parse(currKeyID))
                    {
                        grid.InsertRowData(i, objData);
                        grid.SelectedRowIndex = i;
                        flag = true;
                        break;
                    }
                }
            }
            if (!flag)
            {
                grid.AppendRowData(objData);
            }


        }






        /// <summary>
        /// Sends the renumbered rows of each modified grid, in the order Ggrid, Sgrid, Rgrid,
        /// together with DeleteString. OperateData holds between zero and three lists, depending on
        /// the flags.
        /// </summary>
        internal void DoSave(object sender, EventArgs e)
        {
            ArrayList OperateData = new ArrayList();
            IList GList = SetOrderId(Form.Ggrid.SaveData());
            IList SList = SetOrderId(Form.Sgrid.SaveData());
            IList RList = SetOrderId(Form.Rgrid.SaveData());
            
            if (GModify == 1)
            {
                OperateData.Add(GList);
            }
            if (SModify == 1)
            {
                OperateData.Add(SList);
            }
            if (RModify == 1)
            {
                OperateData.Add(RList);
            }

            // The save log entry is written whatever the result; the form closes and logs its exit
            // only when success is true.
            Service.Save(OperateData, DeleteString, delegate(bool success)
            {
                BusinessComm.WriteLog(Form.Title, "保存", "", 0);
                if (success)
                {
                    Form.Close();
                    BusinessComm.WriteLog(Form.Title, "退出", "", 0);
                }
            });
        }



        /// <summary>  
        /// 恢复
        /// </summary>
        internal void DoReturn(object sender, EventArgs e)
        {

            GraspMessageBox.Confirm("是否恢复默认值？", delegate(bool onOK)
            {
                if (onOK)
                {
                    // Once the service reset completes, ReturnFlag is set and the grids are
                    // reloaded from the service.
                    Service.Return(delegate(bool result)
                  {
                      PageParams["ReturnFlag"] = true;
                      ReturnData();
                  });
                }
            });
            BusinessComm.WriteLog(Form.Title, "恢复默认", "", 0);

        }
        /// <summary>  
        /// 返回
        /// </summary>
        private void ReturnData()
        {
            string Gtype = "0001";
            string Stype = "0002";
            string Rtype = "0004";
            Form.Ggrid.Refresh(Service.GetgridDataSource(Gtype));
            Form.Sgrid.Refresh(Service.GetgridDataSource(Stype));
            Form.Rgrid.Refresh(Service.GetgridDataSource(Rtype));
            Form.GRgrid.Refresh(Service.GetRgrid("G",Gtype));
            Form.SRgrid.Refresh(Service.GetRgrid("S",Stype));
            Form.RRgrid.Refresh(Service.GetRgrid("R",Rtype));
        }
        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoClose(object sender, EventArgs e)
        {
            Form.Close();
            BusinessComm.WriteLog(Form.Title,"退出", "", 0);
        }


        /// <summary>
        /// Overwrites "ordid" on every row with an 8-digit, zero-padded, 1-based position. For
        /// example, i = 0 gives 100000001, whose Substring(1) is "00000001", and i = 11 gives
        /// "00000012". The same list is returned with its rows changed in place.
        /// </summary>
        public IList SetOrderId(IList grid)
        {
            for (int i = 0; i < grid.Count; i++)
            {
                IHashObject hash = (IHashObject)grid[i];
                hash["ordid"] = (100000001 + i).ToString().Substring(1);
            }
            return grid;
        }


        #endregion
	}
}
