/*
 * Supplies the grid behaviour of a page that lists one kind of base record at a time, chosen by
 * the "cmode" page parameter. One family of methods fills a column list for each record kind: a
 * code/name column, a few kind-specific columns, usually a "状态" drop-down and a trailing "sonnum"
 * column. Display-text handlers turn stored codes into labels, looking names up in the client
 * base-info cache or asking the service where needed. DoSaveOrder sends the reordered grid rows to
 * the service only after rows have been moved. When the save completes it refreshes the pager and
 * the parent tree node.
 */
using System;
using System.Collections.Generic;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Collections;
using System.Collections;
using Carpa.Net;
using CarpaClient;
using CarpaClientScheme;

namespace CarpaClient.Report
{
    public partial class GetGoodsBaseGroup : ReportPage<GetBaseGroupServiceProxy>
    {
        /// <summary>
        /// Saves the current row order of the grid. The IsMoved flag gates the save, and the
        /// completion callback clears it, so calling this twice without moving rows sends at most
        /// one request.
        /// </summary>
        internal void DoSaveOrder(object sender, EventArgs e)
        {
            //判断是否移动,如果移动,再保存
            if (!IsMoved)
            {
                // Nothing was moved, so no service call is made and neither the grid nor the tree
                // is refreshed.
                return;
            }
            // The rows to save come from the control named "Grid" inside MainForm, taken through
            // its SaveData call, in the order the grid holds them now.
            IList dataList = ((Galbenia.Windows.Controls.DataGrid)((Galbenia.Windows.Controls.Form)MainForm).FindControl<XWGrid>("Grid")).SaveData();
            var row = ((Galbenia.Windows.Controls.DataGrid)MainForm.Grid).SelectedRowData;
            // The page mode selects both the table name and the base type id sent to the server,
            // so both must agree with the same "cmode" value.
            string currentMode = PageParams.GetValue<string>("cmode");
            var tableInfos = GetBasicInformation.GetTableName();
            // A mode that is missing from the table map gives an empty table name rather than
            // throwing a KeyNotFoundException; the request is still sent with that empty name.
            string tablename = tableInfos.ContainsKey(currentMode) ? tableInfos[currentMode] : "";
            // Order-save arguments: table name, raw mode string and the base type id derived from
            // the same mode.
            IHashObject argHash = new HashObject();
            argHash["tableName"] = tablename;
            argHash["mode"] = currentMode;
            argHash["basetypeid"] = GetBasicInformation.GetBaseTypeId(currentMode);
            
            // Everything after the save (flag reset, pager and tree refresh) runs only inside this
            // callback, so it happens after the service reports back.
            Service.SaveGoodsOrder(dataList, argHash, (int result) =>
            {
                // Clearing the flag here means later DoSaveOrder calls return early until rows are
                // moved again.
                IsMoved = false;
                ((Galbenia.Windows.Controls.DataGrid)MainForm.Grid).Pager.Refresh(PageParams);
                // Flags the page parameters so the tree view is refreshed as well as the grid.
                PageParams["TreeViewRefresh"] = true;
                // Refreshes the parent of the current node; if "sztypeid" is absent the default
                // "00000" is used as that node id.
                RefreshPNode(PageParams.GetValue<string>("sztypeid", "00000"), false);  //因顺序改变,刷新父节点
            });
        }

        //停用
        private void IsstopGetDisplayText(object sender, Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs e)
        {
            // "1" shows as "停用"; every other value, "0" included, shows as blank.
            e.Text = e.Text == "1" ? "停用" : string.Empty;
        }
        private void FDCGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // Empty text stays empty so that rows with no direction show nothing instead of
            // falling through to "贷".
            if (e.Text == string.Empty)
            {
                e.Text = string.Empty;
                return;
            }
            // "1" maps to "借" and any other non-empty value maps to "贷", so "0" and an unexpected
            // "2" both read "贷".
            e.Text = e.Text == "1" ? "借" : "贷";
        }
        //方向 0流入 1流出
        private void CISGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // An empty cell is left blank rather than being shown as "流出".
            if (e.Text == string.Empty)
            {
                e.Text = string.Empty;
                return;
            }
            
