using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 批号选择：按表格的一行打开批号选择页(SelectGoodsNumberAction)，确定后把选中的批号交给调用者；
    /// AfterGoodsNumberSelected 按选中的批号填写表格：第一个批号改写该行，其余各追加一行
    /// (同 ClientBillUtils.SelectGoodsNumber 的选择与填写)。
    /// </summary>
    public static class GoodsNumberRunner
    {
        /// <summary>选定批号后：行数据、选中的批号、是否按批号数量填写数量</summary>
        public delegate void SelectedGoodsNumberResult(IHashObject rowData, IList goodsNumberList, bool isFillQty);

        /// <summary>批号选择页的参数(各字段按同名写入页面参数)</summary>
        public class Param
        {
            public string ktypeid;
            public string kfullname;
            public string ptypeid;
            public string stypeid;
            public object cargoid;
            public object pfullname;
            public object billtype;
            public string IsSelectGoodsNumber;
            public bool isgoodsorder;
            public int wxproperty;
            public int itemid;
            public int iscombined;
            public string btypeid;

            public void FillHash(IHashObject hash)
            {
                hash["ktypeid"] = ktypeid;
                hash["kfullname"] = kfullname;
                hash["ptypeid"] = ptypeid;
                hash["stypeid"] = stypeid;
                hash["cargoid"] = cargoid;
                hash["pfullname"] = pfullname;
                hash["billtype"] = billtype;
                hash["IsSelectGoodsNumber"] = IsSelectGoodsNumber;
                hash["isgoodsorder"] = isgoodsorder;
                hash["wxproperty"] = wxproperty;
                hash["itemid"] = itemid;
                hash["iscombined"] = iscombined;
                hash["btypeid"] = btypeid;
            }
        }

        /// <summary>
        /// 打开批号选择：行上的批号、价格、审核等字段随页面参数送去，确定后回调。
        /// </summary>
        public static void Run(DataGrid grid, IHashObject rowData, bool isFillQty, GoodsBillUI pack, SelectedGoodsNumberResult onSelected)
        {
            if (rowData == null) return;
            var action = ObjectFactory.Create<SelectGoodsNumberAction>(typeof(SelectGoodsNumberAction));
            foreach (string key in rowData.Keys)
                action.PageParams[key] = rowData[key];
            CreateParam(grid, rowData, pack).FillHash(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += (sender, e) =>
            {
                if (action.ReturnData == null) return;
                if (onSelected != null)
                    onSelected(rowData, action.ReturnData, isFillQty && action.isFillQty);
            };
        }

        /// <summary>
        /// 打开批号选择，确定后把表格、行数据、选中的批号交给调用者。
        /// </summary>
        public static void Run(DataGrid grid, IHashObject rowData, bool isFillQty, GoodsBillUI pack, Action<DataGrid, IHashObject, IList, bool> onSelected)
        {
            Run(grid, rowData, isFillQty, pack, new SelectedGoodsNumberResult((row, list, fillQty) => onSelected(grid, row, list, fillQty)));
        }

        /// <summary>
        /// 打开批号选择并按选中的批号填写表格；每一填好的行与其行号交给 onFilled。
        /// </summary>
        public static void Run(DataGrid grid, IHashObject rowData, bool isFillQty, GoodsBillUI pack, Action<IHashObject, int> onFilled)
        {
            int rowIndex = grid.SelectedRowIndex;
            Run(grid, rowData, isFillQty, pack, (row, list, fillQty) =>
            {
                IList<int> filled = AfterGoodsNumberSelected(pack, grid, row, list, rowIndex, 0, fillQty);
                if (onFilled == null) return;
                foreach (int index in filled)
                    onFilled(grid.GetRowData(index), index);
            });
        }

        /// <summary>
        /// 按选中的批号填写表格：从 startIndex 起的每个批号各用原行的一份副本，第一个改写 rowIndex 行，
        /// 其余追加；按批号数量填写时数量取批号的数量并重算。返回填写的行号。
        /// </summary>
        public static IList<int> AfterGoodsNumberSelected(GoodsBillUI pack, DataGrid grid, IHashObject rowData, IList goodsNumberList, int rowIndex, int startIndex, bool isFillQty)
        {
            List<int> filled = new List<int>();
            if (goodsNumberList == null || rowData == null) return filled;
            for (int i = startIndex; i < goodsNumberList.Count; i++)
            {
                IHashObject goodsnumberinfo = (IHashObject)goodsNumberList[i];
                IHashObject r = rowData.Clone();
                if (isFillQty)
                {
                    r["qty"] = goodsnumberinfo["qty"];
                    new GridCalcRunnerNew(pack).QtyChange(r);
                }
                r["goodsnumber"] = goodsnumberinfo["goodsnumber"];
                foreach (string field in new string[] { "goodsnumberprice", "goodsnumberqty", "producedate", "validdate" })
                {
                    if (goodsnumberinfo.ContainsKey(field))
                        r[field] = goodsnumberinfo[field];
                }
                r["accountqty"] = goodsnumberinfo["qty"];
                ClientBillUtils.doGetAccount(pack, grid, r);
                if (i == startIndex)
                {
                    grid.ModifyRowData(rowIndex, r, true);
                    filled.Add(rowIndex);
                }
                else
                {
                    grid.CheckCanAppend();
                    grid.AppendRowData(r);
                    filled.Add(grid.RowCount - 1);
                }
            }
            return filled;
        }

        /// <summary>批号选择页的参数：仓库、商品、分支机构、货位、单据类型等取自行与表头</summary>
        private static Param CreateParam(DataGrid grid, IHashObject rowdata, GoodsBillUI pack)
        {
            var param = new Param();
            param.ktypeid = rowdata.GetValue<string>("ktypeid");
            param.kfullname = rowdata.GetValue<string>("kfullname", "");
            param.ptypeid = rowdata.GetValue<string>("typeid");
            if (pack.Subsite != null && pack.Subsite.Value != null)
                param.stypeid = pack.Subsite.Value.ToString();
            if (grid != null && grid.FindColumn("cargoid") != null && rowdata.ContainsKey("cargoid"))
                param.cargoid = rowdata.GetValue<string>("cargoid") ?? "-1";
            else if (grid != null && grid.FindColumn("outcargoid") != null && rowdata.ContainsKey("outcargoid"))
                param.cargoid = rowdata.GetValue<string>("outcargoid") ?? "-1";
            param.pfullname = rowdata["fullname"];
            param.billtype = pack.BillTypeEdit.Value;
            param.IsSelectGoodsNumber = rowdata.GetValue<string>("IsSelectGoodsNumber", null);
            param.isgoodsorder = UserConfig.IfUseGoodsNumber;
            param.wxproperty = rowdata.GetValue<int>("wxproperty");
            param.itemid = rowdata.GetValue<string>("itemid", "") != "" ? rowdata.GetValue<int?>("itemid", 0) ?? 0 : 0;
            param.iscombined = rowdata.GetValue<int?>("iscombined", 0) ?? 0;
            param.btypeid = pack.Btype != null && pack.Btype.Value != null ? pack.Btype.Value.ToString() : "";
            return param;
        }
    }

    /// <summary>
    /// 批号选择的第二步：不按批号数量填写，填好的每一行连同行号与其批号交给调用者。
    /// </summary>
    public static class GoodsNumberRunner2
    {
        public static void Run(DataGrid grid, IHashObject rowData, bool isFillQty, GoodsBillUI pack, Action<IHashObject, int, string> onFilled)
        {
            GoodsNumberRunner.Run(grid, rowData, isFillQty, pack, (row, index) =>
            {
                if (onFilled != null)
                    onFilled(row, index, row.GetValue<string>("goodsnumber", string.Empty));
            });
        }
    }
}
