/*
 * Fills rows of a bill's asset grid with asset cards, either by matching the typed text on Enter
 * or through the AssetCardSelector page, and copies each card's data into the grid. Both paths
 * first check the branch, then the currency (except for BillType.失效) and the business type (except
 * for BillType.折旧 and BillType.失效), and send those ids with the bill type. DoButtonClick sets
 * ifMult, which DoSelectorSelected later reads to choose between overwriting the selected row and
 * appending new rows. Both paths share the checkrepeat test from the column params, the rate test
 * for BillType.资产相关 and the clearing of workload fields for cards whose depreciationmean is not
 * "5". The optional afterselected hook sees the rows before they reach the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaClient.Vch;

namespace CarpaClient.Common
{
    public class AssetCardSelectorColumnSelector : BaseTypeSelector
    {
        /// <summary>
        /// The bill page the selector serves; its page sets it.
        /// </summary>
        public GoodsBillUI Pack { get; set; }


        /// <summary>
        /// Set by DoButtonClick. When false, every picked card is written into the selected row;
        /// when true, cards go into the selected row only while it has no typeid and are appended
        /// otherwise.
        /// </summary>
        private bool ifMult;

        public AssetCardSelectorColumnSelector()
        {
        }
        /// <summary>
        /// Passed by ref so a handler can swap in another list. In DoSelectorSelected the list
        /// after the call is the one applied; in DoEnterPress only changes to the row object inside
        /// it take effect.
        /// </summary>
        public delegate void AfterSelected(ref System.Collections.IList resultlist);

        private AfterSelected gha;
        public AfterSelected afterselected
        {
            get
            {
                return this.gha;
            }
            set
            {
                this.gha = value;
            }
        }

        /// <summary>
        /// 执行输入匹配资产卡片
        /// </summary>
        /// <param name="e"></param>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            // Empty or null text sends no lookup and leaves e untouched.
            if (string.IsNullOrEmpty(OwningEdit.Text))
                return;

            //检查分支机构
            string stypeid = (Pack.Subsite.Value ?? "").ToString();
            UIUtils.CheckError(string.IsNullOrEmpty(stypeid), "请选择分支机构!");

            //检查币种
            string cid = string.Empty;
            // BillType.失效 bills skip the currency check and send an empty cid.
            if (Pack.BillType != CarpaServer.Common.Proxy.BillType.失效)
            {
                cid = (Pack.Currency.Value ?? "").ToString();
                UIUtils.CheckError(string.IsNullOrEmpty(cid), "请选择币种!");
            }

            //检查业务类型：减值、折旧、废弃、停用可不选业务类型
            string businessTypeId = string.Empty;
            // BillType.折旧 and BillType.失效 bills skip the business type, and so does a page whose
            // AssetBusinessTypeSelect is null; businesstypeid is then sent empty.
            if (Pack.BillType != CarpaServer.Common.Proxy.BillType.折旧 && Pack.BillType != CarpaServer.Common.Proxy.BillType.失效)
            {
                if (Pack.AssetBusinessTypeSelect != null)
                {
                    businessTypeId = (Pack.AssetBusinessTypeSelect.Value ?? "").ToString();
                    UIUtils.CheckError(string.IsNullOrEmpty(businessTypeId), "请选择业务类型!");
                }
            }

            HashObject param = new HashObject();
            param["filter"] = OwningEdit.Text;
            param["stypeid"] = stypeid;
            param["cid"] = cid;
            param["businesstypeid"] = businessTypeId;
            param["billtype"] = (int)Pack.BillType;// 单据类型，易月份使用到。
            // Asks the server for the single card matching the typed text under these constraints;
            // null means no match.
            IHashObject hr = new CarpaServer.Vch.Proxy.BillPublicServiceProxy().GetAssetCardIdentity(param);
            if (hr == null)
            {
                UIUtils.CheckAlert(true, "匹配资产卡片失败！\n提 示:\n        1.系统没有该资产卡片\n        2.该资产卡片不在您权限范围内\n        3.该资产卡片不符合做单要求\n\n请确认后重试。");
                e.FocusNext = false;
                e.Cancel = true;
                return;
            }

            // 检查产量法卡片有没可用量
            if (hr.GetValue<string>("depreciationmean") == "5" &&
                hr.GetValue<decimal>("finishwork") >= hr.GetValue<decimal>("expectwork"))
            {
                // Reached for a depreciationmean "5" card whose finishwork has reached expectwork,
                // e.g. finishwork 100 and expectwork 100. Such a card gets the same message as a
                // card with no match.
                UIUtils.CheckAlert(true, "匹配资产卡片失败！\n提 示:\n        1.系统没有该资产卡片\n        2.该资产卡片不在您权限范围内\n        3.该资产卡片不符合做单要求\n\n请确认后重试。");
                e.FocusNext = false;
                e.Cancel = true;
                return;
            }

            // A result with an identity key ends the handler here: the row is not filled and e is
            // left as it was.
            if (hr.ContainsKey("identity"))
                return;

            // With no selected row, a fresh HashObject is filled and later handed to
            // ModifySelectedRowData.
            IHashObject rowdata = OwningGrid.SelectedRowData ?? new HashObject();

            // 检查资产卡片重复
            IHashObject columnParams = XWSelectorEdit.ParseParams(OwningColumn.Params);
            // The repeat check runs only when the column params say checkrepeat is "true" and the
            // card differs from the one already in this row, so entering the row's own card again
            // passes.
            if (columnParams != null && columnParams.GetValue<string>("checkrepeat", "false") == "true"
                && rowdata.GetValue<string>("typeid", "") != hr.GetValue<string>("typeid", ""))
            {
                IList saved = OwningGrid.SaveData();
                // Ids are joined as ",a,b," so that searching for ",id," matches whole ids only;
                // e.g. with rows ab and abc the text is ",ab,abc," and ",a," is not found.
                string cardids = ",";
                if (saved != null)
                {
                    foreach (IHashObject t in saved)
                    {
                        if (t != null)
                            cardids += t.GetValue<string>("typeid", "") + ",";
                    }
                }
                if (cardids.Contains(string.Format(",{0},", hr.GetValue<string>("typeid", ""))))
                {
                    UIUtils.CheckAlert(true, "该资产卡片已经存在！");
                    e.FocusNext = false;
                    e.Cancel = true;
                    return;
                }
            }

            // 检查汇率
            IList pal = OwningGrid.SaveData();
            // The rate test applies only to BillType.资产相关 grids with at least one saved row. It is
            // skipped when the selected row already has data and the grid holds exactly one row.
            // Otherwise the card's rate must equal the first saved row's rate: a first row at 6.5
            // rejects a card at 7.0.
            if (!(rowdata != null && rowdata.Count > 0 && pal.Count == 1) && pal.Count >= 1
                 && this.Pack.BillType == CarpaServer.Common.Proxy.BillType.资产相关
               )
            {
                decimal pp_rate = 0m;
                if (pal.Count > 0)
                {
                    pp_rate = (pal[0] as
                                 IHashObject ?? new HashObject()
                              ).GetValue<decimal>("rate", 0m);
                }
                if (pp_rate != hr.GetValue<decimal>("rate", 0m))
                {
                    UIUtils.CheckAlert(true, "该资产卡片汇率与其他资产卡片汇率不同！");
                    e.FocusNext = false;
                    e.Cancel = true;
                    return;
                }
            }

            // 检查使用期间
            if (hr.GetValue<string>("depreciationmean") != "5")
            {
                // Cards not using depreciationmean "5" lose their workload fields, while "5" cards
                // start with worktime 0.
                hr["worktime"] = null;
                hr["workunit"] = null;
                hr["expectwork"] = null;
                hr["finishwork"] = null;
            }
            else
                hr["worktime"] = 0;

            // 填充数据
            hr.CopyTo(rowdata);

            //调用界面扩展
            if (null != this.afterselected)
            {
                // The hook gets a one-element list holding rowdata itself, so edits it makes to
                // that row reach the grid below.
                IList list = new HashObjectList();
                list.Add(rowdata);
                afterselected(ref list);
            }

            //缓存本次查询的基础资料，提高下次查询的速度
            XWClientBaseInfoCache.UpdateCache("assets", "cardid", rowdata.GetValue<string>("typeid", ""));

            // BillType.失效 rows get panstate "0" before the row is written back.
            if (this.Pack.BillType == CarpaServer.Common.Proxy.BillType.失效)//如果是弃置单需要把盘点状态设为已经盘点
                rowdata["panstate"] = "0";
            OwningGrid.ModifySelectedRowData(rowdata);//修改当前行数据
            // Cancel with FocusNext true marks the Enter as handled here and lets focus move on.
            e.Cancel = true;
            e.FocusNext = true;
        }

        /// <summary>
        /// 点击帮助按钮：选择资产卡片
        /// </summary>
        protected override void DoButtonClick()
        {
            //检查分支机构
            string stypeid = (Pack.Subsite.Value ?? "").ToString();
            UIUtils.CheckError(string.IsNullOrEmpty(stypeid), "请选择分支机构!");

            //检查币种
            string cid = string.Empty;
            if (Pack.BillType != CarpaServer.Common.Proxy.BillType.失效)//弃置单不检查币种
            {
                cid = (Pack.Currency.Value ?? "").ToString();
                UIUtils.CheckError(string.IsNullOrEmpty(cid), "请选择币种!");
            }

            //2007-05-29 检查业务类型：减值、折旧、废弃、停用可不选业务类型
            string businessTypeId = string.Empty;
            if (Pack.BillType != CarpaServer.Common.Proxy.BillType.折旧 && Pack.BillType != CarpaServer.Common.Proxy.BillType.失效)
            {
                if (Pack.AssetBusinessTypeSelect != null)
                {
                    businessTypeId = (Pack.AssetBusinessTypeSelect.Value ?? "").ToString();
                    UIUtils.CheckError(string.IsNullOrEmpty(businessTypeId), "请选择业务类型!");
                }
            }

            SelectorEdit sEdit = OwningEdit;

            //如果是通过回车按钮进入到单据选择时，要将当前文本框的内容传入单据选择界面
            string sFilter = string.Empty;
            // ifMult starts as true on every click and is cleared below when the selected row
            // already holds a card.
            ifMult = true;

            if (sEdit.IsEnterPressed && sEdit.IsTextChanged)
            {
                sFilter = sEdit.Text;
            }
            else
            {
                sFilter = "";
            }

            #region 修改资产卡片
            IHashObject rowdata = OwningGrid.SelectedRowData;
            if (rowdata == null)
            {
                rowdata = new HashObject();
            }
            // When the row already has a typeid, single mode is chosen if text was passed on or if
            // the button was clicked without Enter. Enter without any text passed on keeps multi
            // mode.
            if (rowdata.GetValue<string>("typeid") != "" && rowdata.GetValue<string>("typeid") != null)
            {
                if (sFilter != "" || (sFilter == "" && !sEdit.IsEnterPressed))
                {
                    ifMult = false;
                }
            }
            #endregion

            // The first saved row's rate is sent as gridrate, as a string, and is "0" when the key
            // is absent or the grid is empty.
            IList list = OwningGrid.SaveData();
            string rate = "0";
            if (list.Count > 0)
            {
                rate = (list[0] as IHashObject ?? new HashObject()).GetValue<string>("rate", "0");
            }

            // 构造参数。
            HashObject param = new HashObject();
            // The filter goes out as "filter" and again under DisplayField, or under DataField
            // when DisplayField is null; that same field name is sent as datafield.
            param["ifmult"] = ifMult;
            param["datafield"] = (sEdit.DisplayField ?? sEdit.DataField);
            param["filter"] = sFilter;
            param[sEdit.DisplayField ?? sEdit.DataField] = sFilter;
            param["stypeid"] = stypeid;
            param["cid"] = cid;
            param["gridrate"] = rate;
            param["businesstypeid"] = businessTypeId;
            param["billtype"] = (int)Pack.BillType;

            param.CopyTo(sEdit.SelectorPageParams);
            sEdit.SelectorPage = RequirePageName();
        }

        public virtual string RequirePageName()
        {
            return "~/Common/AssetCardSelector.gaml";
        }

        /// <summary>
        /// 单据过来晒微选择是资产卡片
        /// </summary>
        /// <param name="e"></param>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            // rets holds the cards the page returned; the hook may replace the list before it is
            // applied.
            AssetCardSelectorAction action = (e.Form.Action as AssetCardSelectorAction);
            IList rets = action.ReturnRowDataList;
            if (null != this.afterselected)
                this.afterselected(ref rets);

            IHashObject rowdata = OwningGrid.SelectedRowData;
            if (rowdata == null)
            {
                rowdata = new HashObject();
            }
            IList rden = OwningGrid.SaveData();
            // Existing card ids are gathered once, before any card is applied, in the same ",a,b,"
            // form as in DoEnterPress, so cards added in this loop are not in it.
            string cardids = ",";
            if (rden != null)
            {
                foreach (IHashObject t in rden)
                {
                    if (t != null)
                        cardids += t.GetValue<string>("typeid", "") + ",";
                }
            }

            string errorCardNames = string.Empty;
            string checkrepeat = (XWSelectorEdit.ParseParams(OwningColumn.Params) ?? new HashObject()).GetValue<string>("checkrepeat", "false");
            // Each card takes one branch: a repeat only adds its name to the error list; in single
            // mode, or while the selected row has no typeid, it is written into the selected row;
            // otherwise it is appended. In multi mode with an empty selected row the first card
            // fills that row, which then has a typeid, so later cards are appended.
            foreach (IHashObject row in rets)
            {
                if (this.Pack.BillType == CarpaServer.Common.Proxy.BillType.失效)//如果是弃置单需要把盘点状态设为已经盘点
                    row["panstate"] = "0";

                //缓存选择的资产卡片
                XWClientBaseInfoCache.UpdateCache("assets", "cardid", row["typeid"], row);
                // Each card is cached before the repeat test, including cards then rejected as
                // repeats.
                if ((checkrepeat == "true") &&
                    (cardids.Contains(string.Format(",{0},",
                                                    row.GetValue<string>("typeid", "")
                                     )
                    ))
                   )
                {
                    errorCardNames += row.GetValue<string>("fullname", "") + ",";
                }
                else if (!ifMult
                          || string.IsNullOrEmpty(rowdata.GetValue<string>("typeid", ""))
                        )
                {
                    // 检查汇率
                    if (!(rowdata != null && rowdata.Count > 0 && rden.Count == 1)
                         && Pack.BillType == CarpaServer.Common.Proxy.BillType.资产相关)
                    {
                        // Same rate rule as on Enter, but pp_rate starts from the card's own rate.
                        // The first mismatch shows a message and ends the method, and cards
                        // handled earlier in the loop stay applied.
                        decimal pp_rate = row.GetValue<decimal>("rate", 0m);
                        if (rden.Count > 0)
                        {
                            pp_rate = (rden[0] as
                                         IHashObject ?? new HashObject()
                                      ).GetValue<decimal>("rate", 0m);
                        }
                        if (pp_rate != row.GetValue<decimal>("rate", 0m))
                        {
                            MessageBox.Show("该资产卡片汇率与其他资产卡片汇率不同！");
                            return null;
                        }
                    }

                    if (row.GetValue<string>("depreciationmean") != "5")
                    {
                        row["worktime"] = null;
                        row["workunit"] = null;
                        row["expectwork"] = null;
                        row["finishwork"] = null;
                    }
                    else
                        row["worktime"] = 0;

                    // Copying into rowdata and writing it back updates the selected row in place;
                    // rowdata then carries this card's typeid.
                    row.CopyTo(rowdata);
                    OwningGrid.ModifySelectedRowData(rowdata);//修改当前行数据
                }
                else
                {
                    //需要追加新卡片，调用[测试追加资产卡片]方法
                    try
                    {
                        // CheckCanAppend runs before each append. Anything it throws is rethrown,
                        // so the remaining cards are skipped while earlier ones stay applied.
                        OwningGrid.CheckCanAppend();
                    }
                    catch (Exception)
                    {
                        throw;//接着抛出异常
                    }

                    //新加的资产卡片，长工作量属性为0
                    if (row.GetValue<string>("depreciationmean") == "5")
                        row["worktime"] = 0;
                    // Appended "5" cards get worktime 0; other appended cards keep their workload
                    // fields as returned, unlike cards written into the selected row.
                    OwningGrid.AppendRowData(row);
                }
            }
            // Repeats are reported once after the loop, with names joined by commas and the
            // trailing comma trimmed.
            if (errorCardNames != "")
            {
                MessageBox.Show(string.Format("选择的资产卡片中：{0} 已存在！",
                                              errorCardNames.TrimEnd(',')
                                )
                );

                // Focus returns to this column when the selected row still has no card, and
                // otherwise moves to the next row's first column.
                if (OwningGrid.SelectedRowData == null || OwningGrid.SelectedRowData.GetValue<string>("typeid", "") == "")
                {
                    OwningGrid.FocusSelectedRowColumn(OwningEdit.DataField);
                }
                else
                {
                    OwningGrid.FocusNextRowFirstColumn();
                }
            }
            return null;
        }
    }
}
