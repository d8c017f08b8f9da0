/*
 * Drives a grid dialog in which a bill's stored-value amount is split across up to twenty member
 * cards. Initialize wires the grid events, optionally seeds one row from the card named in the
 * page parameters, and binds VipMultDataSource to the grid. DoGridBeforeBind and DoTotalChange
 * keep each row's before and after balances in step with its amount. DoVipCard looks a card up
 * through the bill web service and hands the result to a VipCardSelectAction that targets this
 * form. DoOK gathers the rows with a nonzero amount into VipMultDataSource, sums them into
 * ReturnTotal and then calls Form.DoOk.
 */
using System;

using System.Collections;

using System.Collections.Generic;


using System.ComponentModel;


using System.Windows;

using System.Windows.Controls;

using System.Windows.Documents;



using System.Windows.Media.Animation;




using Galbenia.Windows.Controls;

using Galbenia.Windows.Common;

using Galbenia.Windows.Gaml;

using CarpaServer.Common.Proxy;

using Carpa.Collections;

using CarpaServer.Common.Proxy;

using CarpaClient;

namespace CarpaClient.Common
{
    public class VipMultPayAction : PageAction<VipMultPayForm, VipMultPayServiceProxy>
    {
        /// <summary>
        /// Holds the rows handed in before Initialize, to which Initialize may add a seeded row;
        /// DoOK replaces it with a new list of the accepted rows.
        /// </summary>
        public List<IHashObject> VipMultDataSource { get; set; }
        /// <summary>
        /// Sum of the formatted amounts of the rows DoOK accepts; it is 0 if every amount is zero.
        /// </summary>
        public decimal ReturnTotal { get; set; }

        public override void Initialize()
        {
            base.Initialize();

            this.Form.Grid.BeforeDataBind += DoGridBeforeBind;
            this.Form.Grid.CellBeginEdit += DoCellBeginEdit;
            this.Form.Grid.RowDeleted += DoGridRowDeleted;
            this.Form.Grid.RowEnterPress += DoRowEnterPress;

            // Seeding happens only with a positive billsavecardid and no rows passed in, and it is
            // skipped when retailissave is 1.
            int billsavecardid=this.PageParams.GetValue<int>("billsavecardid", 0);
            if ( billsavecardid> 0)
            {
                if (this.VipMultDataSource == null || this.VipMultDataSource.Count == 0)
                {
                    //  有会员储值的单据不加载储值卡刷小票单据
                    if (this.PageParams.GetValue<int>("retailissave", 0) !=1)
                    {
                        IList vipInfo = this.Service.VipInfo((int)billsavecardid);
                        if (vipInfo != null && vipInfo.Count > 0)
                        {
                            // Only the first VipInfo entry is used, and its lssave must be 1 for
                            // the card to be added.
                            IHashObject vipInfoObject = vipInfo[0] as HashObject;
                            if (vipInfoObject.GetValue<int>("lssave", 0) == 1)
                            {
                                IHashObject hashObject = new HashObject();
                                hashObject["vipcardid"] = billsavecardid;
                                hashObject["vipcardno"] = vipInfoObject.GetValue<string>("cardno", string.Empty);
                                // cursave becomes the row's balance_before in DoGridBeforeBind,
                                // and total starts at the full savetotal.
                                hashObject["cursave"] = FormatData.FormatTotal(vipInfoObject.GetValue<decimal>("cursave", 0));
                                hashObject["total"] = FormatData.FormatTotal(this.PageParams.GetValue<decimal>("savetotal", 0));
                                hashObject["vchtype"] = this.PageParams.GetValue<int>("vchtype", 0);

                                if (this.VipMultDataSource == null)
                                {
                                    this.VipMultDataSource = new List<IHashObject>();
                                }
                                this.VipMultDataSource.Add(hashObject);

                            }
                        }
                    }
                }
            }

            if (this.VipMultDataSource != null)
            {
                #region 储值消费
                // With exactly one row, its total is overwritten by savetotal whether the row was
                // seeded or passed in; with two or more rows, the passed totals are kept.
                if (this.VipMultDataSource.Count == 1)
                {
                    decimal total = FormatData.FormatTotal(this.PageParams.GetValue<decimal>("savetotal", 0));

                    (this.VipMultDataSource[0] as HashObject)["total"] = total;
                }

                #endregion
                this.Form.Grid.DataSource = this.VipMultDataSource;
            }

            // Read-only mode blocks editing and hides both buttons and both balance columns;
            // DoVipCard checks the same flag.
            if (this.PageParams.GetValue<bool>("readonly", false))
            {
                this.Form.Grid.IsReadOnly = true;

                this.Form.btnOK.IsVisible = false;
                this.Form.btnVipCard.IsVisible = false;

                this.Form.Grid.FindColumn("balance_before").IsVisible = false;
                this.Form.Grid.FindColumn("balance_after").IsVisible = false;
            }
            
            this.Form.ActiveControl = "btnVipCard";
        }

