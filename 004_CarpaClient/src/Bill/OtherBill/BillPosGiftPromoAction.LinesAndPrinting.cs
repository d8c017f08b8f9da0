/*
 * Drives the POS gift promotion page: it lays out the panels and grids for pattern 8 versus the
 * other patterns and for bind versus single-item mode, loads the goods rows into GridUp and the
 * gift rows into resultList, and builds the master and detail data for the printed report. Gift
 * rows are linked to the goods row that triggers them by matching a gift's "upindex" to a goods
 * row's "upnumber". LoadUpPromoDly must fill GridUp before LoadDownPromoDly runs, because addindex
 * reads GridUp.DataSource to assign those numbers. Deleting a goods row removes its linked gifts
 * from resultList. The handlers share PromoCount, resultList, saveTag and the upnumber counter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient;
using XWGrid = Galbenia.Windows.Controls.XWGrid;
using System.ComponentModel;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.OtherBill.Proxy;

namespace CarpaClient.Bill.OtherBill
{
    public partial class BillPosGiftPromoAction : PageAction<BillPosGiftPromoForm, BillPosGiftPromoServiceProxy>
    {
        /// <summary>
        /// Sets panel visibility, labels, decimal scale and grid heights from PromoPattern, the
        /// Bill/Goods choice and RbBind. PromoCount is 0 only when Bill is checked and the pattern
        /// is not 8, so pattern 8 always ends with GridUp at 0 and GridUp2 at 300. rbAllClick also
        /// calls this method, but the branch that calls back into rbAllClick unchecks Bill first,
        /// so the nested call does not take that branch again.
        /// </summary>
        public void SetIsBindExplain()
        {
            Form.Grid.Height = 150;

            if (PromoPattern != 8)
            {
                Form.presentPan.IsVisible = true;
                Form.rabbitPan.IsVisible = false;

                //单品赠促只有单品一个促销方式
                Form.Bill.IsVisible = PromoPattern == 1;
                // Bill is shown only for pattern 1, so for any other pattern a leftover Bill
                // selection is moved to Goods and the layout is rebuilt through rbAllClick.
                if (Form.Bill.IsVisible == false && Form.Bill.IsChecked)
                {
                    Form.Goods.IsChecked = true;
                    Form.Bill.IsChecked = false;

                    rbAllClick(null, null);
                }

                Form.Total.IsVisible = Form.RbBind.IsChecked;
                Form.BrLabel1.IsVisible = Form.RbBind.IsChecked;
                Form.Total.Label = "以下商品为任选项，购买以下任选项合计【" + GetPatternName() + "】为：";
                // The scale follows the pattern name: "金额" uses the total-amount scale, anything
                // else the quantity scale. Precision is then scale plus 10, so a scale of 2 gives
                // a precision of 12.
                Form.Total.DecimalScale = GetPatternName() == "金额"
                                             ? CarpaClient.DitDefInfo.DitTotal
                                             : CarpaClient.DitDefInfo.DitQty;
                Form.Total.DecimalPrecision = 10 + Form.Total.DecimalScale;
                Form.BrLabel1.Text = PromoPattern == 1 ? "元时" : "时";
                Form.UseValueTotal.IsVisible = false;
                Form.BrLabel2.IsVisible = false;

                // PromoCount 0 means the whole-bill layout, where GridUp is 150 high and GridUp2
                // is hidden. PromoCount 1 hides GridUp and shows GridUp2.
                PromoCount = Form.Bill.IsChecked && (PromoPattern != 8) ? 0 : 1;

                Form.GridUp.Height = PromoCount == 0 ? 150 : 0;
                Form.GridUp2.Height = PromoCount != 0 ? 150 : 0;
                Form.Grid.Height = 150;
            }
            else
            {
                Form.Goods.IsChecked = true;
                Form.presentPan.IsVisible = false;
                Form.rabbitPan.IsVisible = true;
                PromoCount = Form.Bill.IsChecked && (PromoPattern != 8) ? 0 : 1;
                Form.GridUp.Height = PromoCount == 0 ? 300 : 0;
                Form.GridUp2.Height = PromoCount != 0 ? 300 : 0;
                Form.Grid.Height = 0;
                Form.Title = GetTitle();
                Form.PageTitle.Text = Form.Title;

                // InitGridFields is skipped on the first load and runs on later layout changes.
                if (!isFirstLoad)
                {
                    InitGridFields();
                }

                GridUp.ShowFooter = !Form.RbBind.IsChecked;
                Form.PrintReport.ReportName = GetTitle() + Form.PromoPattern.Text;
            }

            // Bind mode switches GridUp2 between 500 and 2000 rows. The template is applied again
            // so the new row count takes effect. Growing to 2000 re-applies it only if the grid is
            // initialized; shrinking back to 500 re-applies it every time.
            if (Form.GridUp2.Height > 0)
            {
                if (Form.RbBind.IsChecked && Form.GridUp2.DefaultRowCount == 500)
                {
                    Form.GridUp2.DefaultRowCount = 2000;
                    Form.GridUp2.MaxRowCount = 2000;
                    if (Form.GridUp2.IsInitialized)
                    {
                        Form.GridUp2.OnApplyTemplate();
                    }
                }
                if (!Form.RbBind.IsChecked && Form.GridUp2.DefaultRowCount == 2000)
                {
                    Form.GridUp2.DefaultRowCount = 500;
                    Form.GridUp2.MaxRowCount = 500;
                    Form.GridUp2.OnApplyTemplate();
                }
            }
        }

        //商品行 可维护
        private void LoadUpPromoDly()
        {
            // Both branches send the same query (the voucher code and PromoType 2) and put the
            // result into GridUp. They differ only in which header controls are filled from the
            // first returned row.
            if (PromoPattern != 8)
            {
                var queryKW = new HashObject();
                queryKW["Vchcode"] = vchcode;
                queryKW["PromoType"] = 2;
                var list = Service.LoadUpPromoDly(queryKW);


                if (Form.RbBind.IsChecked)
                {
                    // In bind mode the shared purchase threshold lives in the first row's "qty",
                    // so it is copied into the Total box.
                    Form.Total.Text = ((IHashObject)list[0]).GetValue<string>("qty", string.Empty);
                }

                GridUp.DataSource = list;
            }
            else
            {
                var query = new HashObject();
                query["Vchcode"] = vchcode;
                query["PromoType"] = 2;
                var list = Service.LoadUpPromoDly(query);

                Form.LBtnQty.Value = ((IHashObject)list[0]).GetValue<string>("qty", string.Empty);
                Form.LBtnTotal.Value = ((IHashObject)list[0]).GetValue<string>("buyfulltotal", string.Empty);
                // freepricetype defaults to 1 when missing. A value of 1 selects Radlow, 2 selects
                // RadUp, and any other value leaves both radio buttons as they are.
                var icheck = ((IHashObject)list[0]).GetValue<int>("freepricetype", 1);
                if (icheck == 1)
                {
                    Form.Radlow.IsChecked = true;
                    Form.RadUp.IsChecked = false;
                }
                else if (icheck == 2)
                {
                    Form.Radlow.IsChecked = false;
                    Form.RadUp.IsChecked = true;
                }

                GridUp.DataSource = list;
            }



            // One query object serves both role lookups; RoleType is overwritten before the VT
            // call. Each grid is loaded only when its selector is at index 1.
            var queryKT = new HashObject();
            queryKT["Vchcode"] = vchcode;
            if (Form.Ktype.SelectedIndex == 1)
            {
                queryKT["RoleType"] = "KT";
                Form.Grid_KT.DataSource = BillPromoService.LoadPosPromoRoleDly(queryKT);
            }
            if (Form.VType.SelectedIndex == 1)
            {
                queryKT["RoleType"] = "VT";
                Form.Grid_VT.DataSource = BillPromoService.LoadPosPromoRoleDly(queryKT);
            }
        }
        //赠品行
        private void LoadDownPromoDly()
        {
            var query = new HashObject();
            query["Vchcode"] = vchcode;
            query["PromoType"] = 2;
            var list = Service.LoadDownPromoDly(query);


            // addindex tags each gift with its goods row's number before the list becomes
            // resultList. ReadFromRecord(0) then shows the gifts for the first record.
            resultList = AppUtilsClient.IListToIHashObjectList(addindex(list));

            ReadFromRecord(0);
        }

        //添加索引:用于维护赠品是哪个促销商品促销的
        private IList addindex(IList list)
        {
            // Every goods row in GridUp gets the next UpNumber as "upnumber", and every gift row
            // with the same "dlyorder" gets that same value as "upindex". For example, goods rows
            // with dlyorder 1 and 2 and gifts with dlyorder 2 give the gifts the second goods
            // row's number. upnumber advances once per goods row.
            var data = GetList(GridUp.DataSource, true);
            IList data1 = new List<IHashObject>();

            if (data == null)
            {
                // When GridUp has no data, the gifts are returned untagged.
                return list;
            }
            foreach (IHashObject item in data)
            {
                foreach (IHashObject dly in list)
                {
                    if (item.GetValue<int>("dlyorder") == dly.GetValue<int>("dlyorder"))
                    {
                        dly["upindex"] = UpNumber;
                    }
                }
                item["upnumber"] = UpNumber;
                data1.Add(item);
                upnumber++;
            }

            // GridUp is rebound to a new list holding the same, now tagged, goods rows.
            GridUp.DataSource = data1;
            return list;
        }

        /// <summary>
        /// Runs when a cell starts editing in Grid or GridUp. In version 4, the flavour code and
        /// name cells in Grid are locked unless that row's "kwmancode" is 1.
        /// </summary>
        internal void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            if ((sender as XWGrid).Name == "Grid" && CarpaClient.SysData.TraDevVersion == 4)
            {
                var rowData = Form.Grid.SelectedRowData;
                if (rowData == null || rowData.Count == 0)
                {
                    return;
                }

                if (e.Column.DataField == "kwusercode" || e.Column.DataField == "kwfullname")
                {
                    if (rowData.GetValue<int>("kwmancode") != 1)
                    {
                        e.Cancel = true;
                    }
                }
            }

            // Bind mode needs no link to a goods row, so nothing past this point runs.
            if (Form.RbBind.IsChecked)
            {
                return;
            }

            // When isCallend is false, the call only sets the flag and returns without recording
            // the column or the GridUp selection.
            if (!isCallend)
            {
                isCallend = true;
                return;
            }

            columnsDataFiled = e.Column.DataField;

            if ((sender as XWGrid).Name == "Grid")
            {
                try
                {
                    // When isSaveUpIndex is set, the selected goods row and its "upnumber" are
                    // saved so that gifts edited in Grid can be tied to it. The number falls back
                    // to 0 when isUpNull reports an empty selection.
                    if (isSaveUpIndex)
                    {
                        tmpGridData = GridUp.SelectedRowData;
                        tmpGridUpindex = isUpNull(GridUp.SelectedRowData) ? 0 : GridUp.SelectedRowData.GetValue<int>("upnumber", 0);
                    }

                    // Ensures GridUp has a selected row. Any exception in this block is swallowed,
                    // so editing still begins.
                    if (GridUp.SelectedRowIndex == -1)
                    {
                        GridUp.SelectedRowIndex = 0;
                    }
                }
                catch { }
            }
        }



        /// <summary>
        /// Marks the bill as changed and decides whether the condition controls may be edited. They
        /// are enabled only when the grid is empty, the bill is open in Appear or Modify state,
        /// and, for patterns other than 8, the Total box is blank or 0. For example, a Total of 5
        /// disables them even on an empty grid.
        /// </summary>
        internal void DoTotalChange(object sender, EventArgs e)
        {
            saveTag = true;

            if (PromoPattern != 8)
            {
                // A blank Total is tested first, so double.Parse is reached only when the box has
                // text.
                if (Form.Total.Text == "" || double.Parse(Form.Total.Value.ToString()) == 0)
                {
                    if (GridIsEmpty())
                    {
                        if (billOpenState == BillOpenState.Appear || billOpenState == BillOpenState.Modify)
                        {
                            SetCondEnabled(true);
                        }
                        else
                        {
                            SetCondEnabled(false);
                        }
                    }
                    else
                    {
                        SetCondEnabled(false);
                    }
                }
                else
                {
                    SetCondEnabled(false);
                }
            }
            else
            {
                if (GridIsEmpty())
                {
                    if (billOpenState == BillOpenState.Appear || billOpenState == BillOpenState.Modify)
                    {
                        SetCondEnabled(true);
                    }
                    else
                    {
                        SetCondEnabled(false);
                    }
                }
                else
                {
                    SetCondEnabled(false);
                }
            }
        }

        //打印 报表字段生成        
        private void DoPrintReportGetMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            // Registers the composed header fields. The pattern-specific fields added below must
            // match the keys filled into e.Data at the end.
            e.AddMasterField("审核人/反审核人", "audit", true);
            e.AddMasterField("终止人/恢复人", "stop", true);
            e.AddMasterField("促销日期", "data", true);
            e.AddMasterField("促销时间", "time", true);
            e.AddMasterField("促销周期", "cycle", true);
            if (Form.RbBind.IsChecked && (PromoPattern != 8))
            {
                e.AddMasterField("购买" + GetPatternName(), "total", true);
            }

            if (PromoPattern == 8)
            {
                e.AddMasterField("买满数量", "lbtnqty", true);
                e.AddMasterField("买满金额", "lbtntotal", true);
                e.AddMasterField("减免类型", "radtype", true);
            }

            e.Data = e.Data ?? new HashObject();

            // The original audit, stop, date and time controls are hidden from the report because
            // their combined text is written into the fields above.
            var audit = Form.FindControl<TextLabel>("AuditName");
            audit.ReportVisible = false;
            e.Data["audit"] = audit.Label + audit.Text;
            var stop = Form.FindControl<TextLabel>("StopName");
            stop.ReportVisible = false;
            e.Data["stop"] = stop.Label + stop.Text;

            Form.StartDate.ReportVisible = false;
            Form.StartTime.ReportVisible = false;
            Form.EndDate.ReportVisible = false;
            Form.EndTime.ReportVisible = false;

            // Dates are cut to yyyy-MM-dd and joined with "到". For example, a start of 2020-01-01
            // and an end of 2020-01-31 give "2020-01-01到2020-01-31".
            e.Data["data"] = DateTime.Parse(Form.StartDate.Value.ToString()).ToString("yyyy-MM-dd") + "到" + DateTime.Parse(Form.EndDate.Value.ToString()).ToString("yyyy-MM-dd");
            e.Data["time"] = Form.StartTime.Value.ToString() + "到" + Form.EndTime.Value;

            //促销周期
            switch (Form.DayWeek.SelectedIndex)
            {
                case 0:
                    e.Data["cycle"] = "每天";
                    break;
                case 1:
                    //每周
                    var sb = new StringBuilder();
                    string strVchCycle = "";
                    if (Form.Sunday.IsChecked)
                    {
                        sb.Append("周日、");
                    }
                    if (Form.Monday.IsChecked)
                    {
                        sb.Append("周一、");
                    }
                    if (Form.Tuesday.IsChecked)
                    {
                        sb.Append("周二、");
                    }
                    if (Form.Wednesday.IsChecked)
                    {
                        sb.Append("周三、");
                    }
                    if (Form.Thursday.IsChecked)
                    {
                        sb.Append("周四、");
                    }
                    if (Form.Friday.IsChecked)
                    {
                        sb.Append("周五、");
                    }
                    if (Form.Saturday.IsChecked)
                    {
                        sb.Append("周六、");
                    }
                    strVchCycle = sb.ToString().TrimEnd(new char[] { '、' });
                    if (string.IsNullOrEmpty(strVchCycle))
                    {
                        e.Data["cycle"] = "";
                    }
                    else
                    {
                        e.Data["cycle"] = "每周" + strVchCycle;
                    }
                    break;
                case 2:
                    //每月
                    if (Form.MonthDay.IsChecked)
                    {
                        string strValue = Form.MonthDayValue.Text;
                        e.Data["cycle"] = string.IsNullOrEmpty(strValue) ? "" : "每月" + strValue;
                    }
                    else
                    {
                        string strValue1 = Form.MonthWeekValueWeek.Text;
                        string strValue2 = Form.MonthWeekValueDay.Text;
                        e.Data["cycle"] = (string.IsNullOrEmpty(strValue1) || string.IsNullOrEmpty(strValue2)) ? "" : "每月" + strValue1 + strValue2;
                    }
                    break;
            }

            if (Form.RbBind.IsChecked && (PromoPattern != 8))
            {
                e.Data["total"] = Form.Total.Text.Trim();
            }
            if (PromoPattern == 8)
            {
                e.Data["lbtnqty"] = Form.LBtnQty.Text.Trim();
                e.Data["lbtntotal"] = Form.LBtnTotal.Text.Trim();
                e.Data["radtype"] = Form.Radlow.IsChecked ? Form.Radlow.Text : Form.RadUp.Text;
            }
        }

        //初始化明细列表信息
        protected void doInitDetailList(object sender, ReportInitDetailListEventArgs e)
        {
            // Rebuilds the report's detail columns and rows. Outside pattern 8, the goods columns
            // depend on PromoCount and RbBind, while the gift columns are always added.
            if (PromoPattern != 8)
            {
                e.ClearDetailFields();
                // PromoCount 0 shows only the purchase amount. PromoCount 1 shows the goods code
                // and name, the unit for pattern 2, and a quantity or amount column when not in
                // bind mode.
                if (PromoCount == 0)
                {
                    e.AddDetailField("购买金额", "qty", true);
                }
                //促销项目和促销整单不要
                else if (PromoCount == 1)
                {
                    e.AddDetailField("商品编号", "pusercode", true);
                    e.AddDetailField("商品全名", "pfullname", true);
                    //数量促销的的时候有商品单位
                    if (PromoPattern == 2)
                    {
                        e.AddDetailField("商品单位", "uname", true);
                    }
                    //促销项目和促销其他促销方式的时候有购买金额和购买数量
                    if (Form.RbBind.IsChecked == false)
                    {
                        if (PromoPattern == 2) //数量促销
                        {
                            e.AddDetailField("购买数量", "qty", true);
                        }
                        else
                        {
                            e.AddDetailField("购买金额", "qty", true);
                        }
                    }
                }
                e.AddDetailField("赠品编号", "gpusercode", true);
                e.AddDetailField("赠品全名", "gpfullname", true);
                if (CarpaClient.SysData.TraDevVersion == 4)
                {
                    e.AddDetailField("口味编号", "gkwusercode", true);
                    e.AddDetailField("口味全名", "gkwfullname", true);
                }
                e.AddDetailField("单位", "guname", true);
                e.AddDetailField("加值额", "addtotal", true);
                e.AddDetailField("赠送数量", "giftqty", true);
                e.AddDetailField("赠品规格", "gstandard", true);
                e.AddDetailField("赠品型号", "gtype", true);

                //遍历赠品和商品列表，生成新的list填充列表（注意：需要根据赠品的upindex来定位mstr中的促销数量属性）
                var mstr = new HashObjectList();
                //报表 促销数量处理
                if (!Form.RbBind.IsChecked)
                {
                    // In single-item mode, each goods row is followed by the gift rows whose
                    // "upindex" equals its "upnumber". Gift fields are copied to the g-prefixed
                    // keys so that goods and gift columns can share one row list. For example, a
                    // goods row with upnumber 3 is followed by every gift tagged upindex 3.
                    var data = GetList(GridUp.SaveData(), true);
                    var data1 = GetList(resultList, false);
                    foreach (IHashObject item in data)
                    {
                        var index = item.GetValue<int>("upnumber", 0);
                        mstr.Add(item);

                        foreach (IHashObject list in data1)
                        {
                            var index1 = list.GetValue<int>("upindex", 0);

                            if (index == index1)
                            {
                                var data2 = new HashObject();
                                data2["gpusercode"] = list.GetValue<string>("pusercode");
                                data2["gpfullname"] = list.GetValue<string>("pfullname");
                                if (CarpaClient.SysData.TraDevVersion == 4)
                                {
                                    data2["gkwusercode"] = list.GetValue<string>("kwusercode");
                                    data2["gkwfullname"] = list.GetValue<string>("kwfullname");
                                }
                                data2["guname"] = list.GetValue<string>("uname");
                                data2["giftqty"] = list.GetValue<decimal>("giftqty");
                                data2["addtotal"] = list.GetValue<decimal>("addtotal");
                                data2["gstandard"] = list.GetValue<string>("standard");
                                data2["gtype"] = list.GetValue<string>("type");
                                mstr.Add(data2);
                            }
                        }
                    }
                }
                else
                {
                    //打印问题
                    var data = GetList(GridUp.SaveData(), true);
                    foreach (IHashObject item in data)
                    {
                        mstr.Add(item);

                    }

                    var data1 = GetList(Grid.SaveData(), true);
                    foreach (IHashObject item in data1)
                    {
                        var data2 = new HashObject();
                        data2["gpusercode"] = item.GetValue<string>("pusercode");
                        data2["gpfullname"] = item.GetValue<string>("pfullname");
                        data2["guname"] = item.GetValue<string>("uname");
                        data2["giftqty"] = item.GetValue<decimal>("giftqty");
                        data2["addtotal"] = item.GetValue<decimal>("addtotal");
                        data2["gstandard"] = item.GetValue<string>("standard");
                        data2["gtype"] = item.GetValue<string>("type");
                        mstr.Add(data2);
                    }
                }
                e.List = mstr;
            }
            else
            {
                //键位促销。商品定义界面带出
                e.ClearDetailFields();
                e.AddDetailField("商品编号", "pusercode", true);
                e.AddDetailField("商品全名", "pfullname", true);
                e.AddDetailField("商品规格", "standard", true);
                e.AddDetailField("商品型号", "type", true);
                e.AddDetailField("商品单位", "uname", true);
                e.AddDetailField("零售价", "retailprice", true);
                e.AddDetailField("备注", "comment", true);
                var mstr = new HashObjectList();
                var data = GetList(GridUp.SaveData(), true);
                foreach (IHashObject item in data)
                {
                    mstr.Add(item);
                }

                e.List = mstr;
            }
        }

        private void GridUp_SelectedRowDeleting(object sender, CancelEventArgs e)
        {
            // Before a goods row is removed, every gift in resultList whose "upindex" matches its
            // "upnumber" is dropped. The loop runs backwards so that removing an entry does not
            // skip the next one. Grid is then unbound so it no longer shows the removed gifts.
            var rowData = GridUp.SelectedRowData;
            if (rowData == null || rowData.Count == 0)
            {
                return;
            }

            //删除对应的复选项
            for (var i = resultList.Count - 1; i >= 0; i--)
            {
                if (resultList[i].GetValue<int>("upindex") == rowData.GetValue<int>("upnumber", 0))
                {
                    resultList.Remove(resultList[i]);
                }
            }

            //刷新列表
            Form.Grid.DataSource = null;
        }


        /// <summary>
        /// In bind mode, removing the last goods row also clears every gift, because bind gifts
        /// belong to the whole group. The current rows are stored through SaveToRecord in every
        /// case.
        /// </summary>
        internal void GridRowDeleted(object sender, EventArgs e)
        {
            if (Form.RbBind.IsChecked)
            {
                var data = GridUp.SaveData();
                if (data == null || data.Count <= 0)
                {
                    resultList.Clear();
                    Grid.DataSource = new System.Collections.ArrayList();
                }
            }
            SaveToRecord();
        }

        /// <summary>
        /// PromoCount 0 gives the whole-bill title. PromoCount 1 gives the bind or single-item
        /// title, or the generic title for pattern 8. Any other value also gives the generic title.
        /// </summary>
        public string GetTitle()
        {
            switch (PromoCount)
            {
                case 0:
                    return "POS整单赠品促销";
                case 1:
                    if (PromoPattern != 8)
                    {
                        return Form.RbBind.IsChecked ? "POS捆绑赠品促销" : "POS单品赠品促销";
                    }
                    return "POS赠品促销";
                default:
                    return "POS赠品促销";
            }
        }

        //促销方式、促销条件切换
        internal void DoPromoPatternChange(object sender, EventArgs e)
        {
            //处理促销整单 和 促销商品的选中状态（选择改变是调用，促销方式 == 促销整单，选中促销整单 ;促销方式 == 促销商品，选择促销商品）
            PromoCount = (Form.Bill.IsChecked && (PromoPattern != 8)) ? 0 : 1;
            Form.Title = GetTitle();
            SetIsBindExplain();
            // Unlike rbAllClick, InitGridFields runs here even on the first load.
            InitGridFields();
            //促销方式改变，需要改变打印标题
            Form.PrintReport.ReportName = GetTitle() + Form.PromoPattern.Text;
        }


        /// <summary>
        /// Recomputes PromoCount and the grid heights with the same rules as SetIsBindExplain, then
        /// runs SetIsBindExplain so the labels and panels follow. It also resets the title, the
        /// field setup after the first load, the footer and the report name.
        /// </summary>
        public void rbAllClick(object sender, EventArgs e)
        {
            if (PromoPattern != 8)
            {
                PromoCount = (Form.Bill.IsChecked && (PromoPattern != 8)) ? 0 : 1;
                Form.GridUp.Height = PromoCount == 0 ? 150 : 0;
                Form.GridUp2.Height = PromoCount != 0 ? 150 : 0;
                Form.Grid.Height = 150;
            }
            else
            {
                PromoCount = (Form.Bill.IsChecked && (PromoPattern != 8)) ? 0 : 1;
                Form.GridUp.Height = PromoCount == 0 ? 300 : 0;
                Form.GridUp2.Height = PromoCount != 0 ? 300 : 0;
                Form.Grid.Height = 0;
            }
            Form.Title = GetTitle();
            Form.PageTitle.Text = Form.Title;
            SetIsBindExplain();
            if (!isFirstLoad)
            {
                InitGridFields();
            }

            GridUp.ShowFooter = !Form.RbBind.IsChecked;
            Form.PrintReport.ReportName = GetTitle() + Form.PromoPattern.Text;
        }

        internal void RabbitClick(object sender, EventArgs e)
        {
            // Changing the radio choice only marks the bill as needing to be saved.
            saveTag = true;
        }
    }
}
