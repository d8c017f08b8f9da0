/*
 * Lists remaining physical stock in a report grid whose columns depend on SysData.TraDevVersion.
 * InitPage adds warehouse and location labels, a merge/split batch radio list, a zero-quantity
 * filter and two detail buttons. The radio list and the filter write "memo" and "filter" into
 * PageParams and refresh the grid pager with them. Before each bind and after each grid reset,
 * column visibility is recomputed from "memo". Double-clicking a row or using the buttons reads
 * the selected row and opens a modal input step, whose OK opens a detail page in MDI.
 */
using System;
using System.Collections.Generic;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using System.Windows;

namespace CarpaClient.Report
{
    /// <summary>
    /// 实物库存余量表的列表页面
    /// </summary>
    public class PhysicalRemainingList : ReportPage<PhysicalRemainingListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            MainForm.Grid.ConfigID = 1086;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Report;
        }

        public override int Limit()
        {
            return 751;
        }

        /// <summary>
        /// Version 4 adds location columns after the product code and name, version 2 adds fields
        /// through AddpgDetailField, and version 3 adds serial number fields; every other column is
        /// added in all versions.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid"));
            if (SysData.TraDevVersion == 4)
            {
                columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid"));
            }

            columns.Add(HHColumn.PtypeColumn("basebarcode,unit2", "", "ptypeid"));
            if (SysData.TraDevVersion == 2)
            {
                ReportCommon.AddpgDetailField(columns, "");
            }

            if (SysData.TraDevVersion == 3)
            {
                ReportCommon.AddSNGridField(columns);
            }

            columns.Add(HHColumn.QtyColumn("库存数量", "qty"));
            // The flag is true only in version 1, which is also the only version in which
            // SetSideColVisible toggles this column by "memo".
            columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1));
            columns.Add(HHColumn.TextColumn("辅助数量", "unitqty"));
            columns.Add(HHColumn.TextColumn("辅助数量1", "unitqty1"));
            columns.Add(HHColumn.TextColumn("辅助数量2", "unitqty2"));
            columns.Add(HHColumn.TextColumn("批号", "jobnumber"));
            columns.Add(HHColumn.DateColumn("生产日期", "outfactorydate"));
            columns.Add(HHColumn.BillUsefulEndDateColumn("有效期至", "usefulenddate"));
            columns.Add(HHColumn.IntColumn("自增ID", "goodsorderid", false));
            columns.Add(HHColumn.IntColumn("Ucode", "Ucode", false));
            return columns;
        }

        /// <summary>
        /// 获取帮助文件名
        /// </summary>
        /// <returns></returns>
        public override string HelpFileName()
        {
            return "实物库存余量表";
        }

        /// <summary>
        /// Every control is added both to MainForm.Controls and to a layout region. The names set
        /// here (KLable, SLLable, Rbl, Filter, sndetail) are the keys that later FindControl calls
        /// use, so they must stay in step.
        /// </summary>
        protected override void InitPage()
        {
            Form.Title = "实物库存余量列表";
            MainForm.PageTitle.Text = Form.Title;
            MainForm.PrintReport.ReportName = Form.Title;
            TextLabel tls = new TextLabel();
            tls.Text = "";
            tls.Label = "仓库:";
            tls.Width = 150;
            tls.Name = "KLable";
            MainForm.Controls.Add(tls);
            MainForm.ThirdLeft.Items.Add(tls);
            TextLabel tls2 = new TextLabel();
            tls2.Text = "";
            tls2.Label = "货位:";
            tls2.Width = 150;
            tls2.Name = "SLLable";
            MainForm.Controls.Add(tls2);
            MainForm.ThirdLeft.Items.Add(tls2);

            // Merging batches has Value 1 and splitting has Value 0; GetMemoValue copies the
            // chosen Value into PageParams["memo"].
            RadioButtonList rbl = new RadioButtonList();
            rbl.Name = "Rbl";
            rbl.Label = "查询方式：";
            rbl.LayoutDirection = LayoutDirection.Horizontal;
            rbl.Change += new EventHandler(GetMemoValue);
            ListItem item1 = new ListItem();
            item1.Text = "合并批次";
            item1.Value = 1;
            rbl.Items.Add(item1);
            ListItem item2 = new ListItem();
            item2.Text = "拆分批次";
            item2.Value = 0;
            rbl.Items.Add(item2);
            MainForm.Controls.Add(rbl);
            MainForm.ThirdLeft.Items.Add(rbl);

            DropDownEdit  dpe = new DropDownEdit();
            dpe.Label = "过滤";
            dpe.Name = "Filter";
            dpe.SelectedIndex = 0;

            dpe.DropDownStyle = DropDownStyle.DropDownList;
            dpe.Width = 150;
            // The handler stores the selected index, not the item Value; the two match because
            // items with Values 0, 1 and 2 are added in that order.
            dpe.Change += (s, e) =>
            {
                int num = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
                PageParams["filter"] = num;
                // The refresh re-queries with the updated PageParams, and its callback returns
                // focus to the filter.
                MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams, () =>
                        {
                            MainForm.FindControl<DropDownEdit>("Filter").Focus();
                        });
            };
            ListItem item3 = new ListItem();
            item3.Text = "全部显示";
            item3.Value = 0;
            dpe.Items.Add(item3);

            ListItem item4 = new ListItem();
            item4.Text = "不显示数量为0的行";
            item4.Value = 1;
            dpe.Items.Add(item4);

            ListItem item5 = new ListItem();
            item5.Text = "只显示数量为0的行";
            item5.Value = 2;
            dpe.Items.Add(item5);

            MainForm.Controls.Add(dpe);
            MainForm.ThirdRight.Items.Add(dpe);

            GraspButton bt = new GraspButton();
            bt.Text = "库存明细";
            bt.Name = "GetPhysicalDetail";
            bt.Click += new EventHandler(DoPhysicalDetail);
            MainForm.Controls.Add(bt);
            MainForm.BottomLeft.Items.Add(bt);

            GraspButton bt2 = new GraspButton();
            // Version 3 shows "序列号"; otherwise the text is SysData.KwTypeName followed by "明细". In
            // version 4, SetKwColVisible later sets this button's visibility from "memo".
            bt2.Text = SysData.TraDevVersion == 3 ? "序列号" : SysData.KwTypeName + "明细";
            bt2.Name = "sndetail";
            bt2.IsVisible = SysData.TraDevVersion == 3 || SysData.TraDevVersion == 4; //序列号 和 货位管理 系统显示
            bt2.Click += new EventHandler(Dosndetail);
            MainForm.Controls.Add(bt2);
            MainForm.BottomLeft.Items.Add(bt2);

            // BeforeDataBind and AfterReset both re-run the column visibility rules, so they hold
            // after a data load and after a grid reset.
            MainForm.Loaded += new EventHandler(Form_Loaded);
            MainForm.Grid.RowDoubleClick += new EventHandler(DoRowDoubleClick);
            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            MainForm.Grid.AfterReset += new EventHandler(DoGridAfterReset);
        }

        private void Form_Loaded(object sender, EventArgs e)
        {
            UpdateLable();
        }

        /// <summary>
        /// Only rows whose "sonnum" is 0 or missing open the stock detail; a row with a nonzero
        /// sonnum does nothing.
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
            {
                return;
            }
            IHashObject row = MainForm.Grid.SelectedRowData;
            if (row.GetValue<int>("sonnum", 0) == 0)
            {
                DoPhysicalDetail(sender, e);
            }
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            SetKwColVisible();
            SetSideColVisible();
            PageParams.GetValue<int>("UnitMode");
            //辅助单位数量
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqty", "qty", PageParams.GetValue<int>("UnitMode", -1));
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqty1", "qty", 1);
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqty2", "qty", 2);
        }

        /// <summary>
        /// 合并/拆分批次
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void GetMemoValue(object sender, EventArgs e)
        {
            //合并批次为1，拆分批次为0
            PageParams["memo"] = MainForm.FindControl<RadioButtonList>("Rbl").Value;
            // The refresh queries with the new "memo"; DoBeforeBind then applies the matching
            // column visibility.
            MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams, () =>
                    {
                        MainForm.FindControl<XWGrid>("Grid").Focus();
                    });   
        }

        /// <summary>
        /// sn 功能的商品显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void Dosndetail(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) return;
            IHashObject data = MainForm.Grid.SelectedRowData;
            // A row with sonnum above 0 is refused with the given message.
            UIUtils.CheckError(data.GetValue<int>("sonnum", 0) > 0, "类商品，没有序列号");
            if (SysData.TraDevVersion == 3)
            {
                //成本模式  0=N/A; 2=FIFO; 3=YH; 4=LIFO;1=移动平均
                int iCostModel = Convert.ToInt32(AppUtilsClient.GetCostModel(data.GetValue<string>("ptypeid")));
                // Only cost models 0 and 3 pass; for example, model 1 reaches the error.
                if (iCostModel != 0 && iCostModel != 3)
                {
                    UIUtils.CheckError(true, "不是移动加权平均或者手工指定商品，不能进行序列号操作！");
                }
                // The serial number request uses type "1" and takes goodsorderid as a string,
                // defaulting to "0". Warehouse and location come from the page parameters rather
                // than from the row.
                IHashObject param = new HashObject();
                param["type"] = "1"; // 基本
                param["goodsorderid"] = data.GetValue<string>("goodsorderid", "0");
                param["ptypeid"] = data.GetValue<string>("ptypeid", String.Empty);
                param["ktypeid"] = PageParams.GetValue<string>("ktypeid", String.Empty);
                param["sndetailstr"] = String.Empty;
                param["sltypeid"] = PageParams.GetValue<string>("sltypeid", String.Empty);
                param["entermode"] = "InitSL";
                param["IsSLtypeVisible"] = PageParams.GetValue<string>("IsSLtypeVisible", "0");
                ReportCommon.Sn_GetSnShowGoodsDetail("P", param, MainForm.Grid);
            }

            if (SysData.TraDevVersion == 4)
            {
                string ptypeid = data.GetValue<string>("ptypeid", String.Empty);
                int cakwmancode = Convert.ToInt32(AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "cakwmancode").ToString());
                // The product's cached cakwmancode must be 1 before its locations can be viewed.
                if (cakwmancode != 1)
                {
                    UIUtils.CheckError(true, "不是" + SysData.KwTypeName + "商品,不能查看" + SysData.KwTypeName);
                }
                //成本模式  0=N/A; 2=FIFO; 3=YH; 4=LIFO;1=移动平均
                int goodsorderid = data.GetValue<int>("goodsorderid", 0);
                int iCostModel = Convert.ToInt32(AppUtilsClient.GetCostModel(ptypeid));
                // For example, a row with goodsorderid 57 viewed with "memo" 1 (merged batches) is
                // queried with goodsorderid 0, so no single batch is selected.
                if (iCostModel == 0 || PageParams.GetValue<int>("memo") == 1) //采用全月或者合并批次的时候 批次意外其他东西都是ZERO， 意味着合并批次的时候不需要查询出批次信息
                {
                    goodsorderid = 0;
                }

                IHashObject param = new HashObject();
                param["type"] = "0"; // 基本
                param["goodsorderid"] = goodsorderid;
                param["ptypeid"] = data.GetValue<string>("ptypeid", String.Empty);
                param["ktypeid"] = PageParams.GetValue<string>("ktypeid", String.Empty);
                param["cmode"] = "P";
                param["kwstr"] = String.Empty;
                param["writeState"] = "R";
                param["pdmode"] = "PY";
                ReportCommon.Sn_GetKwShowGoodsDetail("P", param, MainForm.Grid);
            }
        }

        internal void DoPhysicalDetail(object sender, EventArgs e)
        {
            // Missing warehouse, product or location ids fall back to "00000" before the
            // IHashObject overload of DisQueryAction is called.
            if (MainForm.Grid.SelectedRowData == null) return;
            IHashObject param = new HashObject();
            param["ktypeid"] = PageParams.GetValue<string>("ktypeid", "00000");
            param["ptypeid"] = MainForm.Grid.SelectedRowData.GetValue<string>("ptypeid", "00000");
            param["kwtypeid"] = MainForm.Grid.SelectedRowData.GetValue<string>("kwtypeid", "00000");
            DisQueryAction(param);
        }

        /// <summary>
        /// 显示商品进销存余量表(单位模式)
        /// </summary>
        private void DisQueryAction(IHashObject param)
        {
            // When the permission check fails, the method returns and nothing is shown.
            if (!LimitUtils.Limit(808, OperatorLimit.View, 1)) return;
            string ptypeid = param.GetValue<string>("ptypeid", string.Empty);
            string ktypeid = param.GetValue<string>("ktypeid", string.Empty);
            string kwtypeid = param.GetValue<string>("kwtypeid", string.Empty);


            // The detail page opens only from the OK handler of this modal input step, which is
            // set to mixed data mode with a unit label.
            var action = new InputBasePageAction();
            var mode = new InputMode();
            mode.DataMode = InputDataMode.Mix;
            mode.Lable.Add(InputUnit.Unit);
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender, e) =>
            {
                var recordList = new PhysicalDetail();
                // The input result object itself becomes the detail page's parameters. It must
                // contain a "lable" list, because Add is called on that list directly.
                recordList.PageParams = action.result;

                List<InputUnit> lable = recordList.PageParams.GetValue<List<InputUnit>>("lable", null);
                lable.Add(InputUnit.Qty);
                // Display names for the product and the warehouse are read from the base-info
                // cache using the ids captured from the row.
                recordList.PageParams["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "pfullname");
                lable.Add(InputUnit.Wh);
                recordList.PageParams["kfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "kfullname");
                recordList.PageParams["lable"] = lable;
                recordList.PageParams["mode"] = "P";//模式:前显
                recordList.PageParams["ptypeid"] = ptypeid; //商品代码
                recordList.PageParams["ktypeid"] = ktypeid; //仓库代码
                recordList.PageParams["kwtypeid"] = kwtypeid; //货位代码
                recordList.PageParams["vchtype"] = "0"; //单据类型
                recordList.PageParams["atypeid"] = String.Empty; //往来单位
                recordList.PageParams["period"] = SysData.Period;
                recordList.PageParams["operator"] = UserInfo.UserID;
                recordList.PageParams["operatorid"] = UserInfo.UserID;
                recordList.ExecuteMDI();
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// Follows the same modal flow but checks permission 753, opens TfrmPhysicalDetail, and
        /// adds no display names or lable entries.
        /// </summary>
        private void DisQueryAction(string ktypeid, string ptypeid, string kwtypeid = "")
        {
            if (!LimitUtils.Limit(753, OperatorLimit.View, 1)) return;
            var action = new InputBasePageAction();
            var mode = new InputMode();
            mode.DataMode = InputDataMode.Mix;
            mode.Lable.Add(InputUnit.Unit);
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender, e) =>
            {
                var recordList = new TfrmPhysicalDetail();
                recordList.PageParams = action.result;

                recordList.PageParams["mode"] = "P";//模式:前显
                recordList.PageParams["ptypeid"] = ptypeid; //商品代码
                recordList.PageParams["ktypeid"] = ktypeid; //仓库代码
                recordList.PageParams["kwtypeid"] = kwtypeid; //货位代码
                recordList.PageParams["vchtype"] = "0"; //单据类型
                recordList.PageParams["atypeid"] = String.Empty; //往来单位
                recordList.PageParams["period"] = SysData.Period;
                recordList.PageParams["operator"] = UserInfo.UserID;
                recordList.ExecuteMDI();
            };
            action.ExecuteModal();
        }

        private void UpdateLable()
        {
            string ktypeid = PageParams.GetValue<string>("ktypeid");
            // An empty ktypeid is looked up as "00000"; a null one is passed through unchanged.
            MainForm.FindControl<TextLabel>("KLable").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid == "" ? "00000" : ktypeid, "kfullname").ToString();
            string sltypeid = PageParams.GetValue<string>("sltypeid", "");
            MainForm.FindControl<TextLabel>("SLLable").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeid == "" ? "00000" : sltypeid, "slfullname").ToString();
            // The location label is visible only when IsKtypeUseSL returns 1 for the raw ktypeid.
            MainForm.FindControl<TextLabel>("SLLable").IsVisible = AppUtilsClient.IsKtypeUseSL(ktypeid)==1;
        }

        internal void DoGridAfterReset(object sender, EventArgs e)
        {
            SetKwColVisible();
            SetSideColVisible();
        }

        /// <summary>
        /// Only in version 4: the location columns show only when "memo" is "0" (split batches),
        /// and the sndetail button shows otherwise. Before any "memo" is set, the value is empty,
        /// so the columns are hidden and the button is shown.
        /// </summary>
        private void SetKwColVisible()
        {
            if (SysData.TraDevVersion != 4) return;
            Column kwCol = MainForm.Grid.FindColumn("$kwtype" + "$" + "kwtypeid");
            if (kwCol != null)
            {
                kwCol.DesignVisible = PageParams.GetValue<string>("memo", string.Empty) == "0";
            }
            Column FNuCol = MainForm.Grid.FindColumn("kwtypeid_" + "kwusercode");
            if (FNuCol != null)
            {
                FNuCol.IsVisible = PageParams.GetValue<string>("memo", string.Empty) == "0";
            }
            Column FNaCol = MainForm.Grid.FindColumn("kwtypeid_" + "kwfullname");
            if (FNaCol != null)
            {
                FNaCol.IsVisible = PageParams.GetValue<string>("memo", string.Empty) == "0";
            }
            MainForm.FindControl<Button>("sndetail").IsVisible = PageParams.GetValue<string>("memo", string.Empty) != "0";
        }

        /// <summary>
        /// Only in version 1, sideqty is hidden when "memo" is "0". No null check is needed because
        /// AppendGridColumns always adds this column.
        /// </summary>
        private void SetSideColVisible()
        {
            if (SysData.TraDevVersion != 1) return;
            Column sideQtyCol = MainForm.Grid.FindColumn("sideqty");
            sideQtyCol.IsVisible = PageParams.GetValue<string>("memo", string.Empty) != "0";
        }
    }
}