        internal void DoRowEnterPress(object sender, CancelEventArgs e)
        {
            
            // Enter navigation: from any other column it jumps to total on the same row; from
            // total it moves down, and on the last row it goes to card entry, or to OK once the
            // 20-row limit that DoVipCard enforces is reached.
            if (this.Form.Grid.FocusedColumn == null)
            {
                return;
            }

            ///触发验证
            IList data = this.Form.Grid.SaveData();
            // An empty grid sends focus to the card button so the first card can be entered.
            if (data.Count == 0)
            {
                this.Form.btnVipCard.Focus(true);
                return;
            }

            if (this.Form.Grid.FocusedColumn.DataField == "total")
            {
                if (this.Form.Grid.SelectedRowIndex == data.Count - 1)
                {
                    if (data.Count == 20)
                    {
                        this.Form.btnOK.Focus(true);
                        return;
                    }
                    this.Form.btnVipCard.Focus(true);
                }
                else
                {
                    this.Form.Grid.FocusNextRowColumn("total");
                }
            }
            else
            {
                this.Form.Grid.FocusSelectedRowColumn("total");
            }
        }
        internal void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Only the total column is gated: editing it is cancelled for any row that is not a
            // HashObject or has no vipcardid.
            if (e.Column.DataField != "total")
            {
                return;
            }
            HashObject hashObject = e.RowData as HashObject;
            if (hashObject == null || hashObject.GetValue<int>("vipcardid", 0) == 0)
            {
                e.Cancel = true;
            }
        }

        internal void DoGridBeforeBind(object sender, EventArgs e)
        {
            VchType vchType = (VchType)this.PageParams.GetValue<int>("vchtype", 0);

            IList rowList = this.Form.Grid.DataSource;
            for (int i = 0; i < rowList.Count; i++)
            {
                IHashObject rowData = rowList[i] as HashObject;

                // balance_before copies cursave, and balance_after is balance_before minus total
                // for StoreSaveRed and VipStoreRed, or plus total for any other type. Example:
                // cursave 100 with total 30 gives 70 for those two types and 130 for the rest.
                rowData["balance_before"] = CarpaClient.FormatData.FormatTotal(rowData.GetValue<decimal>("cursave", 0));
                rowData["balance_after"] = vchType == VchType.StoreSaveRed || vchType == VchType.VipStoreRed ? CarpaClient.FormatData.FormatTotal(rowData.GetValue<decimal>("balance_before", 0)) - CarpaClient.FormatData.FormatTotal(rowData.GetValue<decimal>("total", 0)) : CarpaClient.FormatData.FormatTotal(rowData.GetValue<decimal>("balance_before", 0)) + CarpaClient.FormatData.FormatTotal(rowData.GetValue<decimal>("total", 0));
                this.Form.Grid.ModifyRowData(i, rowData, true);
            }
        }

