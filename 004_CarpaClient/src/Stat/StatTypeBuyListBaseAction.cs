/*
 * Drives the purchase statistics list, grouped by product when inputType is "G" and by unit
 * otherwise, and serves as the starting point for detail, line, monthly and drill-down pages. The
 * query dialog's Ok handler copies the chosen conditions into PageParams and refreshes the grid,
 * so later handlers find inputType and chkPf there or on the form. Bill type, unit, zero-display
 * and query changes each refresh the grid pager with new parameters. Each drill-down clones the
 * pager's query parameters or reads the selected row before handing them to the next action.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using SelneFen.Stat;

namespace CarpaClient.Stat
{
    public class StatTypeBuyListBaseAction : ReportBasePager<StatTypeBuyListBaseForm, CarpaServer.Stat.Proxy.StatTypeBuyListBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // With inputType "J" the unit switch and the unit and assist columns are hidden, and
            // the pty caption is fixed to base currency and base unit; the default "B" and any
            // other value keep them.
            string inputType = PageParams.GetValue("inputType", "B");

            if (inputType == "J")
            {
                Form.unit.IsVisible = false;
                Form.pty.Text = "本位币 基本单位";
                Form.pty.ReportField = "报表注释";
                Form.grid.FindColumn("assistantfullname").IsVisible = false;
                Form.grid.Columns["baseunitfullname"].IsVisible = false;
                Form.grid.Columns["unitfullname"].IsVisible = false;
                Form.grid.Columns["unitRelation"].IsVisible = false;
                Form.grid.Columns["customassist"].IsVisible = false;
            }

        }
        public override bool ExportLimit()
        {
            // Only "G" checks the goods rights; every other inputType, "J" included, checks the
            // supplier rights. PageParams must hold inputType here.
            return PageParams["inputType"].ToString() == "G" ? Limit.LIMIT_GOODS_BUY_STAT_EXPORT : Limit.LIMIT_SUPPLY_BUY_STAT_EXPORT;
        }

        public override bool PrintLimit()
        {
            return PageParams["inputType"].ToString() == "G" ? Limit.LIMIT_GOODS_BUY_STAT_PRINT : Limit.LIMIT_SUPPLY_BUY_STAT_PRINT;
        }

        /// <summary>
        /// 点击单个的时候触发此事件
        /// </summary>
        public void doSaleTotalDetail(object sender, System.EventArgs e)
        {
            // inputType is read from the form while the other parameters come from the pager, so
            // both must already reflect the last query.
            string inputType = Form.SaveData().GetValue<string>("inputType", string.Empty);
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(BuySummaryDetailedAction));
            IHashObject hash = Form.grid.Pager.QueryParams.Clone();
            hash["chkPe"] = "0"; //因为此处为"点击进入商品采购汇总统计列表"时调用的action，因此将chkPe参数强制设置为0
            hash["chkRed"] = "0"; //因为此处为"点击进入商品采购汇总统计列表"时调用的action，因此将chkRed参数强制设置为0
            hash["delView"] = "0"; //因为此处为"点击进入商品采购汇总统计列表"时调用的action，因此将delView参数强制设置为0
            hash["parid"] = hash["typeidIndex"];
            hash["atypeid"] = "";
            //把单据类型也放到Hash对象中返回给下个页面
            hash.CopyTo(action.PageParams);
            // billType and parid are set after the copy, so they override the copied values: the
            // target gets the form's current bill type and parid equal to ptypeid for "G" or
            // btypeid otherwise.
            action.PageParams["billType"] = ((EditControl)Form.billType).Value;

            if (inputType == "G")
            {
                action.PageParams["parid"] = hash["ptypeid"];
            }
            else
            {
                action.PageParams["parid"] = hash["btypeid"];
            }
            action.ExecuteMDI();
        }

        /// <summary>
        /// 点击数量或金额时触发此事件
        /// </summary>
        public void doShowDetail(object sender, System.EventArgs e)
        {
            string inputType = Form.SaveData().GetValue<string>("inputType", string.Empty);

            // The row field used to locate the detail is ptypeid for products and dealbtypeid for
            // units; the second key is always typeno.
            string src = "";
            if (inputType == "G")
            {
                src = "ptypeid";
            }
            else
            {
                src = "dealbtypeid";
            }
            
            new DetailTwoTraveler(src, "typeno").ShowDetail(Form.grid, Plug.ObjectFactory.Create<PageAction>(typeof(StatTypeBuyDetailBaseAction)), Form.Action);
        }
        /// <summary>
        /// 点击明细查询按钮时触发此事件
        /// </summary>
        public void doShowLine(object sender, System.EventArgs e)
        {
            string inputType = Form.SaveData().GetValue<string>("inputType", string.Empty);
            // The product line starts from the root "00000", while the unit line passes an empty
            // root and keys on dealbtypeid.
            if (inputType == "G")
            {
                new LineTwoTraveler("ptype", "typeidIndex", "typeno", "00000").ShowLine(Form.grid, Plug.ObjectFactory.Create<PageAction>(typeof(StatTypeBuyLineBaseAction)));
            }
            else
            {
                new LineTwoTraveler("btype", "dealbtypeid", "typeno", "").ShowLine(Form.grid, Plug.ObjectFactory.Create<PageAction>(typeof(StatTypeBuyLineBaseAction)));
            }
        }

        public void doMonth(object sender, System.EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;

            // Nothing happens without a selected row.
            if (data == null) return;
            IHashObject hashParams = Form.grid.Pager.QueryParams.Clone();

            // dType stays empty for any inputType other than "G" or "J".
            string inputType = hashParams.GetValue("inputType", string.Empty);
            string dType = "";
            switch (inputType)
            {
                case "G":
                    dType = "ptype";
                    break;
                case "J":
                    dType = "btype";
                    break;
                default: break;
            }

            PageAction pa = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.ShowLineConditionAction));
            pa.PageParams.Add("dbname", dType);
            pa.PageParams.Add("typeid", data["typeno"]);
            pa.PageParams.Add("billtype", ((EditControl)Form.billType).Value);

            Form popup = pa.Form;

            pa.ExecuteModal();
            popup.Ok += (senderObj, eCancel) =>
            {
                // The handler uses the parameters cloned at click time, so conditions changed
                // later do not reach the month page. intvalue 1 starts from the root "00000";
                // otherwise the selected row's typeno is used.
                PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(StatTypeMonthWaveListBaseAction));
                IHashObject hash = popup.SaveData();
                int intvalue=hash.GetValue<int>("intvalue",0);    //明细到商品
                if (intvalue == 1)
                {
                    hashParams["parid"] = "00000";
                }
                else
                {
                    hashParams["parid"] = data.GetValue<string>("typeno", string.Empty);
                }
                hashParams["flag"] = "buy";
                hashParams["billType"] = ((EditControl)Form.billType).Value;//将单据类型参数传给目标页面
                action.PageParams = hashParams;
                action.ExecuteMDI();               
            };
        }
        /// <summary>
        /// 点击选择单据类型时调用此方法
        /// </summary>
        public void doBillType(object sender, System.EventArgs e)
        {
            IHashObject hash = Form.SaveData();
            string chvBilltype = string.Empty;
            string billName = string.Empty;
            string billType = hash.GetValue<string>("billType");
            // ServerContext must hold a bool under isnot2s for this cast to succeed.
            bool isnot2s = (bool)ServerContext["isnot2s"];//标识是否是2.0版本 
            chvBilltype = "34,6";//单据类型值
            billName = "采购入库单,采购退货单";//采购入库单的物理对应类型为34,采购退货单的物理对应类型为6
            if (isnot2s)
            {
                chvBilltype = "34,6,161,145";
                billName = "采购入库单,采购退货单,采购换货单,受托代销结算单";
            }
            // An empty selection preselects every name in the list built so far. The estimate bill
            // names appended below are offered but not preselected: with isnot2s false and
            // invoicing on, the codes become 34,6,400,401,404, while only the two purchase names
            // are preselected.
            if (billType == "") {
                billType = billName;
            }
            if (SysData.IsInvoice)
            {
                //暂估单
                chvBilltype += ",400,401,404";
                billName += ",暂估入库单,暂估退货单,采购暂估开票";
            }
 
            
            // Codes and names are passed as parallel comma lists and must stay in the same order.
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.BillConfigAction));
            action.PageParams.Add("selectBillType", billType);
            action.PageParams.Add("billType", chvBilltype);
            action.PageParams.Add("billName", billName);

            action.ExecuteModal();
           
            Form popupForm = action.Form;
            popupForm.Ok += (sendForm, eForm) =>
            {
                // The dialog's choice comes back in its PageParams as billType; it is shown on the
                // form and passed to the pager under chvBilltype.
                IHashObject para = popupForm.PageParams;
                IHashObject hashParam = new HashObject();
                Form.billType.Value = para["billType"];
                para["chvBilltype"] = para["billType"];//单据类型
                Form.grid.Pager.Refresh(para);
            };

        }
        /// <summary>
        /// 数据行向鼠标
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }



        /// <summary>
        /// 第一次绑定数据时运行。
        /// 用途：绑定grid中是否有基本信息
        /// </summary>
        public void doLoading(object sender, System.EventArgs e)
        {
            int i = 0;
            // Both branches add 10 and chkPf adds 1, so ConfigID is 10 or 11; the branches differ
            // only in the base-info type and, for products, in the fields displayed.
            if (PageParams["inputType"].ToString() == "J")
            {
                ((XWBaseInfoColumn)Form.grid.Columns["typeno"]).TypeName = "gtype";
                i += 10;
            }
            else
            {
                ((XWBaseInfoColumn)Form.grid.Columns["typeno"]).TypeName = "ptype";
                //只有信息版需要
                if (!Form.grid.AllowXiWa)
                    ((XWBaseInfoColumn)Form.grid.Columns["typeno"]).DisplayFields = "usercode,fullname,standard,type,area";
                else
                    ((XWBaseInfoColumn)Form.grid.Columns["typeno"]).DisplayFields = "usercode,fullname";

                i += 10;
            }

            i += PageParams.GetValue<bool>("chkPf", false) ? 1 : 0;
            Form.grid.ConfigID = i;
        }
        public StatTypeBuyListBaseAction(StatTypeBuyListBaseForm form)
            : base(form)
        {
        }

        public StatTypeBuyListBaseAction()
        {
        }

        protected override StatTypeBuyListBaseForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StatTypeBuyListBaseForm>("Stat/StatTypeBuyListBase.gaml");
        }



        /// <summary>
        /// 点击查询按钮时调用此方法
        /// </summary>
        public void doGridPagerRefresh(object sender, System.EventArgs e)
        {
            IHashObject hash = new HashObject();
            // The query dialog receives only notre set to 1 and the current inputType.
            hash["notre"] = 1;
            hash["inputType"] = Form.SaveData().GetValue<string>("inputType", string.Empty);

            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(QueryTypeBuyInputAction));
            action.PageParams = hash;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject hashParams = action.Form.SaveData(true, true);
                Form.billType.Value = hashParams["billType"];//为上次保存的模式
                // chkPf is normalised to "1" or "0" before the visibility checks and the refresh
                // use it.
                hashParams["chkPf"] = Convert.ToBoolean(hashParams["chkPf"]) ? "1" : "0";//为上次保存的模式
                Form.grid.FindColumn("advantagetotal").IsVisible = hashParams["chkPf"].ToString() == "1" && (bool)Form.isadvantagetotal.Value;//为上次保存的模式
                // pricetotal needs chkPf "1", a produceName of A8 or V3, and the ispricetotal
                // switch; advantagetotal needs only chkPf "1" and its own switch.
                Form.grid.FindColumn("pricetotal").IsVisible = IfShowPriceTotal(hashParams["chkPf"].ToString()) && (bool)Form.ispricetotal.Value;//上次保存的模式
                Form.lblTitle.Text = "(" + hashParams["startDate"].ToString() + "至" + hashParams["endDate"].ToString() + ")";

                // Copying into PageParams lets ExportLimit, PrintLimit and doLoading see the new
                // inputType and chkPf.
                hashParams.CopyTo(base.PageParams);
                // The two comma lists name the form fields and the server parameters in matching
                // order, eleven each, e.g. startDate with chvStartDate and chkPf with chvPF.
                GridPagerRefresh.doGridPagerRefresh(hashParams, "startDate,endDate,ptypeid,btypeid,etypeid,ktypeid,dtypeid,billType,chkPf,comment,zy", "chvStartDate,chvEndDate,chvPTypeId,chvBTypeId,chvETypeId,chvKTypeId,chvDTypeId,chvBilltype,chvPF,chvComment,chvZY", Form.grid);
            };

        }
        private bool IfShowPriceTotal(string chkPf)
        {
            return chkPf == "1" && (AppUtilsClient.produceName == "A8" || AppUtilsClient.produceName == "V3");
        }
        public void doonchange(object sender, System.EventArgs e)
        {
            IHashObject hash = Form.SaveData();
            // Form.unit.Value must be non-null, since ToString is called on it directly.
            hash["unitconvert"] = Form.unit.Value.ToString();
            Form.grid.Pager.Refresh(hash);
        }

        internal void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            if (e.RowData == null) return;
            // Rows whose deleted value is 1 are drawn in the stop colour; rendering calls without
            // row data are left untouched.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1) e.TextColor = CarpaClient.Base.BaseUtilsClient.stopColor();

        }

        /// <summary>
        /// "显示采购为零"或者"不显示采购为零"按钮的点击事件
        /// </summary>
        internal void doShowZero(object sender, System.EventArgs e)
        {
            //获取是否显示采购为零变量的值
            int showZero = Convert.ToInt32(Form.DisplayZero.Value);

            // DisplayZero toggles between 1 and 0, and the button caption always names what the
            // next click will do.
            if (showZero == 1)
            {
                Form.DisplayZero.Value = 0;
                Form.btnShowZero.Text = "显示采购为零";
            }
            else
            {
                Form.DisplayZero.Value = 1;
                Form.btnShowZero.Text = "不显示采购为零";
            }

            // The pager refresh is given only showzero, read back after the toggle.
            IHashObject hashParams = new HashObject();
            hashParams["showzero"] = Convert.ToInt32(Form.DisplayZero.Value);
            Form.grid.Pager.Refresh(hashParams);
        }
    }
}