            // Only "0" reads "流入"; every other non-empty code reads "流出".
            e.Text = e.Text == "0" ? "流入" : "流出";
        }

        //增减变动方式
        private void ChangeModeDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // An empty cell stays blank instead of being shown as "减少".
            if (e.Text == string.Empty)
            {
                e.Text = string.Empty;
                return;
            }
            
            // Only "1" reads "增加"; every other non-empty code reads "减少".
            e.Text = e.Text == "1" ? "增加" : "减少";
        }

        /// <summary>
        /// 适用组别缓存取值
        /// </summary>
        private void PHRGetDisplayText(object sender, Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs e)
        {
            // When the grid has no rows the text is left untouched; the data source is cast to
            // ICollection to count them.
            if (((ICollection)((Galbenia.Windows.Controls.DataGrid)MainForm.Grid).DataSource).Count == 0)
            {
                return;
            }
            if (e.Text != string.Empty)
            {
                // A non-empty value is treated as a staff id and replaced by that entry's
                // "efullname" from the base-info cache under "etype".
                e.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", e.Text, "efullname").ToString();
            }
        }

        /// <summary>
        /// Builds the "辅助核算" text for a row from its "ftypeid" through GetAssAcount, so each row
        /// that is formatted makes one GetFtypeInfo service call.
        /// </summary>
        void AssAcountDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            if (((ICollection)((DataGrid)MainForm.Grid).DataSource).Count == 0)
            {
                return;
            }
            // The event args are cast to the row-event base type to reach the row data; rows that
            // are not IHashObject keep their original text.
            var r = ((DataGridRowEventArgsBase)e).RowData as IHashObject;
            if (r == null)
            {
                return;
            }
            // A row without "ftypeid" passes an empty id to GetAssAcount.
            string ctI = r.GetValue<string>("ftypeid", string.Empty);
            e.Text = GetAssAcount(ctI);
        }
        /// <summary>
        /// Joins a label for each flag that equals "1" in the service's answer, in the fixed order
        /// 往来单位, 职员, 部门, 结算方式. Example: isbtype "1", isdtype "1", the rest "0" gives "往来单位," +
        /// "部门," = "往来单位,部门," and then "往来单位,部门" once the last comma is cut.
        /// </summary>
        string GetAssAcount(string id)
        {
            string isbtype, isetype, isdtype, isbank;
            IHashObject info = base.Service.GetFtypeInfo(id);
            isbtype = info.GetValue<string>("isbtype");
            isetype = info.GetValue<string>("isetype");
            isdtype = info.GetValue<string>("isdtype");
            isbank = info.GetValue<string>("isbank");
            // Each flag variable is reused to hold its label text, or an empty string when the
            // flag is not "1".
            isbtype = isbtype == "1" ? "往来单位," : string.Empty;
            isetype = isetype == "1" ? "职员," : string.Empty;
            isdtype = isdtype == "1" ? "部门," : string.Empty;
            isbank = isbank == "1" ? "结算方式," : string.Empty;
            string isboth = isbtype + isetype + isdtype + isbank;
            // The trim runs only on a non-empty result; with no flags set the string is empty and
            // Substring(0, -1) would throw.
            if (!string.IsNullOrEmpty(isboth))
                isboth = isboth.Substring(0, isboth.Length - 1);
            return isboth;
        }
        /// <summary>
        /// 有无图片
        /// </summary>
        private void PtypetypeColumnGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
        }
        //金额取值跟货位比较特殊 如果为空则返回“无”
        private void PrdisnameGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // No rows means no replacement, so an empty grid never shows "无".
            if (((ICollection)((DataGrid)MainForm.Grid).DataSource).Count == 0)
            {
                return;
            }
            // Blank values are shown as "无"; non-empty values pass through unchanged.
            if (e.Text == string.Empty)
            {
                e.Text = "无";
            }
        }

        /// <summary>
        /// 结算单位（实际上还是往来单位）取值
        /// </summary>
        private void GatherBtypeIdGetDisplayText(object sender, Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs e)
        {
            // Skips lookups while the grid is empty.
            if (((ICollection)((Galbenia.Windows.Controls.DataGrid)MainForm.Grid).DataSource).Count == 0)
            {
                return;
            }
            if (e.Text != string.Empty)
            {
                // A non-empty value is read as a trading-unit id and replaced by its "bfullname"
                // from the "btype" base-info cache.
                e.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", e.Text, "bfullname").ToString();
            }
        }

        /// <summary>
        /// 职员基础基本资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddEtypeColumns(IList<Column> columns)
        {
            //职员编号
            XWBaseInfoColumn etype = (XWBaseInfoColumn)CarpaClient.Common.HHColumn.EtypeColumn("eusercode,efullname", string.Empty, "etypeid", true, true, "*@#$%8");
            // The staff column is built first, so the code and name fields lead the column list.
            columns.Add(etype);
            //职员职务
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("职员职务", "duty", true, true));
            //每单优惠限额
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("每单优惠限额", "toptotal", true, true));
            //最低折扣下限
            columns.Add(CarpaClient.Common.HHColumn.DiscountColumn("最低折扣下限", "lowlimitdiscount", true, true));
            //有无图片
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("有无图片", "graph", true, true, HorizontalAlignment.Left));
            //状态
            columns.Add(new DropDownColumn() { Caption = "状态",  DataField = "isstop", ListItems = "0=,1=停用" });

            //所属门店
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("所属门店", "savemenname", true, true, HorizontalAlignment.Left));

            //说明职员下属有关联商品
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true, HorizontalAlignment.Left));
        }

        /// <summary>
        /// 仓库基础基本资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddKtypeColumns(IList<Column> columns)
        {
            // Warehouse code/name column keyed by "ktypeid".
            columns.Add(CarpaClient.Common.HHColumn.KtypeColumn("kusercode,kfullname", string.Empty, "ktypeid", true, true, "*@#$%8"));
            //状态
            columns.Add(new DropDownColumn() { Caption = "状态", DataField = "isstop", ListItems = "0=,1=停用" });

            //所属门店
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("所属门店", "savemenname", true, true, HorizontalAlignment.Left));

            // The location-management column appears only when stock locations are enabled and
            // TraDevVersion is not 2; otherwise the list goes straight to "sonnum".
            if (SysCon.UseStockLocation && SysData.TraDevVersion != 2)
            {
                //仓库启用货位
                columns.Add(CarpaClient.Common.HHColumn.BoolColumn("货位管理", "usesl", "√", string.Empty, true, true));
            }

            //说明仓库下有关联商品
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true,HorizontalAlignment.Left));
        }

        /// <summary>
        /// 区域基础基本资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddRtypeColumns(IList<Column> columns)
        {
            // Area code/name column keyed by "rtypeid".
            columns.Add(CarpaClient.Common.HHColumn.AreatypeColumn("rusercode,rfullname", string.Empty, "rtypeid", true, true, "*@#$%8"));
            //状态

            columns.Add(new DropDownColumn() { Caption = "状态",  DataField = "isstop", ListItems = "0=,1=停用" });

            //说明区域下有关联往来单位
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true, HorizontalAlignment.Left));
        }
        /// <summary>
        /// 部门基础基本资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddDtypeColumns(IList<Column> columns)
        {
            // Department code/name column keyed by "dtypeid".
            columns.Add(CarpaClient.Common.HHColumn.DtypeColumn("dusercode,dfullname", string.Empty, "dtypeid", true, true, "*@#$%8"));
            //状态
            columns.Add(new DropDownColumn() { Caption = "状态",  DataField = "isstop", ListItems = "0=,1=停用" });

            //说明部门下有关联职员
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true, HorizontalAlignment.Left));
        }

        /// <summary>
        /// 手续类型基础基本资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddMtypeColumns(IList<Column> columns)
        {
            // This kind has no status drop-down; its list is only the code/name column plus
            // "sonnum".
            columns.Add(CarpaClient.Common.HHColumn.MtypeColumn("musercode,mfullname", string.Empty, "mtypeid", true, true, "*@#$%8"));

            //说明部门下有关联摘要
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true, HorizontalAlignment.Left));
        }

        /// <summary>
        /// 系统辅助账基础基本资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddAtypeColumns(IList<Column> columns)
        {
            // The result is cast to XWBaseInfoColumn so that its base-info filter can be switched
            // off, which the other column builders here leave alone.
            var atypeColumn = (XWBaseInfoColumn)CarpaClient.Common.HHColumn.AtypeColumn("ausercode,afullname", string.Empty, "atypeid", true, true);
            atypeColumn.AllowBaseInfoFilter = false;
            columns.Add(atypeColumn);

            //说明类型下有关联资料
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true, HorizontalAlignment.Left));
        }

        /// <summary>
        /// 用户自建客户供应商基础资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddZtypeColumns(IList<Column> columns)
        {
            // Code/name column keyed by "ztypeid", followed only by "sonnum".
            columns.Add(CarpaClient.Common.HHColumn.ZtypeColumn("zusercode,zfullname", string.Empty, "ztypeid", true, true));

            //说明类型下有关联资料
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true, HorizontalAlignment.Left));
        }
        /// <summary>
        /// 资金、应收、应付基础基本资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddCtypeColumns(IList<Column> columns)
        {
            // Code/name column keyed by "ctypeid", then the "cis" direction column.
            columns.Add(CarpaClient.Common.HHColumn.CtypeColumn("cusercode,cfullname", string.Empty, "ctypeid", true, true));
            Column t = CarpaClient.Common.HHColumn.TextColumn("方向", "cis", true, true, HorizontalAlignment.Left);
            // Filtering is turned off for the direction column.
            t.AllowFilter = false;
            columns.Add(t);

            //说明类型下有关联资料
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true, HorizontalAlignment.Left));
        }
        /// <summary>
        /// 科目基础基本资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddFtypeColumns(IList<Column> columns)
        {
            
            ((DataGrid)base.MainForm.Grid).AllowSort = false;
            // Sorting is turned off for the whole grid in this mode, so rows keep the order the
            // data arrives in.
            columns.Add(CarpaClient.Common.HHColumn.FtypeColumn("fusercode,ffullname", string.Empty, "ftypeid", true, true));
            Column t = CarpaClient.Common.HHColumn.TextColumn("方向", "fdc", true, true, HorizontalAlignment.Left);
            // Filtering is disabled for the "fdc" direction column.
            t.AllowFilter = false;
            columns.Add(t);
            ////辅助核算项目名称
            Column t1 = CarpaClient.Common.HHColumn.TextColumn("辅助核算", "assacount", true, true, HorizontalAlignment.Left);
            // The "assacount" column also has filtering disabled; its cell text is not a simple
            // stored code.
            t1.AllowFilter = false;
            columns.Add(t1);
        }

        /// <summary>
        /// 账户基础基本资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddFMtypeColumns(IList<Column> columns)
        {
            // Account code/name column keyed by "fmtypeid", with "sonnum" directly after it.
            columns.Add(CarpaClient.Common.HHColumn.FMtypeColumn("fmusercode,fmfullname", string.Empty, "fmtypeid", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true, HorizontalAlignment.Left));
            
            
        }

        /// <summary>
        /// 车辆自建客户供应商基础资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddStypeColumns(IList<Column> columns)
        {
            // Code/name column keyed by "stypeid".
            columns.Add(CarpaClient.Common.HHColumn.StypeColumn("susercode,sfullname", string.Empty, "stypeid", true, true));
            //说明类型下有关联资料
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true, HorizontalAlignment.Left));
        }

        /// <summary>
        /// 上下班自建客户供应商基础资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddSXtypeColumns(IList<Column> columns)
        {
            //说明类型下有关联资料
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true, HorizontalAlignment.Left));
        }

        /// <summary>
        /// 车船自建客户供应商基础资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddZCtypeColumns(IList<Column> columns)
        {
            // Besides code and name, the base-info column here also carries "platenumber".
            columns.Add(CarpaClient.Common.HHColumn.ZCtypeColumn("zcusercode,zcfullname,platenumber", string.Empty, "zctypeid", true, true));
            //说明类型下有关联资料
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true, HorizontalAlignment.Left));
        }
        /// <summary>
        /// 固定资产类别自建客户供应商基础资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddFDtypeColumns(IList<Column> columns)
        {
            // Unlike the other builders, this one passes explicit captions "资产类别编号,资产类别全名" for the
            // code and name fields, and its id field is "fixedtypeid".
            columns.Add(CarpaClient.Common.HHColumn.FDtypeColumn("fdusercode,fdfullname", "资产类别编号,资产类别全名", "fixedtypeid", true, true));
            //说明类型下有关联资料
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true, HorizontalAlignment.Left));
        }

        /// <summary>
        /// 固定资产变动方式自建客户供应商基础资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddFDCtypeColumns(IList<Column> columns)
        {
            // Change-type column keyed by "fixedchangetypeid", followed by the "changemode"
            // column.
            columns.Add(CarpaClient.Common.HHColumn.FDCtypeColumn("fdcusercode,fdcfullname", string.Empty, "fixedchangetypeid", true, true));

            Column t = CarpaClient.Common.HHColumn.TextColumn("增减方式", "changemode", true, true, HorizontalAlignment.Left);
            // Filtering is disabled for the "changemode" column.
            t.AllowFilter = false;
            columns.Add(t);

            // The linked-account column depends on SysData.FINANCE: an ftype code/name column when
            // it is set, otherwise an atype code/name column.
            if (SysData.FINANCE)
            {
                columns.Add(CarpaClient.Common.HHColumn.FtypeColumn("fusercode,ffullname", string.Empty, "ftypeid", true, true));
            }
            else
            {
                columns.Add(CarpaClient.Common.HHColumn.AtypeColumn("ausercode,afullname", string.Empty, "atypeid", true, true));
            }
            //说明类型下有关联资料
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true, HorizontalAlignment.Left));
        }
        /// <summary>
        /// 固定资产存放地点自建客户供应商基础资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddFDUtypeColumns(IList<Column> columns)
        {
            // Storage-place column keyed by "fixeduseofid".
            columns.Add(CarpaClient.Common.HHColumn.FDUtypeColumn("fduusercode,fdufullname", string.Empty, "fixeduseofid", true, true));
            //说明类型下有关联资料
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true,HorizontalAlignment.Left));
        }

        /// <summary>
        /// 礼仪入账类型 自建客户供应商基础资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddLXtypeColumns(IList<Column> columns)
        {

            // Code/name column keyed by "lxtypeid".
            columns.Add(CarpaClient.Common.HHColumn.LXtypeColumn("lxusercode,lxfullname", string.Empty, "lxtypeid", true, true));
            //说明类型下有关联资料
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true,HorizontalAlignment.Left));
        }
        /// <summary>
        /// 品牌自建客户供应商基础资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddPPtypeColumns(IList<Column> columns)
        {

            // Brand code/name column keyed by "pptypeid".
            columns.Add(CarpaClient.Common.HHColumn.PPtypeColumn("ppusercode,ppfullname", string.Empty, "pptypeid", true, true));
            //说明类型下有关联资料
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true,HorizontalAlignment.Left));
        }

        /// <summary>
        /// 库位自建客户供应商基础资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddKWtypeColumns(IList<Column> columns)
        {
            // This column builder is called with three extra false flags, which the other builders
            // here do not pass.
            columns.Add(CarpaClient.Common.HHColumn.KWtypeColumn("kwusercode,kwfullname", string.Empty, "kwtypeid", true, true, false, false, false));
            //说明类型下有关联资料
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true,HorizontalAlignment.Left));
        }

        /// <summary>
        /// 现金券自建客户供应商基础资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddXJtypeColumns(IList<Column> columns)
        {
            // Cash coupons have no code/name base-info column; every column here is a plain text,
            // money, bool, number, date or memo column on the coupon row.
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("现金券类型", "xjfullname", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("金额", "total", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("消费起点", "begintotal", true, true));
            // The three yes/no columns show "是" or "否" for their bool fields.
            columns.Add(CarpaClient.Common.HHColumn.BoolColumn("是否指定商品", "isptype", "是", "否", true, true));
            columns.Add(CarpaClient.Common.HHColumn.BoolColumn("是否绑定会员卡", "bingingvip", "是", "否", true, true));
            columns.Add(CarpaClient.Common.HHColumn.BoolColumn("是否允许使用其他类型券", "together", "是", "否", true, true));
            // Per-transaction coupon count limit, read from "usenum".
            columns.Add(CarpaClient.Common.HHColumn.NumberColumn("每笔张数限制", "usenum", true, true));

            // Assigned store name, read from "menname".
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("指定门店", "menname", true, true));
            // Start and end dates are read from the fields "startdata" and "enddata".
            columns.Add(CarpaClient.Common.HHColumn.DateColumn("开始日期", "startdata", true, true));
            columns.Add(CarpaClient.Common.HHColumn.DateColumn("结束日期", "enddata", true, true));
            //备注
            columns.Add(CarpaClient.Common.HHColumn.MemoColumn("备注", "xjcomment", true, true));

            //说明类型下有关联资料
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true, HorizontalAlignment.Left));
        }

        /// <summary>
        /// Combo辅助核算自建客户供应商基础资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddSLtypeColumns(IList<Column> columns)
        {

            // Uses the same three extra false flags as the storage-location builder and adds the
            // "状态" drop-down, where "0" shows blank and "1" shows "停用".
            columns.Add(CarpaClient.Common.HHColumn.SLtypeColumn("slusercode,slfullname", string.Empty, "sltypeid", true, true, false, false, false));
            columns.Add(new DropDownColumn() { Caption = "状态",  DataField = "isstop", ListItems = "0=,1=停用" });
            //说明类型下有关联资料
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true,HorizontalAlignment.Left));
        }

        /// <summary>
        /// 往来单位基础基本资料列
        /// </summary>
        /// <param name="columns"></param>
        private void AddBtypeColumns(IList<Column> columns)
        {
            //往来单位编号
            columns.Add(CarpaClient.Common.HHColumn.BtypeColumn("busercode,bfullname,areatypeidname", string.Empty, "btypeid", true, true, "*@#$%8"));
            //价格组  √
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("适用价格", "prdisname", true, true));
            //结算单位  √
            columns.Add(CarpaClient.Common.HHColumn.TextColumn("结算单位", "gatherbtypeid", SysCon.GetSysCon(76), true, HorizontalAlignment.Left));

            //状态
            columns.Add(new DropDownColumn() { Caption = "状态",  DataField = "isstop", ListItems = "0=,1=停用" });

            // A "rowindex" column is added with the same flags as "sonnum".
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "rowindex", false, true));

            //说明区域下有关联往来单位
            columns.Add(CarpaClient.Common.HHColumn.TextColumn(string.Empty, "sonnum", false, true,HorizontalAlignment.Left));
        }




    }
}