        internal void DoFormLoading(object sender, EventArgs e)
        {
            // Columns are rebuilt from scratch: card number, the editable amount, the two
            // balances, then five TextColumnVis columns that carry comment, fguid, ndx_uniqueid,
            // vchtype and vipcardid with each row.
            this.Form.Grid.Columns.Clear();
            this.Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TextColumn("储值卡号", "vipcardno", true, true, HorizontalAlignment.Left));
            // The amount column accepts 0 to 1,000,000,000 at the DitTotal precision, shows a sum,
            // and runs DoTotalChange on each change.
            XWNumberColumn column = CarpaClient.Common.HHColumn.TotalColumn("消费金额", "total", true, false) as XWNumberColumn;
            column.NumberType = NumberType.Number;
            column.MinValue = 0;
            column.MaxValue = 1000000000;
            column.DecimalScale = CarpaClient.DitDefInfo.DitTotal;
            column.SummaryKind = ColumnSummaryKind.Sum;
            column.Change += DoTotalChange;
            this.Form.Grid.Columns.Add(column);
            this.Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TotalColumn("此前余额", "balance_before", true, true));
            this.Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TotalColumn("此后余额", "balance_after", true, true));

            this.Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TextColumnVis("comment", false, true));
            this.Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TextColumnVis("fguid", false, true));
            this.Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TextColumnVis("ndx_uniqueid", false, true));
            this.Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TextColumnVis("vchtype", false, true));
            this.Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TextColumnVis("vipcardid", false, true));
        }
        /// <summary>
        /// Applies the same balance rule as DoGridBeforeBind, but only to the edited row, skipping
        /// rows without a card id; balance_before is reused rather than recomputed from cursave.
        /// </summary>
        internal void DoTotalChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = e.RowData as HashObject;
            if (rowData == null || rowData.Count == 0 || rowData.GetValue<int>("vipcardid", 0) == 0)
            {
                return;
            }

            VchType vchType = (VchType)this.PageParams.GetValue<int>("vchtype", 0);

            rowData["balance_after"] = vchType == VchType.StoreSaveRed || vchType == VchType.VipStoreRed ? CarpaClient.FormatData.FormatTotal(rowData.GetValue<decimal>("balance_before", 0)) - CarpaClient.FormatData.FormatTotal(rowData.GetValue<decimal>("total", 0)) : CarpaClient.FormatData.FormatTotal(rowData.GetValue<decimal>("balance_before", 0)) + CarpaClient.FormatData.FormatTotal(rowData.GetValue<decimal>("total", 0));
            this.Form.Grid.ModifySelectedRowData(rowData);
        }

        internal void DoOK(object sender, EventArgs e)
        {
            // The list is rebuilt from the grid on every call, so its earlier contents are
            // dropped.
            VipMultDataSource = new List<IHashObject>();
            IList data = this.Form.Grid.SaveData();

            decimal returnTotal = 0;
            foreach (IHashObject row in data)
            {
                decimal total = CarpaClient.FormatData.FormatTotal(row.GetValue<decimal>("total", 0));
                // Rows with a zero amount are left out of both the result list and the sum.
                if (total == 0)
                {
                    continue;
                }
                // A negative balance_after selects that row and focuses its amount cell before
                // CheckError is called with the message.
                if (row.GetValue<decimal>("balance_after", 0) < 0)
                {
                    this.Form.Grid.SetSelectedRowIndex(CarpaClient.FormatData.GetHashObject<int>(row, "__rowIndex", 0), false);
                    this.Form.Grid.FocusSelectedRowColumn("total");
                    UIUtils.CheckError(true, "会员储值余额不足。");
                }
                // colrowno is __rowIndex plus one, so index 2 becomes 3.
                row["colrowno"] = row.GetValue<int>("__rowIndex", 0) + 1;
                
                returnTotal += total;
                VipMultDataSource.Add(row);
            }
            this.ReturnTotal = returnTotal;
            this.Form.DoOk();
        }
        internal void DoCancel(object sender, EventArgs e)
        {
            this.Form.Close();
        }

        internal void DoGridRowDeleted(object sender, EventArgs e)
        {
            XWGrid grid = sender as XWGrid;
            ReportCommon.GridRowDeletedAddRow(grid);
        }

        private bool isInputing = false;
        internal void DoVipCard(object sender, EventArgs e)
        {
            if (this.PageParams.GetValue<bool>("readonly", false))
            {
                return;
            }
            IList data = this.Form.Grid.SaveData();
            // Refuses a new card once 20 rows exist, the same limit DoRowEnterPress uses.
            if (data.Count == 20)
            {
                GraspMessageBox.Show("刷卡记录不能超过20！");
                return;
            }

            GraspMessageBox.Prompt("会员卡录入",
            "请输入会员卡号，持卡人名称或电话", string.Empty,
            (string szCard) =>
            {
                // An answer of "false" ends here; "ok_null" becomes an empty search string for
                // both the page parameter and the lookup.
                isInputing = false;
                if (szCard == "false")
                    return;

                CarpaClient.Other.VipCardSelectAction vipCardSelectAction = new CarpaClient.Other.VipCardSelectAction();
                vipCardSelectAction.TargetForm = this.Form;

                vipCardSelectAction.PageParams["vchtype"] = this.PageParams.GetValue<int>("vchtype", 0);
                vipCardSelectAction.PageParams["findtype"] = "FindVipMultiPay";
                vipCardSelectAction.PageParams["vipcardselect"] = szCard == "ok_null" ? string.Empty : szCard;
                new CarpaServer.Bill.Proxy.BillWebServiceProxy().GetVipCard(szCard == "ok_null" ? string.Empty : szCard, true, (list) =>
                {
                    // Exactly one match is applied directly through SetVipData; zero or several
                    // matches open VipCardSelectAction as a modal instead.
                    if (list.Count == 1)
                    {
                        vipCardSelectAction.SetVipData(list[0] as IHashObject, true);
                    }
                    else
                    {
                        vipCardSelectAction.ExecuteModal();
                    }
                });
            }, true);
        }

        private void HandleCardInput(string szCard)
        {
            isInputing = false;
            if (szCard == "false")
                return;

            CarpaClient.Other.VipCardSelectAction vipCardSelectAction = new CarpaClient.Other.VipCardSelectAction();
            vipCardSelectAction.TargetForm = this.Form;

            vipCardSelectAction.PageParams["vchtype"] = this.PageParams.GetValue<int>("vchtype", 0);
            vipCardSelectAction.PageParams["findtype"] = "FindVipMultiPay";
            vipCardSelectAction.PageParams["vipcardselect"] = szCard == "ok_null" ? string.Empty : szCard;
            new CarpaServer.Bill.Proxy.BillWebServiceProxy().GetVipCard(szCard == "ok_null" ? string.Empty : szCard, true, (list) =>
            {
                if (list.Count == 1)
                {
                    vipCardSelectAction.SetVipData(list[0] as IHashObject, true);
                }
                else
                {
                    vipCardSelectAction.ExecuteModal();
                }
            });
        }


        #region 构造函数


        public VipMultPayAction(VipMultPayForm form) : base(form) { }

        public VipMultPayAction() : base() { }

        #endregion

        #region 重写方法

        protected override VipMultPayForm CreateForm()
        {
            // The form layout is loaded by GamlReader from Common/VipMultPay.gaml.
            return GamlReader.LoadForm<VipMultPayForm>("Common/VipMultPay.gaml");
        }

        #endregion
    }
}
