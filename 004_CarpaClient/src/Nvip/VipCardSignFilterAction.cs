/*
 * A filter page for a card-sign report: it loads its form layout, sets both date boxes to
 * SysData.CruDate, and lets the user build and reorder sort rows in OrderListGrid. The two move
 * handlers read the saved "orderfilelist" list and refuse to run unless it has as many entries as
 * the grid has rows, so that list indexes and grid indexes match. Each move swaps the "orderid" of
 * the selected row and its neighbour and writes both rows back. doOK turns the form data into
 * query parameters and then either completes the form or opens the QpVipCardSignAction result
 * page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.IO.IsolatedStorage;
using System.Collections;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Gaml;

using CarpaServer.Base;
using CarpaServer.Nvip;

using CarpaClient.Plug;
using CarpaClient.Nvip;

namespace CarpaClient.Nvip
{
    public class VipCardSignFilterAction : ReportBasePager<VipCardSignFilterForm, CarpaServer.Nvip.Proxy.VipCardSignFilterServiceProxy>
    {
        public VipCardSignFilterAction(VipCardSignFilterForm form) : base(form)
        {
        }
        public VipCardSignFilterAction()
        {
        }
        protected override VipCardSignFilterForm CreateForm()
        {
            // Builds the form from the gaml layout at this relative path.
            return GamlReader.LoadForm<VipCardSignFilterForm>("Nvip/VipCardSignFilter.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            //表头
            this.Form.tstartdate.Text = SysData.CruDate;
            this.Form.tenddate.Text = SysData.CruDate;
        }
        //修改新增行状态
        public void doCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // A null RowData means an empty new row is being edited, so it is seeded with
            // ascending order and an orderid one past its zero-based index (row 0 gets 1).
            if (e.RowData == null)
            {
                IHashObject data = new HashObject();
                data["orderby"] = "asc";
                data["orderid"] = e.RowIndex + 1;
                Form.OrderListGrid.ModifyRowData(e.RowIndex, data, true);
            }
        }
        //上移
        public void doLineTop(object sender, System.EventArgs e)
        {
            IList list = Form.SaveData()["orderfilelist"] as IList;
            // Rows that were never filled in are left out of the saved list, so the two counts
            // differ and the move is refused.
            UIUtils.CheckError(Form.OrderListGrid.RowCount != list.Count, "列表中某些排序行数据不完整，不允许此操作，请确认！");
            int index = Form.OrderListGrid.SelectedRowIndex;
            // Index 0 is the top row and cannot move up; -1 means nothing is selected.
            if (index > 0)
            {
                //记录移动前的行数，以移动前行数与移动后总行数相比较
                //若两者相等，则为正常移动；若两者不相等，则需要在列表最后删除最后一行
                int MoveIndex = index;

                // An index past the end of the saved list is pulled back to the last list index,
                // while MoveIndex keeps the original index for the delete check below.
                if (index > list.Count) { index = list.Count-1; }
                IHashObject obj1 = Form.OrderListGrid.SelectedRowData;
                IHashObject obj2 = list[index - 1] as HashObject;
                //对被选中行的排序id赋予减1，且显示在列表中
                obj1["orderid"] = obj1.GetValue<int>("orderid") - 1;
                Form.OrderListGrid.ModifyRowData(index - 1, obj1, true);
                //对被选中行的前一行的排序id赋予加1，且显示在列表中
                obj2["orderid"] = obj2.GetValue<int>("orderid") + 1;
                Form.OrderListGrid.ModifyRowData(index, obj2, true);
                // The selection follows the moved row.
                Form.OrderListGrid.SelectedRowIndex = index - 1;

                //选中行为最后一行，且移动前与移动后总行数不相等，则删除最后一行
                if (MoveIndex > list.Count)
                {
                    Form.OrderListGrid.DeleteRow(MoveIndex);
                }           
            }
        }

        //下移
        public void doLineDown(object sender, System.EventArgs e)
        {
            IList list = Form.SaveData()["orderfilelist"] as IList;
            UIUtils.CheckError(Form.OrderListGrid.RowCount != list.Count, "列表中某些排序行数据不完整，不允许此操作，请确认！");
            int index = Form.OrderListGrid.SelectedRowIndex;
            // There must be a row below the selected one.
            if (index >= 0 && index + 1 < Form.OrderListGrid.RowCount)  //索引最大值为行数减1
            {
                if (list == null || list.Count <= 0)
                    return;
                IHashObject obj1 = Form.OrderListGrid.SelectedRowData;
                // Stops with an error when the selected row is the last entry of the saved list.
                UIUtils.CheckError(index == list.Count - 1, "已是最后，不需要下移");
                IHashObject obj2 = list[index + 1] as HashObject;
                //对被选中行的排序id赋予加1，且显示在列表中
                obj1["orderid"] = obj1.GetValue<int>("orderid") + 1;
                Form.OrderListGrid.ModifyRowData(index + 1, obj1, true);
                //对被选中行的后一行的排序id赋予减1，且显示在列表中
                obj2["orderid"] = obj2.GetValue<int>("orderid") - 1;
                Form.OrderListGrid.ModifyRowData(index, obj2, true);
                Form.OrderListGrid.SelectedRowIndex = index + 1;
            }

        }


        public void doOK(object sender, System.EventArgs e)
        {
            IHashObject data = Form.SaveData();

            // The cast needs the saved list to be an ArrayList, and the list is passed to
            // judgeRepeat to produce OrderBy.
            data["OrderBy"] = judgeRepeat((System.Collections.ArrayList)data["orderfilelist"]);
            data["d1"] = DateUtils.DateToStr(data["d1"]);
            data["d2"] = DateUtils.DateToStr(data["d2"]);

            // The radio flags are checked in order and the first true one sets kzt; if none is
            // set, kzt is an empty string.
            if (Convert.ToBoolean(data["r1"]))
                data["kzt"] = "0";
            else if (Convert.ToBoolean(data["r2"]))
                data["kzt"] = "2";
            else if (Convert.ToBoolean(data["r3"]))
                data["kzt"] = "3";
            else
                data["kzt"] = "";
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // When page parameter notre is 1, only the form's own OK runs; otherwise the data and
            // this form go to doExecuteMdiClose with a new QpVipCardSignAction page.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Nvip.QpVipCardSignAction)), data, Form);
            }
        }

    }

}
