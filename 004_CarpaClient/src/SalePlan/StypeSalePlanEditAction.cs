/*
 * Edits a sales plan that splits overall rating and plan amounts across branch rows and then
 * across time periods. Initialize loads the form and builds one grid column group per period, each
 * with a rating field "index{i}" and a plan field "plan{i}". It records the period count in
 * timescalecount, which the validation and allocation helpers share. Cell and editor handlers keep
 * each row's share percentage and its totals in step with the overall totals. The batch actions
 * open a modal dialog and, on its Ok, spread row totals over the periods either evenly or by
 * per-period percentages. doSave runs both validators before packing the header and rows for the
 * asynchronous save call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Controls;

using Carpa.Collections;
using Carpa.Net;

using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.SalePlan.Proxy;

using CarpaClient.Utils;
using Galbenia.Web.Ajax;

using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.SalePlan
{
    public class StypeSalePlanEditAction : PageAction<StypeSalePlanEditForm, StypeSalePlanEditServiceProxy>
    {
        /// <summary>
        /// Number of period column groups in the current layout, set only by AddGridColumns. The
        /// validators compare row totals against it and the allocation loops run up to it, so it
        /// must match the index{i}/plan{i} fields present in the rows.
        /// </summary>
        private int timescalecount = 0;
        /// <summary>
        /// Prefix for the per-period rating fields, with the period index appended: "index0",
        /// "index1", and so on. Prefixing it with "total" gives the row total field "totalindex"
        /// that doAverage and doPercent read.
        /// </summary>
        private string indexdefield = "index";
        /// <summary>
        /// Prefix for the per-period plan fields, such as "plan0". Prefixing it with "total" gives
        /// the row total field "totalplan".
        /// </summary>
        private string plandefield = "plan";

        public StypeSalePlanEditAction(StypeSalePlanEditForm form)
            : base(form)
        {
        }

        public StypeSalePlanEditAction()
        {
        }

        protected override StypeSalePlanEditForm CreateForm()
        {
            return GamlReader.LoadForm<StypeSalePlanEditForm>("SalePlan/StypeSalePlanEdit.gaml");
        }

        /// <summary>
        /// The period group selector becomes read-only when the "ifmodify" parameter is "1", so an
        /// existing plan cannot switch its period layout. Tab stop follows the read-only state so
        /// keyboard focus skips a locked selector. InitGrid runs last, after the ids are set.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.timeid.Value = PageParams.GetValue<string>("timeid", "");
            Form.planid.Value = PageParams.GetValue<string>("planid", "");
            Form.moneyunit.Text = "元";
            Form.timeids.IsReadOnly = PageParams.GetValue<string>("ifmodify") == "1";
            Form.timeids.IsTabStop = !Form.timeids.IsReadOnly;
            InitGrid();
        }

         /// <summary>
         /// Period columns are always built from the server-provided "timedetail" list. Plan data
         /// is bound only when a "planid" parameter is present and "plandata" is a non-empty hash,
         /// so a new plan starts with an empty grid.
         /// </summary>
         private void InitGrid()
         {
             IList timelist = (IList)ServerContext["timedetail"];
             AddGridColumns(timelist);

             if (PageParams.GetValue<string>("planid", "") == "") return;
             IHashObject plan = (IHashObject)ServerContext["plandata"];
             if (plan == null || plan.Count == 0) return;
             base.Form.DataSource = plan;
             Form.timeids.Value = PageParams.GetValue<string>("timeid");
             Form.timeids.IsReadOnly = PageParams.GetValue<string>("ifmodify") == "1";
         }

         /// <summary>
         /// Appends one group per period, captioned with that item's "periodtime", holding two
         /// summed money columns. For example, three periods give groups with fields index0..index2
         /// and plan0..plan2. RemoveGridColumns keeps the first five columns and drops everything
         /// after them, so these groups must come after those five.
         /// </summary>
         private void AddGridColumns(IList timelist)
         {
             // Overwritten on every call, including the asynchronous redraw after the period group
             // changes.
             timescalecount = timelist.Count;
             for (int i = 0; i < timelist.Count; i++)
             {
                 Column group1 = new Column();
                 group1.Caption = ((IHashObject)timelist[i])["periodtime"].ToString();
 
                 XWNumberColumn columni = new XWNumberColumn();
                 columni.Caption = "额定";
                 columni.DataField = indexdefield + i.ToString();
                 columni.SummaryKind = ColumnSummaryKind.Sum;
                 columni.TypeName = "total";
                 columni.NumberType = NumberType.Money;
                 columni.DecimalDigits = DigitConfig.GetRountDigit(DigitType.Total);
                 columni.DecimalPrecision = 12;
                 group1.Children.Add(columni);

                 XWNumberColumn columnp = new XWNumberColumn();
                 columnp.Caption = "计划";
                 columnp.DataField = plandefield + i.ToString();
                 columnp.SummaryKind = ColumnSummaryKind.Sum;
                 columnp.TypeName = "total";
                 columnp.NumberType = NumberType.Money;
                 columnp.DecimalDigits = DigitConfig.GetRountDigit(DigitType.Total);
                 columnp.DecimalPrecision = 12;
                 group1.Children.Add(columnp);

                 this.Form.grid.Columns.Add(group1);
             }

         }

        /// <summary>
        /// Handles a change to an overall total editor by rescaling every row's matching total
        /// field from that row's share. Rows with neither a share nor a value in that field are
        /// skipped. Rows with no share first get one derived from their current value. Amounts are
        /// rounded to whole units: total 999 with share 33.33 gives 332.9667, stored as 333.
        /// </summary>
        public void doAllChange(object sender, EventArgs e)
        {
            // Drops the first three characters of the editor's DataField to get the row field
            // name, e.g. "alltotalindex" becomes "totalindex".
            string timename = ((NumberEdit)sender).DataField.Substring(3, ((NumberEdit)sender).DataField.Length - 3);
            // An empty editor leaves the rows unchanged instead of converting an empty string.
            if ((((NumberEdit)sender).Text).ToString() == "") return;
            decimal totalindex = Convert.ToDecimal(((NumberEdit)sender).Text);
            IList list = this.Form.grid.DataSource;
            if (list == null) return;
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject rowdata = (IHashObject)list[i];
                if (rowdata.GetValue<string>("shareper", "") == "" && rowdata.GetValue<string>(timename, "") == "")
                {
                    continue;
                }
                // With no share yet, the share is derived from the overall total and the row's
                // value; e.g. total 1000 and row value 250 gives 25.00.
                if (rowdata.GetValue<string>("shareper", "") == null || rowdata.GetValue<string>("shareper", "") == "")
                    rowdata["shareper"] = totalindex == 0 ? 0 : Convert.ToDecimal((rowdata.GetValue<decimal>(timename, 0) / totalindex * 100).ToString("0.00"));
                // Formatting with "0" and parsing back rounds the amount to a whole number before
                // it is stored.
                rowdata[timename] = Convert.ToDecimal((totalindex * rowdata.GetValue<decimal>("shareper", 0) / 100).ToString("0"));
                this.Form.grid.ModifyRowData(i, rowdata, true);
            }
        }

        /// <summary>
        /// Handles a pick in the branch selector column. The chosen type id is compared against the
        /// saved rows, and the pick is rejected if another row already uses it. Otherwise the row
        /// gets the branch id and full name, and the grid is rebuilt on the next dispatcher pass.
        /// </summary>
        public void dofillstype(object sender, SelectorSelectedEventArgs e)
        {
            IHashObject rowdata = this.Form.grid.SelectedRowData;
            int selectindex = this.Form.grid.SelectedRowIndex;
            // SaveData supplies the committed rows; its count may differ from the grid's visible
            // rows, which is why the selected index is clamped below.
            IList saveDataList = this.Form.grid.SaveData();
            if (rowdata == null) rowdata = new HashObject();
            // Kept unclamped, because the row write must target the actual grid row while the
            // duplicate check uses the clamped index.
            int seindex = this.Form.grid.SelectedRowIndex;
            // An empty selected row is new, so its index is clamped to at most one past the last
            // saved row. With three saved rows and the new row at 3, the index stays 3 and every
            // saved row is checked.
            if (rowdata.Count == 0 && selectindex > saveDataList.Count) selectindex = saveDataList.Count;
            // An existing row is clamped to the last saved index so that the row itself can be
            // excluded from the duplicate check.
            if (rowdata.Count > 0 && selectindex > saveDataList.Count - 1) selectindex = saveDataList.Count - 1;
            string typeid1 = (((IHashObject)((XWSelectorColumn)sender).Selector.SelectedData)["typeid"]).ToString();
            int i = 0;
            foreach (IHashObject data in saveDataList)
            {
                // For an empty selected row, any saved row with the same type id counts as a
                // duplicate. Otherwise only rows at a different position count, so re-picking a
                // row's own branch passes.
                if ((data.GetValue<string>("stypeid", "") == typeid1 && rowdata.Count == 0) || (data.GetValue<string>("stypeid", "") == typeid1 && i != selectindex))
                {
                    MessageBox.Show("分支机构重复！");
                    // On a duplicate, the selected row's data is cleared and focus returns to the
                    // branch cell for another pick.
                    this.Form.grid.ClearSelectedRowData();
                    this.Form.grid.FocusSelectedRowColumn("stypeid");
                    return;
                }
                i++;
            }
            rowdata["stypeid"] = ((IHashObject)((XWSelectorColumn)sender).Selector.SelectedData)["typeid"];
            rowdata["sfullname"] = ((IHashObject)((XWSelectorColumn)sender).Selector.SelectedData)["fullname"];
            this.Form.grid.ModifyRowData(seindex, rowdata, true);
            delEmptyRow(selectindex);
        }

        /// <summary>
        /// Recomputes the selected row's totals from its share percentage after the share changes:
        /// alltotol 5000 with share 12.5 gives totalindex 625. Each total is recomputed only when
        /// its overall figure is filled in. The arguments are not read, which lets doChangePercent
        /// call this with nulls.
        /// </summary>
        public void doPerChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowdata = this.Form.grid.SelectedRowData;
            if (rowdata.GetValue<string>("shareper", "") == null || rowdata.GetValue<string>("shareper", "") == "") return;
            // Returns when both overall totals are empty, since there is nothing to scale against.
            if (this.Form.alltotol.Text == "" && this.Form.allplan.Text == "") return;
            if (this.Form.alltotol.Text != "")
                rowdata["totalindex"] = Convert.ToDecimal((Convert.ToDecimal(this.Form.alltotol.Text) * rowdata.GetValue<decimal>("shareper", 0) / 100).ToString("0"));
            if (this.Form.allplan.Text != "")
                rowdata["totalplan"] = Convert.ToDecimal((Convert.ToDecimal(this.Form.allplan.Text) * rowdata.GetValue<decimal>("shareper") / 100).ToString("0"));
            this.Form.grid.ModifySelectedRowData(rowdata);
        }

        /// <summary>
        /// Handles an edit to a row's totalindex or totalplan by deriving the share from it and
        /// then letting doPerChange recompute both totals from that share. With allplan 8000 and
        /// row totalplan 2000, the share becomes 25. Both totals are then rebuilt from 25%, so the
        /// other total follows and the edited value may be re-rounded.
        /// </summary>
        public void doChangePercent(object sender, ColumnChangeEventArgs e)
        {
            string fieldname = ((NumberColumn)sender).DataField;
            IHashObject rowdata = this.Form.grid.SelectedRowData;
            if (rowdata.GetValue<string>(fieldname, "") == null || rowdata.GetValue<string>(fieldname, "") == "") return;
            // Returns when the overall figure that matches the edited field is empty, because it
            // is the divisor below.
            if ((this.Form.alltotol.Text == "" && fieldname == "totalindex") || (fieldname == "totalplan" && this.Form.allplan.Text == "")) return;
            decimal totalindex = 0;
            if (fieldname == "totalindex")
                totalindex = Convert.ToDecimal(this.Form.alltotol.Text);
            else
                totalindex = Convert.ToDecimal(this.Form.allplan.Text);
            // The share is formatted with the percentage digit setting before doPerChange
            // multiplies by it.
            if (this.Form.alltotol.Text != "")
                rowdata["shareper"] = DigitConfig.FormaDigit(Convert.ToDecimal(rowdata.GetValue<decimal>(fieldname, 0) / totalindex * 100), DigitType.Percentage);
            this.Form.grid.ModifySelectedRowData(rowdata);
            doPerChange(null, null);
        }

        /// <summary>
        /// Runs both validators before building the payload: header fields, the grid rows under
        /// "detial", and the plan id, which is empty for a new plan. The save is asynchronous. An
        /// empty result string means success and closes the form through DoOk once the message is
        /// acknowledged; any other result is shown as the message.
        /// </summary>
        public void doSave(object sender, EventArgs e)
        {
            // Passes code 1 so that the share-sum message uses the saving wording.
            checkAllConfig(1);
            checkDetial();

            IHashObject data = new HashObject();
            data["timetotalid"] = this.Form.timeids.Value;
            data["planid"] = PageParams.GetValue<string>("planid", "");
            data["fullname"] = this.Form.planname.Text;
            data["moneyunit"] = this.Form.moneyunit.Text;
            data["alltotalindex"] = this.Form.alltotol.Text;
            data["alltotalplan"] = this.Form.allplan.Text;
            data["comment"] = this.Form.comment.Text;
            IList saveDataList = this.Form.grid.SaveData();
            data["detial"] = saveDataList;
            this.Service.ShowWaiting(this.Form, "请稍等...");           
            Service.doSaveData(data, result =>
            {

                if (result == "")
                {
                    MessageBox.Show("保存成功!", delegate()
                        {
                            Form.DoOk();
                        });
                }
                else
                {
                    MessageBox.Show(result);
                }

            });
        }

        /// <summary>
        /// Validates the header and the whole grid before saving (code 1) or batch allocation (code
        /// 0); code only selects which share-sum message applies. The overall rating may not exceed
        /// the overall plan, and at least one row is required. Each share must lie in (0, 100], the
        /// shares must sum to exactly 100, and the row totals must sum exactly to the overall
        /// totals.
        /// </summary>
        private void checkAllConfig(int code)
        {
            UIUtils.CheckError(this.Form.timeids.Text == "", "请选择时段组");
            UIUtils.CheckError(this.Form.planname.Text == "", "请输入销售计划名称");
            UIUtils.CheckError(this.Form.alltotol.Text == "", "请填写整体额定总额");
            UIUtils.CheckError(this.Form.alltotol.Text == "0", "销售计划整体额定总额必须大于0");
            UIUtils.CheckError(this.Form.allplan.Text == "", "请填写整体计划总额");
            UIUtils.CheckError(this.Form.allplan.Text == "0", "销售计划整体计划总额必须大于0");
            UIUtils.CheckError((Convert.ToDecimal(this.Form.alltotol.Text.ToString()) > Convert.ToDecimal(this.Form.allplan.Text.ToString())), "整体计划总额小于额定总额！");
            IList saveDataList = this.Form.grid.SaveData();
            UIUtils.CheckError(saveDataList.Count == 0, "请填销售计划明细");

            decimal Sungrpper = 0, Sumindex = 0, Sumplan = 0;
            foreach (IHashObject item in saveDataList)
            {
                UIUtils.CheckError(item.GetValue<decimal>("shareper") == 0 || item.GetValue<decimal>("shareper") > 100, "分摊比例必须大于0，小于等于100");
                Sungrpper += item.GetValue<decimal>("shareper");
                Sumindex += item.GetValue<decimal>("totalindex");
                Sumplan += item.GetValue<decimal>("totalplan");
            
            }
            UIUtils.CheckError(Sungrpper != 100 && code == 0, "分摊比例之和不为100，不能分摊！");
            UIUtils.CheckError(Sungrpper != 100 && code == 1, "分摊比例之和不为100，不能保存！");
            UIUtils.CheckError(Sumindex != Convert.ToDecimal(this.Form.alltotol.Text), "各分支机构额定总额之和不等于总体额定值！");
            UIUtils.CheckError(Sumplan != Convert.ToDecimal(this.Form.allplan.Text), "各分支机构计划总额之和不等于总体计划值！");
            for (int i = 0; i < saveDataList.Count; i++)
            {
                UIUtils.CheckError(((IHashObject)saveDataList[i]).GetValue<string>("stypeid", "") == "", string.Format("第{0}行分支机构没有选择！", (i + 1).ToString()));
                UIUtils.CheckError(((IHashObject)saveDataList[i]).GetValue<string>("shareper", "") == "", string.Format("第{0}行分摊比例没有填写！", (i + 1).ToString()));
                UIUtils.CheckError(((IHashObject)saveDataList[i]).GetValue<string>("totalindex", "") == "" || ((IHashObject)saveDataList[i]).GetValue<decimal>("totalindex", 0) == 0, string.Format("第{0}行额定总额没有填写或为0！", (i + 1).ToString()));
                // Each row total must be at least the period count, because allocation gives every
                // period a whole amount greater than zero. With 12 periods, a totalindex of 10
                // fails here.
                UIUtils.CheckError((((IHashObject)saveDataList[i]).GetValue<decimal>("totalindex", 0) < timescalecount), string.Format("第{0}行额定总额小于分摊期数，不允许分摊！", (i + 1).ToString()));
                UIUtils.CheckError(((IHashObject)saveDataList[i]).GetValue<string>("totalplan", "") == "" || ((IHashObject)saveDataList[i]).GetValue<decimal>("totalplan", 0) == 0, string.Format("第{0}行计划总额没有填写或为0！", (i + 1).ToString()));
                UIUtils.CheckError((((IHashObject)saveDataList[i]).GetValue<decimal>("totalplan", 0) < timescalecount), string.Format("第{0}行计划总额小于分摊期数，不允许分摊！", (i + 1).ToString()));
            }

        }

        /// <summary>
        /// Checks each row's per-period amounts. Every period's rating and plan must be filled in
        /// and non-zero. Their whole-number sums must equal the row's totalindex and totalplan
        /// within Balance, which stays 0, so the match is exact. A totalindex of 1000 with periods
        /// 333, 333 and 333 sums to 999 and fails. The shares across rows must also total exactly
        /// 100.
        /// </summary>
        private void checkDetial()
        {
            IList saveDataList = this.Form.grid.SaveData();
            decimal sumper = 0, sumindex, sumplan, Balance=0;

            foreach (IHashObject rowdata in saveDataList)
            {
                sumindex = 0;
                sumplan = 0;
                int k = 1;
                for (int i = 0; i < timescalecount; i++)
                {
                    UIUtils.CheckError(string.IsNullOrEmpty(rowdata.GetValue<string>(indexdefield + i.ToString(), "")) || rowdata.GetValue<decimal>(indexdefield + i.ToString(), 0) == 0, string.Format("分支机构【{0}】第{1}期的额定额没有填写或为0!", rowdata["sfullname"], k.ToString()));
                    UIUtils.CheckError(string.IsNullOrEmpty(rowdata.GetValue<string>(plandefield + i.ToString(), "")) || rowdata.GetValue<decimal>(plandefield + i.ToString(), 0) == 0, string.Format("分支机构【{0}】第{1}期的计划额没有填写或为0!", rowdata["sfullname"], k.ToString()));
                    // Each period amount is rounded to a whole number before summing, matching the
                    // rounding the allocation helpers apply.
                    sumindex += Convert.ToDecimal(rowdata.GetValue<decimal>(indexdefield + i.ToString()).ToString("0"));
                    sumplan += Convert.ToDecimal(rowdata.GetValue<decimal>(plandefield + i.ToString()).ToString("0"));
                    k++;
                }
                UIUtils.CheckError(sumindex < rowdata.GetValue<decimal>("totalindex")-Balance, string.Format("分支机构【{0}】各个时间段金额之和({1})小于总额({2})", rowdata.GetValue<string>("sfullname"), sumindex, rowdata.GetValue<decimal>("totalindex").ToString("0")));
                UIUtils.CheckError(sumindex > rowdata.GetValue<decimal>("totalindex")+Balance, string.Format("分支机构【{0}】各个时间段金额之和({1})大于总额({2})", rowdata.GetValue<string>("sfullname"), sumindex, rowdata.GetValue<decimal>("totalindex").ToString("0")));
                UIUtils.CheckError(sumplan < rowdata.GetValue<decimal>("totalplan")-Balance, string.Format("分支机构【{0}】各个时间段金额之和({1})小于总额({2})", rowdata.GetValue<string>("sfullname"), sumplan, rowdata.GetValue<decimal>("totalplan").ToString("0")));
                UIUtils.CheckError(sumplan > rowdata.GetValue<decimal>("totalplan")+Balance, string.Format("分支机构【{0}】各个时间段金额之和({1})大于总额({2})", rowdata.GetValue<string>("sfullname"), sumplan, rowdata.GetValue<decimal>("totalplan").ToString("0")));
                sumper += rowdata.GetValue<decimal>("shareper");
            }
            UIUtils.CheckError(sumper < 100, string.Format("各个分支机构的分摊比例总和小于100%"));
            UIUtils.CheckError(sumper > 100, string.Format("各个分支机构的分摊比例总和大于100%"));
        }
        /// <summary>
        /// Resets the header text fields and empties the grid rows; the period columns stay.
        /// </summary>
        private void doClear()
        {
            this.Form.planname.Text = "";
            this.Form.allplan.Text = "";
            this.Form.alltotol.Text = "";
            this.Form.comment.Text = "";
            this.Form.grid.Clear();
        }

        /// <summary>
        /// Allocates only the selected row. checkstypeindex first validates the grid and that row.
        /// The batch dialog receives the period group id: the stored timeid when modifying,
        /// otherwise the selector's value. The dialog's Ok handler applies the chosen split to a
        /// copy of the row and writes the copy back to the selected row.
        /// </summary>
        public void doBacthConfigSalePlan(object sender, EventArgs e)
        {
            checkstypeindex();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BatchCongigAllPlanAction));
            action.PageParams["timeid"] = PageParams.GetValue<string>("ifmodify") == "1" ? this.Form.timeid.Value.ToString() : this.Form.timeids.Value.ToString();
            action.ExecuteModal();
            IHashObject oldData = (this.Form.grid.SelectedRowData);
            // The JSON round trip yields a separate hash, so allocation edits reach the grid only
            // through ModifySelectedRowData.
            string jsondata = JavaScriptSerializer.CreateInstance().Serialize(oldData);
            IHashObject newlist = JavaScriptSerializer.CreateInstance().Deserialize<IHashObject>(jsondata);
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject pageParams = action.Form.PageParams;
                // "ave" splits the totals evenly. Any other type uses per-period percentages from
                // "detial": the first entry for rating, and the second for plan when present,
                // otherwise the first again.
                if (pageParams["sharetype"].ToString() == "ave")
                {
                    // shareobject is matched with surrounding commas so only whole tokens count;
                    // ",totalindex,totalplan," allocates both totals.
                    if (pageParams["shareobject"].ToString().Contains(",totalindex,"))
                        doAverage(newlist, indexdefield);
                    if (pageParams["shareobject"].ToString().Contains(",totalplan,"))
                        doAverage(newlist, plandefield);
                    Form.grid.ModifySelectedRowData(newlist);
                }
                else
                {
                    IList detialDatalist = (IList)pageParams["detial"];
                    if (pageParams["shareobject"].ToString().Contains(",totalindex,")) doPercent(newlist, detialDatalist[0] as HashObject, indexdefield);
                    if (pageParams["shareobject"].ToString().Contains(",totalplan,"))
                    {
                        if (detialDatalist.Count > 1) 
                            doPercent(newlist, detialDatalist[1] as HashObject, plandefield);
                        else doPercent(newlist, detialDatalist[0] as HashObject, plandefield);
                    }
                    Form.grid.ModifySelectedRowData(newlist);
                }
            };


        }

        /// <summary>
        /// Applies the same header and whole-grid sum checks as checkAllConfig, always with the
        /// allocation wording. The per-row field checks cover only the selected row, which must
        /// exist.
        /// </summary>
        private void checkstypeindex()
        {
            UIUtils.CheckError(this.Form.timeids.Text == "", "请选择时段组");
            UIUtils.CheckError(this.Form.alltotol.Text == "", "请填写整体额定总额");
            UIUtils.CheckError(this.Form.alltotol.Text == "0", "销售计划整体额定总额必须大于0");
            UIUtils.CheckError(this.Form.allplan.Text == "", "请填写整体计划总额");
            UIUtils.CheckError(this.Form.allplan.Text == "0", "销售计划整体计划总额必须大于0");
            UIUtils.CheckError((Convert.ToDecimal(this.Form.alltotol.Text.ToString()) > 
                Convert.ToDecimal(this.Form.allplan.Text.ToString())), "整体计划总额小于额定总额！");
            UIUtils.CheckError(this.Form.grid.SelectedRowData == null, "请填销售计划明细");
            IList saveDataList = this.Form.grid.SaveData();
            decimal ger = 0, index = 0, plan = 0;
            foreach (IHashObject item in saveDataList)
            {
                UIUtils.CheckError(item.GetValue<decimal>("shareper") == 0 || item.GetValue<decimal>("shareper") > 100, "分摊比例必须大于0，小于等于100");
                ger += item.GetValue<decimal>("shareper");
                index += item.GetValue<decimal>("totalindex");
                plan += item.GetValue<decimal>("totalplan");
            }
            IHashObject curData = this.Form.grid.SelectedRowData;
            UIUtils.CheckError(ger != 100, "分摊比例之和不为100，不能分摊！");
            UIUtils.CheckError(index != Convert.ToDecimal(this.Form.alltotol.Text), "各分支机构额定总额之和不等于总体额定值！");
            UIUtils.CheckError(plan != Convert.ToDecimal(this.Form.allplan.Text), "各分支机构计划总额之和不等于总体计划值！");
            UIUtils.CheckError(curData.GetValue<string>("stypeid", "") == "", string.Format("请填写分支机构"));
            UIUtils.CheckError(curData.GetValue<string>("shareper", "") == "", string.Format("请填写分支机构【{0}】分摊比例", curData.GetValue<string>("sfullname", "")));
            UIUtils.CheckError(curData.GetValue<string>("totalindex", "") == "" || curData.GetValue<decimal>("totalindex", 0) == 0, string.Format("请填写分支机构【{0}】额定总额", curData.GetValue<string>("sfullname", "")));
            UIUtils.CheckError((curData.GetValue<decimal>("totalindex", 0) < timescalecount), string.Format("分支机构【{0}】的额定总额小于分摊期数，不允许分摊！", curData.GetValue<string>("sfullname", "")));
            UIUtils.CheckError(curData.GetValue<string>("totalplan", "") == "" || curData.GetValue<decimal>("totalplan", 0) == 0, string.Format("请填写分支机构【{0}】计划总额", curData.GetValue<string>("sfullname", "")));
            UIUtils.CheckError((curData.GetValue<decimal>("totalplan", 0) < timescalecount), string.Format("分支机构【{0}】的计划总额小于分摊期数，不允许分摊！", curData.GetValue<string>("sfullname", "")));
        }

        /// <summary>
        /// Spreads a row total evenly over the periods as whole amounts. Every period but the last
        /// gets the rounded average, and the last gets the remainder, so the periods sum exactly to
        /// the total. Total 1000 over 3 periods gives 333, 333, 334. Total 10 over 6 periods rounds
        /// the average 1.667 to 2, so five periods take 10 and the last is 0, which is rejected
        /// even though checkAllConfig accepted 10 ≥ 6.
        /// </summary>
        private void doAverage(IHashObject rowdata,string defieldname)
        {
            // defieldname doubles as the row total suffix: "index" reads totalindex and "plan"
            // reads totalplan.
            decimal avemony = Convert.ToDecimal((rowdata.GetValue<decimal>("total" + defieldname, 0) / timescalecount).ToString("0"));
            UIUtils.CheckError(avemony <= 0, "分摊后出现金额为0,不允许分摊，请确认！");
            decimal sum = 0;
            for (int i = 0; i < timescalecount; i++)
            {
                if (i != timescalecount-1)
                {
                    rowdata[defieldname + i.ToString()] = avemony;
                    sum += avemony;
                }
                else
                {
                    rowdata[defieldname + i.ToString()] = Convert.ToDecimal((rowdata.GetValue<decimal>("total" + defieldname, 0) - sum).ToString("0"));
                    UIUtils.CheckError(rowdata.GetValue<decimal>(defieldname + i.ToString()) <= 0, "分摊后出现金额小于等于0,不允许分摊，请确认！");
                }
            }
        }

        /// <summary>
        /// Spreads a row total by the percentages in shareper, read from its "per0".."per{N-1}"
        /// entries. Each period but the last gets total × percent / 100 rounded to a whole number
        /// and must be above zero. The last takes the remainder, so the sum matches the total even
        /// when the percentages do not add to 100. Total 1000 at 33.33% per period gives 333, 333,
        /// 334.
        /// </summary>
        private void doPercent(IHashObject rowdata, IHashObject shareper, string defieldname)
        {
            decimal sum = 0;
            for (int i = 0; i < timescalecount; i++)
            {
                if (i != timescalecount - 1)
                {
                    rowdata[defieldname + i.ToString()] = Convert.ToDecimal((rowdata.GetValue<decimal>("total" + defieldname, 0) * Convert.ToDecimal(shareper["per" + i.ToString()]) / 100).ToString("0"));
                    UIUtils.CheckError(rowdata.GetValue<decimal>(defieldname + i.ToString()) <= 0, "分摊后出现金额小于等于0,不允许分摊，请确认！");
                    // The accumulated sum uses the stored rounded value, so the remainder absorbs
                    // all rounding differences.
                    sum += Convert.ToDecimal(rowdata[defieldname + i.ToString()]);
                }
                else
                {
                    rowdata[defieldname + i.ToString()] = Convert.ToDecimal((rowdata.GetValue<decimal>("total" + defieldname, 0) - sum).ToString("0"));
                    UIUtils.CheckError(rowdata.GetValue<decimal>(defieldname + i.ToString()) <= 0, "分摊后出现金额为0,不允许分摊，请确认！");
                }
            }
        }

        /// <summary>
        /// Allocates every row at once after checkAllConfig(0). The Ok handler copies all saved
        /// rows through a JSON round trip and applies the same even or percentage split to each
        /// copy. It then replaces the grid's DataSource with the new list, which swaps out the rows
        /// instead of editing them in place.
        /// </summary>
        public void doAllConfig(object sender, EventArgs e)
        {
            checkAllConfig(0);
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BatchCongigAllPlanAction));
            action.PageParams["timeid"] = PageParams.GetValue<string>("ifmodify") == "1" ? this.Form.timeid.Value.ToString() : this.Form.timeids.Value.ToString(); 
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
                {
                    IList saveDataList = this.Form.grid.SaveData();
                    string jsondata = JavaScriptSerializer.CreateInstance().Serialize(saveDataList);
                    IList detialdatalist = JavaScriptSerializer.CreateInstance().Deserialize<IList>(jsondata);
                    IHashObject pageParams = action.Form.PageParams;
                    int index = 0;
                    IHashObjectList newlist = new HashObjectList();
                    foreach (IHashObject rowdata in detialdatalist)
                    {
                        pageParams = action.Form.PageParams;
                        if (pageParams["sharetype"].ToString() == "ave")
                        {
                            if (pageParams["shareobject"].ToString().Contains(",totalindex,")) doAverage(rowdata, indexdefield);
                            if (pageParams["shareobject"].ToString().Contains(",totalplan,")) doAverage(rowdata, plandefield);
                            newlist.Add(rowdata);
                            index++;
                        }
                        else
                        {
                            IList detialDatalist = (IList)pageParams["detial"];
                            if (pageParams["shareobject"].ToString().Contains(",totalindex,")) doPercent(rowdata, detialDatalist[0] as HashObject, indexdefield);
                            if (pageParams["shareobject"].ToString().Contains(",totalplan,"))
                            {
                                if (detialDatalist.Count > 1) 
                                    doPercent(rowdata, detialDatalist[1] as HashObject, plandefield);
                                else
                                    doPercent(rowdata, detialDatalist[0] as HashObject, plandefield);
                            }
                            newlist.Add(rowdata);
                            index++;
                        }

                    }
                    this.Form.grid.DataSource = newlist;
                };
        }

        /// <summary>
        /// Runs when the period group changes. It clears the rows and period columns, and redraws
        /// the columns only when a group is still selected, leaving the fixed columns alone
        /// otherwise.
        /// </summary>
        public void doChangeGrid(object sender, EventArgs e)
        {
            IList saveDataList = this.Form.grid.SaveData();
            if (saveDataList.Count == 0)
            {
                RemoveGridColumns();
                if (this.Form.timeids.Text == "")
                    return;
                DrawGridColumns();
            }
            else
            {
                RemoveGridColumns();
                if (this.Form.timeids.Text == "")
                    return;
                DrawGridColumns();
            }

        }

        /// <summary>
        /// Clears the rows, then removes every column after the first five. It walks from the end
        /// so removals do not shift indices still to be visited.
        /// </summary>
        private void RemoveGridColumns()
        {
            this.Form.grid.Clear();
            int count = this.Form.grid.Columns.Count;
            for (int i = count - 1; i > 4; i--)
                this.Form.grid.Columns.RemoveAt(i);
        }

        /// <summary>
        /// Fetches the period details for the selected group asynchronously. AddGridColumns runs in
        /// the callback, so timescalecount keeps its previous value until the server replies.
        /// </summary>
        private void DrawGridColumns()
        {
            string timeid1 = this.Form.timeids.Value.ToString();
            this.Service.getSaleTimeDetial(timeid1, timelist =>
                {
                    AddGridColumns(timelist);
                });

        }


        /// <summary>
        /// Handles Enter in the branch editor. Text that is non-empty and unchanged is kept as is.
        /// Otherwise the text is searched, and a hit with a new type id is written into the editor
        /// and the selected row, subject to the same duplicate check as dofillstype. The grid is
        /// then rebuilt on the next dispatcher pass.
        /// </summary>
        public void doGetStype(object sender, SelectorEnterPressEventArgs e)
        {
            if (e.Edit.Text != "" && !e.Edit.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }
            string word = e.Edit.Text;
            if (word == "") return;
            IHashObject data = Service.Search(word, "0");
            // No match, or a match without a type id, leaves the editor and row untouched.
            if (data == null || data["typeid"].ToString() == "") return;
            // Re-entering the branch the editor already holds skips the update and the duplicate
            // check.
            if (Convert.ToString(e.Edit.Value) == ((IHashObject)data)["typeid"].ToString())
            {
                return;
            }
            e.Edit.Value = data["typeid"].ToString();
            e.Edit.Text = data["fullname"].ToString();
            IHashObject rowdata = this.Form.grid.SelectedRowData;
            if (rowdata == null) rowdata = new HashObject();
            // The row keys come from the editor's DataField and DisplayField, while the duplicate
            // check below reads "stypeid".
            rowdata[e.Edit.DataField] = e.Edit.Value;
            rowdata[e.Edit.DisplayField] = e.Edit.Text;
            IList saveDataList = this.Form.grid.SaveData();
            int selectindex = this.Form.grid.SelectedRowIndex;
            // Clamps a new row's index to one past the last saved row so the duplicate check
            // compares it against every saved row.
            if (selectindex > saveDataList.Count - 1) selectindex = saveDataList.Count;
            int i = 0;
            foreach (IHashObject data1 in saveDataList)
            {
                if (data1.GetValue<string>("stypeid", "") == e.Edit.Value.ToString() && i != selectindex)
                {
                    MessageBox.Show("分支机构重复！");
                    this.Form.grid.ClearSelectedRowData();
                    e.Cancel = true;
                    this.Form.grid.FocusSelectedRowColumn("stypeid");
                    return;
                }
                i++;
            }
            this.Form.grid.ModifySelectedRowData(rowdata);
            e.Cancel = true;

            delEmptyRow(selectindex);
        }

        /// <summary>
        /// Defers the rebuild through the dispatcher so it runs after the current edit event
        /// finishes. The grid is reloaded from SaveData, so rows that SaveData does not return drop
        /// out. The selection is then restored to selectindex and focus moves to the share cell of
        /// that row.
        /// </summary>
        private void delEmptyRow(int selectindex)
        {
            this.Form.Dispatcher.BeginInvoke(new Action(() =>
                {
                    IList saveDataList = this.Form.grid.SaveData();
                    this.Form.grid.Clear();
                    this.Form.grid.DataSource = saveDataList;
                    this.Form.grid.SelectedRowIndex = selectindex;
                    IHashObject rowdata = this.Form.grid.SelectedRowData;
                    this.Form.grid.FocusSelectedRowColumn("shareper");
                    this.Form.grid.UpdateLayout();
                }));
        }
        /// <summary>
        /// Clears the selected row whenever a change leaves its "stypeid" empty, so no row keeps
        /// other values without a branch.
        /// </summary>
        public void doStypeChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowdata = e.RowData as HashObject;
            if (rowdata == null) return;
            if (rowdata.GetValue<string>("stypeid", "") != "") return;
            this.Form.grid.ClearSelectedRowData();

        }

        /// <summary>
        /// The branch column is always editable. Any other cell may be edited only when the
        /// selected row exists and contains an "stypeid" key, which forces the branch to be chosen
        /// first.
        /// </summary>
        public void doCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject rowdata = this.Form.grid.SelectedRowData;
            if (e.Column.DataField == "stypeid") return;
            if (rowdata == null || !rowdata.ContainsKey("stypeid"))
            {
                e.Cancel = true;
            }

        }
    }
}
