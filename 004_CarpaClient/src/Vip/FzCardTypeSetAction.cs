/*
 * Drives a card type settings page: it loads the form, enables or shows controls from server
 * flags, reacts to user edits, and then validates and saves. Most of the logic is in two editable
 * grids. gridMoney holds top-up tiers, and its handlers copy a row's endmoney into the next row's
 * beginmoney. gridPtype holds per-item or per-auxiliary-attribute point rules, filled through a
 * selector. The hidden field hdOtype keeps the last accepted rsOtype value and text so a cancelled
 * change can be rolled back, and doConfirm sends the form data, both grids and the branch ids from
 * grid1 to grid3 to Service.SaveData, closing the form only when the callback reports success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient;
using CarpaClient.Selector;
using CarpaClient.Vip;
using CarpaServer.Vip.Proxy;
using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;

namespace CarpaClient.Vip
{
    /// <summary>
    /// Page action that ties FzCardTypeSetForm to FzCardTypeSetServiceProxy; Form, Service and
    /// ServerContext used throughout come from the base class.
    /// </summary>
    public  class FzCardTypeSetAction : PageAction<FzCardTypeSetForm, FzCardTypeSetServiceProxy>
    {
        public FzCardTypeSetAction(FzCardTypeSetForm form)
            : base(form)
        {
        }

        public FzCardTypeSetAction()
        {
        }

        protected override FzCardTypeSetForm CreateForm()
        {
            return GamlReader.LoadForm<FzCardTypeSetForm>("Vip/FzCardTypeSet.gaml");
        }

        public override void Initialize()
        {
            // Base initialization runs before any server flag is applied to the controls.
            base.Initialize();

            // One server flag sets the two integral-type radio buttons as a complementary pair, so
            // exactly one is checked; changeIntegralType below reads this state.
            Form.IntegralType1.IsChecked = (bool)this.ServerContext["isIntegralType1Checked"];
            Form.IntegralType2.IsChecked = !((bool)this.ServerContext["isIntegralType1Checked"]);

            // Atype starts enabled only when the server reports isallowaddchecked;
            // doIsAllowOnChange later toggles it together with the stored-value checkbox.
            Form.Atype.IsEnabled = (bool)this.ServerContext["isallowaddchecked"];
            Form.BirthdayNum.IsEnabled = (bool)this.ServerContext["isBirthdayFlag"];
            // hp_Money follows the stored-value checkbox, the same rule doIsAllowOnChange applies.
            Form.hp_Money.IsEnabled = Form.cbxIsAllowAdd.IsChecked;
            // Must run after IntegralType1 is set, because it reads IsChecked to decide which
            // group of controls to enable.
            changeIntegralType();
            // PtypeIntegralType 1 selects index 0 of rbtnPtypeType (items). Any other value
            // selects index 1, which shows rsOtype and relabels the code and name columns, the
            // same as doPtypeTypeChange does for index 1.
            if ((int)(this.ServerContext["PtypeIntegralType"]) == 1)
            {
                Form.rbtnPtypeType.SelectedIndex = 0;
            }
            else
            {
                Form.rbtnPtypeType.SelectedIndex = 1;
                Form.rsOtype.IsVisible = true;
                Form.gridPtype.Columns["fcode"].Caption = "辅助属性编号";
                Form.gridPtype.Columns["fname"].Caption = "辅助属性名称";
            }
            // Seeds the hdOtype snapshot with the initial rsOtype value and text, so
            // doOtypeChanage has something to restore if the first change is cancelled.
            Form.hdOtype.Value = Form.rsOtype.Value;//hidden域回填
            Form.hdOtype.Tag = Form.rsOtype.Text;//hidden的tag回填

        }

        /// <summary>
        /// Switches between the two point modes. For cumulative consumption (IntegralType1) the
        /// total-consumption fields are enabled and the per-item grid and its type controls are
        /// disabled. Otherwise the reverse applies, and IsAdd is unchecked as well as disabled so
        /// it cannot stay checked while unavailable.
        /// </summary>
        private void changeIntegralType()
        {
            if (Form.IntegralType1.IsChecked)//累计消费
            {
                Form.allConsume.IsEnabled = true;
                Form.integral2.IsEnabled = true;
                Form.rbtnPtypeType.IsEnabled = false;
                Form.gridPtype.IsEnabled = false;
                Form.otherAllConsume.IsEnabled = false;
                Form.otherIntegral.IsEnabled = false;
                Form.rsOtype.IsEnabled = false;
                Form.IsAdd.IsEnabled = true;
            }
            else//折扣方式
            {
                Form.allConsume.IsEnabled = false;
                Form.integral2.IsEnabled = false;
                Form.rbtnPtypeType.IsEnabled = true;
                Form.gridPtype.IsEnabled = true;
                Form.otherAllConsume.IsEnabled = true;
                Form.otherIntegral.IsEnabled = true;
                Form.rsOtype.IsEnabled = true;
                Form.IsAdd.IsChecked = false;
                Form.IsAdd.IsEnabled = false;
            }
        }
        /// <summary>
        /// type "0" swaps the visible price selector from priceType to priceType1 and locks
        /// discountmode at its first entry; any other value shows priceType and lets discountmode
        /// be chosen. doConfirm reads the same type value to decide whether pricetypeid1 or
        /// pricetypeid must be filled.
        /// </summary>
        internal void doChange(object sender, EventArgs e)
        {
            IHashObject arg = Form.SaveData();
            string type = arg.GetValue<string>("type");
            if (type == "0")
            {
                Form.priceType.IsVisible = false;
                Form.priceType1.IsVisible = true;
                Form.discountmode.IsEnabled = false;
                Form.discountmode.SelectedIndex = 0;
            }
            else
            {
                Form.priceType.IsVisible = true;
                Form.priceType1.IsVisible = false;
                Form.discountmode.IsEnabled = true;
            }
        }

        /// <summary>
        /// Validates the whole form in a fixed order, then sends everything to the server. Each
        /// UIUtils.CheckError call receives the condition that makes an input invalid, together
        /// with the message for it. The stored-value pair check instead shows a message and returns
        /// directly.
        /// </summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject objData = Form.SaveData();

            UIUtils.CheckError(string.IsNullOrEmpty(objData["name"].ToString()), "“信息设置”选项卡中的类型名称不能为空，请输入！");

            // An orderid of 0, or none, gives mode "A"; any other id gives "M". For example, an
            // orderid of 12 sends "M".
            string mode = (objData.GetValue<int>("orderid", 0) == 0 ? "A" : "M");
            objData["mode"] = mode;

            // Mirrors doChange. With type "0" the price comes from pricetypeid1 and is copied into
            // pricetypeid, so pricetypeid carries the price in both cases. Otherwise pricetypeid
            // must be set, and discountmode must be neither empty nor "-1".
            if (objData["type"].ToString() == "0")
            {
                // A null value is turned into "" first, so the ToString call in the check below
                // works on a string.
                objData["pricetypeid1"] = objData["pricetypeid1"] == null ? "" : objData["pricetypeid1"].ToString();
                UIUtils.CheckError(string.IsNullOrEmpty(objData["pricetypeid1"].ToString()), "“信息设置”选项卡中的售价选择不能为空，请选择！");
                objData["pricetypeid"] = objData["pricetypeid1"].ToString();
            }
            else
            {
                objData["pricetypeid"] = objData["pricetypeid"] == null ? "" : objData["pricetypeid"].ToString();
                UIUtils.CheckError(string.IsNullOrEmpty(objData["pricetypeid"].ToString()), "“信息设置”选项卡中的折扣选择不能为空，请选择");
                UIUtils.CheckError(
                    string.IsNullOrEmpty(objData["discountmode"].ToString())
                    || objData["discountmode"].ToString().Equals("-1"),
                    "“信息设置”选项卡中的折扣方式不能为空，请选择");
            }
            // ishint is sent as 0. integraltype is 1 for cumulative consumption and 2 for the
            // discount mode, and it stays unset if neither radio is checked.
            objData["ishint"] = 0;
            if (Form.IntegralType1.IsChecked)
            {//累计消费
                objData["integraltype"] = 1;
            }
            else if (Form.IntegralType2.IsChecked)
            {//折扣方式
                objData["integraltype"] = 2;
            }
            // The points-to-stored-value pair must be both positive or both non-positive: score
            // 100 with money 0 fails, 100 with 5 passes, and 0 with 0 passes. A failure shows a
            // message and stops without saving.
            if (objData.GetValue<bool>("isallowadd", false))
            {
                int defaultscore = objData.GetValue<int>("defaultscore", 0);
                int defaultmoney = objData.GetValue<int>("defaultmoney", 0);
                if ((defaultscore > 0 && defaultmoney <= 0) || (defaultscore <= 0 && defaultmoney > 0))
                {
                    MessageBox.Show("“积分设置”选项卡中,积分转储值的转换积分,转换金额必须全部大于0或者全部为0");
                    return;
                }
            }

            UIUtils.CheckError(string.IsNullOrEmpty(objData.GetValue<string>("ctypeid", null)), "“信息设置”选项卡中的创建机构不能为空，请选择！");

            // With stored value allowed, the top-up discount account is required only when
            // gridMoney has rows. Every row goes through checkInputMoney with a blank endmoney
            // read as the 10000000 cap.
            if (objData.GetValue<bool>("isallowadd", false))
            {
                UIUtils.CheckError(string.IsNullOrEmpty(objData.GetValue<string>("atypeid2", null)) && Form.gridMoney.RecordCount > 0, "“信息设置”选项卡中的充值优惠科目不能为空，请选择！");
                IList array = Form.gridMoney.SaveData();
                int index = 0;
                foreach (IHashObject item in array)
                {
                    checkInputMoney(item, true);
                    // Compares the endmoney of grid row index with the beginmoney of grid row
                    // index+1, and reports them in one-based numbering as rows index+1 and
                    // index+2.
                    if (index >= 0 && index < array.Count - 1)
                    {
                        IHashObject last = Form.gridMoney.GetRowData(index);
                        IHashObject current = Form.gridMoney.GetRowData(index + 1);
                        UIUtils.CheckError(last.GetValue<decimal>("endmoney") != current.GetValue<decimal>("beginmoney"),
                            string.Format("“信息设置”选项卡中的充值优惠规则设置,第{0}行的截止充值额不等于第{1}行的起始充值额，请修改！", index + 1, index + 2));
                    }

                }
                // atypeid is required whenever stored value is allowed, however many tiers exist.
                UIUtils.CheckError(string.IsNullOrEmpty(objData.GetValue<string>("atypeid", null)), "“积分设置”选项卡中的对应科目不能为空，请选择！");

            }
            // In discount mode every point-rule row must have an item or attribute id, a
            // consumption amount and a point value. doPtypeChange blanks fid when the code or name
            // is cleared, so such rows fail here.
            if (Form.IntegralType2.IsChecked)
            {//折扣方式
                foreach (IHashObject row in Form.gridPtype.SaveData())
                {
                    UIUtils.CheckError(string.IsNullOrEmpty(row.GetValue<string>("fid")), "“积分设置”选项卡中，商品名称/辅助属性名称不能为空,请选择");
                    UIUtils.CheckError(string.IsNullOrEmpty(row.GetValue<string>("consumemoney")), "“积分设置”选项卡中，消费金额不能为空,请输入");
                    UIUtils.CheckError(string.IsNullOrEmpty(row.GetValue<string>("integral")), "“积分设置”选项卡中，对应积分不能为空,请输入");
                }
            }

            // Builds two lists from the three branch grids. selectedBIds takes only the branchid
            // values of selected rows. selectedStatusBIds takes the branchid of every row saved
            // from each non-empty grid. The server therefore gets both the chosen branches and the
            // full listed set.
            bool selectedStatus = false;
            IList agentsel = null, framesel = null, storesel = null;
            IList selectedAgents = null, selectedFrames = null, selectedStores = null;
            ArrayList selectedBIds = new ArrayList();
            ArrayList selectedStatusBIds = new ArrayList();

            #region 网络校验

            // At least one row must be selected across grid1, grid2 and grid3 taken together;
            // selectedStatus records whether any grid had a selection.
            if (Form.grid1.SelectedItems.Count > 0) 
            {
                selectedStatus = true;
                agentsel = Form.grid1.SelectedItems;
            }
            if (Form.grid2.SelectedItems.Count > 0)
            {
                selectedStatus = true;
                framesel = Form.grid2.SelectedItems;
            }
            if (Form.grid3.SelectedItems.Count > 0)
            {
                selectedStatus = true;
                storesel = Form.grid3.SelectedItems;
            }
            //网络选中
            if (!selectedStatus)
            { 
                UIUtils.CheckError(true, "“适用范围”选项卡中的机构必须至少选择一个，请选择！"); 
            }
           

            // Selected rows are cast to HashObject, and their branchid strings are appended: grid1
            // first, then grid2, then grid3.
            if (agentsel != null)
            {
                for (int row = 0; row < agentsel.Count; row++)
                {
                    IHashObject data =(HashObject)agentsel[row];
                    selectedBIds.Add(data["branchid"].ToString());
                }
            }
            if (framesel != null)
            {
                for (int row = 0; row < framesel.Count; row++)
                {
                    IHashObject data = (HashObject)framesel[row];
                    selectedBIds.Add(data["branchid"].ToString());
                }
            }
            if (storesel != null)
            {
                for (int row = 0; row < storesel.Count; row++)
                {
                    IHashObject data = (HashObject)storesel[row];
                    selectedBIds.Add(data["branchid"].ToString());
                }
            }

            //网络不选中
            if (Form.grid1.RowCount > 0)
            {
                selectedAgents = Form.grid1.SaveData();
                for (int row = 0; row < selectedAgents.Count; row++)
                {
                    IHashObject data = (HashObject)selectedAgents[row];
                    selectedStatusBIds.Add(data["branchid"].ToString());
                }
            }
            if (Form.grid2.RowCount > 0)
            {
                selectedFrames = Form.grid2.SaveData();
                for (int row = 0; row < selectedFrames.Count; row++)
                {
                    IHashObject data = (HashObject)selectedFrames[row];
                    selectedStatusBIds.Add(data["branchid"].ToString());
                }
            }
            if (Form.grid3.RowCount > 0)
            {
                selectedStores = Form.grid3.SaveData();
                for (int row = 0; row < selectedStores.Count; row++)
                {
                    IHashObject data = (HashObject)selectedStores[row];
                    selectedStatusBIds.Add(data["branchid"].ToString());
                }
            }
            #endregion

            #region 校验卡类型的允许储值属性

            // A card type that allows stored value needs at least one grid1 selection, unless
            // AppUtils.IsJmOperator is true.
            if (Form.cbxIsAllowAdd.IsChecked && !AppUtils.IsJmOperator)
            {
                UIUtils.CheckError(agentsel == null || agentsel.Count == 0, "允许储值的卡类型，必须勾选一个本部机构 ");
            }

            #endregion

            // gridMoney is read again here. If the last tier has a blank endmoney, it is set to
            // 10000000 before sending, matching how checkInputMoney treated the open top tier.
            IList arraygetMoney = (IList)Form.gridMoney.SaveData();
            if (arraygetMoney != null && arraygetMoney.Count > 0 && string.IsNullOrEmpty(((IHashObject)arraygetMoney[arraygetMoney.Count - 1]).GetValue<string>("endmoney")))
            {
                ((IHashObject)arraygetMoney[arraygetMoney.Count - 1])["endmoney"] = new decimal(10000000);//最大值
            }
            // In the callback, -1 means a general failure and -4 means the chosen account has
            // sub-categories; any other code closes the form through DoOk.
            Service.SaveData(objData, arraygetMoney, Form.gridPtype.SaveData(), selectedBIds, selectedStatusBIds, delegate(int re)
            {
                if (re == -1)
                {
                    MessageBox.Show("执行失败！");
                }
                else if (re == -4)
                {
                    MessageBox.Show("您所选择的会计科目存在子分类,执行失败！");
                }
                else
                {
                    Form.DoOk();
                }

            });

        }

        /// <summary>
        /// Takes over row deletion: the default delete is cancelled, and the selected row is
        /// removed here after its neighbours are re-linked. When the deleted row has both a
        /// previous and a next row, the next row's beginmoney becomes the previous row's endmoney.
        /// For example, tiers 0–100, 100–500, 500–800 with row 1 deleted become 0–100, 100–800.
        /// Deleting the first or last row changes no other row.
        /// </summary>
        internal void doGridMoneyDelete(object sender, RowDeleteColumnClickEventArgs e)
        {
            e.Cancel = true;
            if (Form.gridMoney.RowCount > 1)
            {
                int delrow = e.RowIndex;
                int rowcount = Form.gridMoney.RowCount;
                if (rowcount > delrow + 1 && delrow >= 1)
                {
                    IHashObject lastrowdata = Form.gridMoney.GetRowData(delrow - 1);
                    IHashObject nextrowdata = Form.gridMoney.GetRowData(delrow + 1);
                    nextrowdata["beginmoney"] = lastrowdata["endmoney"];
                    Form.gridMoney.ModifyRowData(delrow + 1, nextrowdata);
                }
            }
            Form.gridMoney.DeleteSelectedRow();
        }

        /// <summary>
        /// Past the first row, beginmoney comes from the row above, so edits to it are cancelled
        /// once the grid holds more than one record. With a single record it stays editable.
        /// </summary>
        internal void doGridMoneyCellIsReadOnly(object sender, DataGridCellBeginEditEventArgs e)
        {
            if (Form.gridMoney.RecordCount > 1 && e.RowIndex > 0 && e.Column.DataField != null && e.Column.DataField.ToLower() == "beginmoney")
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Uses the same condition as doGridMoneyCellIsReadOnly, so the grey cells are exactly the
        /// ones that refuse edits.
        /// </summary>
        internal void doGridMoneyCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            if (Form.gridMoney.RecordCount > 1 && e.RowIndex > 0 && e.Column.DataField != null && e.Column.DataField.ToLower() == "beginmoney")
            {
                e.BackColor = "#cccccc";
            }
        }
        /// <summary>
        /// Validates one top-up tier. With isEndMoneyNull true, a blank endmoney stands for the
        /// 10000000 cap, so a last tier of 5000 to blank passes as 5000 to 10000000; with false,
        /// endmoney is required. In both cases beginmoney must be strictly below endmoney, and
        /// neither endmoney nor givemoney may exceed 10000000.
        /// </summary>
        private void checkInputMoney(IHashObject objData, bool isEndMoneyNull)
        {
            UIUtils.CheckError(string.IsNullOrEmpty(objData.GetValue<string>("beginmoney")), "起始充值额不能为空,请输入");
            UIUtils.CheckError(string.IsNullOrEmpty(objData.GetValue<string>("givemoney")), "优惠金额不能为空,请输入");
            if (isEndMoneyNull)
            {
                decimal endmoney = string.IsNullOrEmpty(objData.GetValue<string>("endmoney")) ? 10000000m : objData.GetValue<decimal>("endmoney");
                UIUtils.CheckError(objData.GetValue<decimal>("beginmoney") >= endmoney, "起始充值额必须小于截止充值额，请确认输入");
                UIUtils.CheckError(endmoney > 10000000m, string.Format("截止充值额上限为{0}，请确认输入", AppUtils.FormatNumberZeroString(10000000m, "other", 0)));
            }
            else
            {
                UIUtils.CheckError(string.IsNullOrEmpty(objData.GetValue<string>("endmoney")), "截止充值额不能为空,请输入");
                UIUtils.CheckError(objData.GetValue<decimal>("beginmoney") >= objData.GetValue<decimal>("endmoney"), "起始充值额必须小于截止充值额，请确认输入");
                UIUtils.CheckError(objData.GetValue<decimal>("endmoney") > 10000000m, string.Format("截止充值额上限为{0}，请确认输入", AppUtils.FormatNumberZeroString(10000000m, "other", 0)));

            }
            UIUtils.CheckError(objData.GetValue<decimal>("givemoney") > 10000000m, string.Format("优惠金额上限为{0}，请确认输入", AppUtils.FormatNumberZeroString(10000000m, "other", 0)));
        }
        /// <summary>
        /// Variant that requires endmoney to be filled.
        /// </summary>
        private void checkInputMoney(IHashObject objData)
        {
            checkInputMoney(objData, false);
        }
        /// <summary>
        /// When editing leaves a row that has a successor, the successor's beginmoney is
        /// overwritten with this row's endmoney, keeping the two ranges adjacent. The variable
        /// rowcount holds the selected row index.
        /// </summary>
        internal void doGridMoneyLostFocus(object sender, EventArgs e)
        {
            int rowcount = Form.gridMoney.SelectedRowIndex;
            int all = Form.gridMoney.RecordCount;
            if (rowcount + 1 < all)
            {
                IHashObject lastrowdata = Form.gridMoney.GetRowData(rowcount);
                IHashObject nextrowdata = Form.gridMoney.GetRowData(rowcount + 1);
                nextrowdata["beginmoney"] = lastrowdata["endmoney"];
                Form.gridMoney.ModifyRowData(rowcount + 1, nextrowdata);
            }
        }


        /// <summary>
        /// Limits gridMoney to 20 rows by deleting the row that pushed it over. When the selection
        /// lands on the trailing empty row, the last saved tier is checked first. If that tier is
        /// incomplete, inverted, already ends at the cap, or exceeds a limit, the new row is
        /// deleted and focus returns to the offending column.
        /// </summary>
        internal void doGridMoneySelectionChanged(object sender, EventArgs e)
        {
            if (Form.gridMoney.RowCount > 20)
            {
                Form.gridMoney.DeleteSelectedRow();
                UIUtils.CheckError(true, "当前系统允许录入最大行数为20行!");
            }
            // The trailing empty row is recognised as the last row with no data behind it.
            if (Form.gridMoney.SelectedRowIndex == Form.gridMoney.RowCount - 1 && Form.gridMoney.SelectedRowData == null)
            {
                IList list0 = Form.gridMoney.SaveData();
                // With no saved tiers, a lone row is left for entry, while extra rows are removed.
                if ((list0 == null || list0.Count == 0) && Form.gridMoney.RowCount == 1)
                {
                    //没有记录
                    return;
                }
                else if ((list0 == null || list0.Count == 0) && Form.gridMoney.RowCount > 1)
                {
                    //表格行数量已变化情况下    移除最后一行的操作
                    Form.gridMoney.DeleteSelectedRow();
                    return;
                }
                else if (list0 == null || list0.Count == 0)
                { return; }
                IHashObject item0 = list0[list0.Count - 1] as IHashObject;
                if (item0 == null && item0.Count == 0) return;
                // The checks run in a fixed order and stop at the first failure, so one message is
                // shown per attempt.
                if (string.IsNullOrEmpty(item0.GetValue<string>("beginmoney")))
                {
                    Form.gridMoney.DeleteSelectedRow();
                    MessageBox.Show("起始充值额不能为空,请输入", delegate()
                    {
                        Form.gridMoney.Columns["beginmoney"].Focus();
                    });
                    return;
                }
                if (string.IsNullOrEmpty(item0.GetValue<string>("endmoney")))
                {
                    Form.gridMoney.DeleteSelectedRow();
                    MessageBox.Show("截止充值额为空,系统将默认为最后一行,不能再增加级次", delegate()
                    {
                        Form.gridMoney.Columns["endmoney"].Focus();
                    });
                    return;
                }
                if (string.IsNullOrEmpty(item0.GetValue<string>("givemoney")))
                {
                    Form.gridMoney.DeleteSelectedRow();
                    MessageBox.Show("优惠金额不能为空,请输入", delegate()
                    {
                        Form.gridMoney.Columns["givemoney"].Focus();
                    });
                    return;
                }
                if (item0.GetValue<decimal>("beginmoney") >= item0.GetValue<decimal>("endmoney"))
                {
                    Form.gridMoney.DeleteSelectedRow();
                    MessageBox.Show("截止充值额必须大于起始充值额，请确认输入", delegate()
                    {
                        Form.gridMoney.Columns["endmoney"].Focus();
                    });
                    return;
                }
                // An endmoney of exactly 10000000 leaves no room above it, so no further tier can
                // follow.
                if (item0.GetValue<decimal>("endmoney") == new decimal(10000000))
                {
                    Form.gridMoney.DeleteSelectedRow();
                    MessageBox.Show(string.Format("截止充值额已达到上限{0}，无法再添加纪录", AppUtils.FormatNumberZeroString(new decimal(10000000), "other", 0)), delegate()
                    {
                        Form.gridMoney.Columns["endmoney"].Focus();
                    });
                    return;
                }                               
                if (item0.GetValue<decimal>("endmoney") > new decimal(10000000))
                {
                    Form.gridMoney.DeleteSelectedRow();
                    MessageBox.Show(string.Format("截止充值额上限为{0}，请确认输入", AppUtils.FormatNumberZeroString(new decimal(10000000), "other", 0)), delegate()
                    {
                        Form.gridMoney.Columns["endmoney"].Focus();
                    });
                    return;
                }
                if (item0.GetValue<decimal>("givemoney") > new decimal(10000000))
                {
                    Form.gridMoney.DeleteSelectedRow();
                    MessageBox.Show(string.Format("优惠金额上限为{0}，请确认输入", AppUtils.FormatNumberZeroString(new decimal(10000000), "other", 0)), delegate()
                    {
                        Form.gridMoney.Columns["givemoney"].Focus();
                    });
                    return;
                }

                // A valid last tier gets a new row that starts at its endmoney: after 100–500, the
                // new row begins at 500 with endmoney and givemoney blank.
                IHashObject objII = new HashObject();
                objII["beginmoney"] = item0["endmoney"];
                objII["endmoney"] = "";
                objII["givemoney"] = "";
                Form.gridMoney.AppendRowData(objII);

                Form.gridMoney.Columns["endmoney"].Focus();
                return;
            }
        }

        /// <summary>
        /// Keeps rsOtype and the gridPtype rows consistent. With rows present the user must
        /// confirm: accepting stores the new value and text in hdOtype and clears the grid, while
        /// declining puts the previous value and text from hdOtype back into rsOtype. With no rows,
        /// the snapshot is simply updated.
        /// </summary>
        internal void doOtypeChanage(object sender, EventArgs e)
        {
            if (Form.gridPtype.RecordCount > 0)
            {
                string msg = "当前积分方式列表中已有数据,更改辅助属性配置，将清除列表数据，确定继续吗？";
                MessageBox.Confirm(msg, delegate(bool rel)
                {
                    if (rel)
                    {
                       
                            Form.hdOtype.Value = Form.rsOtype.Value;//hidden域回填
                            Form.hdOtype.Tag = Form.rsOtype.Text;//hidden的tag回填
                            Form.gridPtype.Clear();
                        
                    }
                    else
                    {
                        Form.rsOtype.Value = Form.hdOtype.Value;//hidden域回填
                        Form.rsOtype.Text = Form.hdOtype.Tag.ToString();//hidden的tag回填
                    }
                });
            }
            else
            {
                Form.hdOtype.Value = Form.rsOtype.Value;//hidden域回填
                Form.hdOtype.Tag = Form.rsOtype.Text;//hidden的tag回填
            }
        }

        internal void doPtypeButtonClick(object sender, SelectorButtonClickEventArgs e)
        {
            ShowTC();
        }
        /// <summary>
        /// Opens the selector for a gridPtype row. selectptype 1 selects items with type "P".
        /// selectptype 2 selects auxiliary attributes with type "O" and page type "4", passing the
        /// chosen otypeid as defaultBID, which must not be empty.
        /// </summary>
        private void ShowTC()
        {
            string selecttype = "";
            string pagetype = "";
            string filters = "";
            bool ignorepricecontrol = false;
            bool ignorestockcontrol = false;
            string defaultBID = "";
            string defaultUID = "";
            bool umremark = false;
            string adminRightTag = AppUtils.UserID;
            IHashObject objData = Form.SaveData();
            int ptypeType = objData.GetValue<int>("selectptype");
            if (ptypeType == 1)
            {
                selecttype = "P";//商品
            }
            else if (ptypeType == 2)
            {
                selecttype = "O";
                pagetype = "4";
                defaultBID = objData.GetValue<string>("otypeid");
                if (string.IsNullOrEmpty(defaultBID))
                {
                    MessageBox.Show("辅助属性类型不能为空，请选择！");
                    Form.rsOtype.Focus();
                    return;
                }
            }

            // The callback uses only the first returned record, writes it into the selected grid
            // row as fcode, fname and fid, and then moves focus to consumemoney. ptypeType is
            // captured from when the selector was opened.
            CarpaClient.Selector.SelectorUtils.NoControlCallSelector((SelectorActionAfterClosed)delegate(object sender1, EventArgs e1, IHashObject selecteddata)
            {
                if (selecteddata != null && selecteddata.GetValue<int>("returndatacount") > 0)
                {
                    IHashObject rowdata = selecteddata.GetValue<IList>("returndata")[0] as IHashObject;
                    if (ptypeType == 1)
                    {//商品
                        IHashObject row = new HashObject();
                        row["fcode"] = rowdata.GetValue<string>("pusercode");
                        row["fname"] = rowdata.GetValue<string>("pfullname");
                        row["fid"] = rowdata.GetValue<string>("ptypeid");

                        IList all = Form.gridPtype.SaveData();

                        if (all != null)
                        {
                            
                            #region 同编制名称的记录重复校验２
                            // Items clash by id prefix as well as by equality. With an existing
                            // fid "AB", a new id "AB" or "ABCD" is rejected as already covered;
                            // with an existing "ABCD", a new "AB" is rejected because it would
                            // include it. Blank rows are skipped.
                            foreach (IHashObject item in all)
                            {
                                string fid = item.GetValue<string>("fid");
                                string newpid = row.GetValue<string>("fid");
                                if (string.IsNullOrEmpty(fid))//空行不判断
                                {
                                    continue;
                                }
                                UIUtils.CheckError(fid == newpid, string.Format("你所选择的商品“{0}”的记录已存在,故不能重复添加！", row.GetValue<string>("fname")));
                                UIUtils.CheckError(fid.Length > newpid.Length && fid.Substring(0, newpid.Length) == newpid, string.Format("你所选择的商品“{0}”包含了名称为“{1}”的记录,而名称为“{1}”的记录已存在，故不能重复添加！", row.GetValue<string>("fname"), item.GetValue<string>("fname")));
                                UIUtils.CheckError(fid.Length < newpid.Length && newpid.Substring(0, fid.Length) == fid, string.Format("你所选择的商品“{0}”在商品名称为“{1}”的分类中已包含,故不能重复添加！", row.GetValue<string>("fname"), item.GetValue<string>("fname")));
                            }
                            #endregion
                        }
                        Form.gridPtype.ModifySelectedRowData(row);
                    }
                    else if (ptypeType == 2)
                    {//辅助属性
                        IHashObject row = new HashObject();
                        row["fcode"] = rowdata.GetValue<string>("usercode");
                        row["fname"] = rowdata.GetValue<string>("fullname");
                        row["fid"]=rowdata.GetValue<string>("otypeid");
                        IList all = Form.gridPtype.SaveData();

                        if (all != null)
                        {
                            // Auxiliary attributes are checked only for an exact duplicate id.
                            foreach (IHashObject item in all)
                            {
                                if (string.IsNullOrEmpty(item.GetValue<string>("fid")))//空行不判断
                                {
                                    continue;
                                }
                                UIUtils.CheckError(item.GetValue<string>("fid") == row.GetValue<string>("fid"), string.Format("辅助属性名称为“{0}”的记录已存在,不能重复添加！", row.GetValue<string>("fname")));
                            }                            
                        }
                        Form.gridPtype.ModifySelectedRowData(row);
                    }
                    else 
                    {
                        // Reached when selectptype was neither 1 nor 2; in that case the selector
                        // was still opened with an empty type.
                        UIUtils.CheckError(true, "参数有误，请与开发人员联系");
                    }
                    Form.gridPtype.Columns["consumemoney"].Focus();
                }

            }, selecttype, pagetype, filters, ignorepricecontrol, ignorestockcontrol, defaultBID, defaultUID, umremark, adminRightTag);
        }

        /// <summary>
        /// Switching between items and auxiliary attributes clears gridPtype after confirmation.
        /// Captions and rsOtype visibility then follow the resulting index, 0 for items and 1 for
        /// auxiliary attributes, set inside the callback so they reflect the user's answer.
        /// </summary>
        internal void doPtypeTypeChange(object sender, EventArgs e)
        {
            if (Form.gridPtype.RecordCount > 0)
            {
                string msg = "当前积分方式列表中已有数据,更改配置，将清除列表数据，确定继续吗？";
                MessageBox.Confirm(msg, delegate(bool rel)
                {
                    if (rel)
                    {
                        Form.gridPtype.Clear();
                    }
                    else
                    {
                        // Declining reverts the choice: any non-zero index becomes 0, and 0
                        // becomes 1.
                        Form.rbtnPtypeType.SelectedIndex = Form.rbtnPtypeType.SelectedIndex != 0 ? 0 : 1;
                    }
                    int type = Form.rbtnPtypeType.SelectedIndex;
                    if (type == 0)
                    {
                        Form.gridPtype.Columns["fcode"].Caption = "商品编号";
                        Form.gridPtype.Columns["fname"].Caption = "商品名称";
                        Form.rsOtype.IsVisible = false;
                    }
                    else if (type == 1)
                    {
                        Form.gridPtype.Columns["fcode"].Caption = "辅助属性编号";
                        Form.gridPtype.Columns["fname"].Caption = "辅助属性名称";
                        Form.rsOtype.IsVisible = true;
                    }
                });
            }
            else
            { 
                int type = Form.rbtnPtypeType.SelectedIndex;
                if (type == 0)
                {
                    Form.gridPtype.Columns["fcode"].Caption = "商品编号";
                    Form.gridPtype.Columns["fname"].Caption = "商品名称";
                    Form.rsOtype.IsVisible = false;
                }
                else if (type == 1)
                {
                    Form.gridPtype.Columns["fcode"].Caption = "辅助属性编号";
                    Form.gridPtype.Columns["fname"].Caption = "辅助属性名称";
                    Form.rsOtype.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// Limits gridPtype to 150 rows. When the selection lands on the trailing empty row, that
        /// row is kept only if the last saved row has an fid and the grid has exactly one more row
        /// than the saved data; otherwise the selected row is deleted.
        /// </summary>
        internal void doGridPtypeSelectionChanged(object sender, EventArgs e)
        {
            if (Form.gridPtype.RowCount > 150)
            {
                Form.gridPtype.DeleteSelectedRow();
                UIUtils.CheckError(true, "当前系统允许录入最大行数为150行!");
            }
            if (Form.gridPtype.SelectedRowIndex == Form.gridPtype.RowCount - 1 && Form.gridPtype.SelectedRowData == null)
            {
                IList list0 = Form.gridPtype.SaveData();
                if ((list0 == null || list0.Count == 0) && Form.gridPtype.RowCount == 1)
                {
                    //没有记录
                    return;
                }
                else if ((list0 == null || list0.Count == 0) && Form.gridPtype.RowCount > 1)
                {
                    //表格行数量已变化情况下    移除最后一行的操作
                    Form.gridPtype.DeleteSelectedRow();
                    return;
                }
                //商品为空
                if (string.IsNullOrEmpty(((IHashObject)list0[list0.Count - 1]).GetValue<string>("fid")))
                {
                    Form.gridPtype.DeleteSelectedRow();
                    return;

                }


                // For example, 3 saved rows with 4 grid rows keep the new row, while 3 saved rows
                // with 5 grid rows remove it.
                if (list0.Count + 1 == Form.gridPtype.RowCount)
                {
                    return;


                }
                else
                {
                    //表格行数量已变化情况下    移除非最后一行的操作
                    Form.gridPtype.DeleteSelectedRow();
                    return;
                }

            }
        }
        /// <summary>
        /// A row with no data yet refuses edits to integral and consumemoney, so an item or
        /// attribute has to be chosen before amounts can be typed.
        /// </summary>
        internal void doGridPtypeBeginCellEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject objData = Form.gridPtype.SelectedRowData;
            if (objData == null)
            {
                if (e.Column.DataField.ToLower() == "integral" || e.Column.DataField.ToLower() == "consumemoney")
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// If either the code or the name has been cleared, fid, fcode and fname are blanked
        /// together so the row cannot keep an id without a visible item; doConfirm then rejects it
        /// for the empty fid.
        /// </summary>
        internal void doPtypeChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject objData = Form.gridPtype.SelectedRowData;
            if (objData == null || objData.Count <= 0) return;
            if (string.IsNullOrEmpty(objData.GetValue<string>("fcode"))
                || string.IsNullOrEmpty(objData.GetValue<string>("fname")))
            {
                objData["fid"] = "";
                objData["fcode"] = "";
                objData["fname"] = "";
                Form.gridPtype.ModifyRowData(Form.gridPtype.SelectedRowIndex, objData);
            }
            
        }
       
        internal void doIntegralType(object sender, EventArgs e)
        {
            changeIntegralType();
        }

        /// <summary>
        /// resault holds the checkbox state at the moment of the change. Unchecking while gridMoney
        /// has tiers asks for confirmation: accepting clears the tiers and disables defaultmoney,
        /// defaultscore and Atype, while declining re-checks the box and re-enables them. In every
        /// branch, hp_Money ends up following the checkbox.
        /// </summary>
        internal void doIsAllowOnChange(object sender, EventArgs e)
        {
            bool resault = Form.cbxIsAllowAdd.IsChecked;
            IList array = Form.gridMoney.SaveData();
            if (!Form.cbxIsAllowAdd.IsChecked && array != null && array.Count > 0)
            {
                string msg = "当前充值优惠规则列表中已有数据,更改配置，将清除列表数据，确定继续吗？";

                MessageBox.Confirm(msg, delegate(bool rel)
                {
                    if (rel)
                    {
                        Form.gridMoney.Clear();
                        if (resault)
                        {
                            Form.defaultmoney.IsEnabled = true;
                            Form.defaultscore.IsEnabled = true;
                            Form.Atype.IsEnabled = true;
                        }
                        else
                        {
                            Form.defaultmoney.IsEnabled = false;
                            Form.defaultscore.IsEnabled = false;
                            Form.Atype.IsEnabled = false;
                        }
                        Form.hp_Money.IsEnabled = Form.cbxIsAllowAdd.IsChecked;
                    }
                    else
                    {
                        resault = true;
                        Form.cbxIsAllowAdd.IsChecked = resault;
                        if (resault)
                        {
                            Form.defaultmoney.IsEnabled = true;
                            Form.defaultscore.IsEnabled = true;
                            Form.Atype.IsEnabled = true;
                        }
                        else
                        {
                            Form.defaultmoney.IsEnabled = false;
                            Form.defaultscore.IsEnabled = false;
                            Form.Atype.IsEnabled = false;
                        }
                        Form.hp_Money.IsEnabled = Form.cbxIsAllowAdd.IsChecked;
                    }
                });
            }
            else
            {
                if (resault)
                {
                    Form.defaultmoney.IsEnabled = true;
                    Form.defaultscore.IsEnabled = true;
                    Form.Atype.IsEnabled = true;
                }
                else
                {
                    Form.defaultmoney.IsEnabled = false;
                    Form.defaultscore.IsEnabled = false;
                    Form.Atype.IsEnabled = false;
                }
                Form.hp_Money.IsEnabled = Form.cbxIsAllowAdd.IsChecked;
            }
        }

        /// <summary>
        /// BirthdayNum is editable only while BirthdayFlag is checked, matching the isBirthdayFlag
        /// rule applied in Initialize.
        /// </summary>
        internal void doBirthdayFlagChange(object sender, EventArgs e)
        {
            Form.BirthdayNum.IsEnabled = Form.BirthdayFlag.IsChecked;
        }
    }
}
