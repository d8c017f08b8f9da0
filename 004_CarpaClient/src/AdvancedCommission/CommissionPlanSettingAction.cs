/*
 * Drives a commission plan bill form on the client: a header, a grid of salespeople, and a grid of
 * completion-ratio brackets for the selected salesperson. Bracket rows for all salespeople are
 * kept in the detailsData cache, keyed by typeid. The row-select, data-change and row-deleting
 * handlers keep that cache in step with the two grids, and currentEtypeid tags bracket rows with
 * their owner. Save and audit both validate through CheckData, flatten the cache into a
 * detailsdata list and call SaveBill with bill state 1 or 2; unaudit returns the bill to state 1.
 * Bill state and the user's permissions decide which fields are editable and which buttons show.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

using Carpa;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;

using CarpaServer.Common.Proxy;
using CarpaServer.AdvancedCommission.Proxy;

namespace CarpaClient.AdvancedCommission
{
    /// <summary>
    /// Bill state values used here: "1" is saved and still editable, "2" is audited and locked, and
    /// anything else (including a missing state, read as "0") is a new bill. Server replies carry a
    /// type of ok or error plus a message.
    /// </summary>
    public class CommissionPlanSettingAction : ReportBasePager<CommissionPlanSettingForm, CommissionPlanSettingServiceProxy>
    {
        /// <summary>
        /// Cache of bracket rows per salesperson: the key is the salesperson row's typeid and the
        /// value is the list of RatioGrid rows (minregion, maxregion, proportion, percentage,
        /// typeid). Only this cache is sent on save, so a salesperson whose brackets never reached
        /// it fails CheckRuleDetails.
        /// </summary>
        private IHashObject detailsData = new HashObject();
        /// <summary>
        /// typeid of the salesperson row last selected in Grid. doDetailsGridChange stamps it onto
        /// bracket rows that lack one and uses it as their cache key. It stays empty until a row is
        /// selected.
        /// </summary>
        private string currentEtypeid = string.Empty;
        
        public CommissionPlanSettingAction(CommissionPlanSettingForm form) : base(form) { }

        public CommissionPlanSettingAction(){}

        /// <summary>
        /// 通过gaml字符串加载当前界面
        /// 
        /// 将为Form属性赋值
        /// </summary>
        protected override CommissionPlanSettingForm CreateForm()
        {
            return GamlReader.LoadForm<CommissionPlanSettingForm>("AdvancedCommission/CommissionPlanSetting.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // BillNumberId -1 marks a bill not yet stored, so the whole form is unlocked.
            // Otherwise only the buttons follow the stored state, and a missing state counts as a
            // new bill.
            if (Form.BillNumberId.Value != null && Form.BillNumberId.Value.ToString().Equals("-1"))
            {
                refreshUI(true);
            }
            else 
            {
                object obj = Form.BillState.Value ?? "0";       
                ButtonVisible(obj.ToString());
            }
            // showbill=1 opens the bill for viewing only. Fields are locked, the state-2 layout
            // hides every editing button, and unaudit is then hidden too, so none of the five
            // action buttons remain. This runs after the branch above and overrides it.
            if (PageParams.ContainsKey("showbill")&& PageParams.GetValue<string>("showbill","0").Equals("1"))
            {
                Form.Width = 970;
                Form.Height = 600;
                refreshUI(false);
                ButtonVisible("2");
                Form.btnUnCheck.IsVisible = false;
            }
            // The cache is seeded from detailsdata in the server context. When that value is
            // absent or isn't a hash object, an empty cache is used instead.
            detailsData = ServerContext["detailsdata"] as IHashObject??new HashObject();
            Form.Grid.AllowResetConfig =false;
            Form.RatioGrid.AllowResetConfig = false;
        }
        
        /// <summary>
        /// 页面刷新方法
        /// </summary>
        private void refreshUI(bool isEnabled)
        {
            Form.BillDate.IsEnabled = isEnabled;
            Form.BillCode.IsEnabled = isEnabled;
            Form.FullName.IsEnabled = isEnabled;
            Form.PlanStart.IsEnabled = isEnabled;
            Form.PlanEnd.IsEnabled = isEnabled;
            Form.CommissionStandard.IsEnabled = isEnabled;
            Form.Comment.IsEnabled = isEnabled;
            Form.Grid.IsReadOnly = !isEnabled;
            Form.saleplanid.IsEnabled = isEnabled;
            Form.RatioGrid.IsReadOnly = !isEnabled;
            SetGridDeleteRowVisible(isEnabled); 
            // Buttons are re-derived from the stored state at the end. Callers that need another
            // button layout call ButtonVisible again afterwards, as doAdd and Initialize do.
            object obj = Form.BillState.Value ?? "0";   
            ButtonVisible(obj.ToString());
        }

        /// <summary>
        /// 设置表格删除行是否可见
        /// </summary>
        /// <param name="isEnabled"></param>
        private void SetGridDeleteRowVisible(bool isEnabled)
        {
            // Both grids are expected to define a column named deletecolumn, so rows can only be
            // removed while the form is unlocked.
            Column column = Form.Grid.FindColumn("deletecolumn");
            column.IsVisible = isEnabled;

            Column ratiocolumn = Form.RatioGrid.FindColumn("deletecolumn");
            ratiocolumn.IsVisible = isEnabled;
        }

        /// <summary>
        /// 根据单据状态设置按钮是否可见
        /// </summary>
        private void ButtonVisible(string usestate)
        {
            // Saved ("1"): save, delete, audit and add, each gated by its permission. Audited
            // ("2"): only unaudit, if permitted. Anything else (new): save, audit and add by
            // permission, but no delete or unaudit.
            if (usestate.Equals("1"))
            {
                Form.btnUnCheck.IsVisible = false;
                Form.btnSave.IsVisible = Limit.LIMIT_INCENTIVE_ACCORDINGPLAN_EDIT;
                Form.btnDel.IsVisible = Limit.LIMIT_INCENTIVE_ACCORDINGPLAN_DEL;
                Form.btnCheck.IsVisible = Limit.LIMIT_INCENTIVE_ACCORDINGPLAN_AUDIT;
                Form.btnAdd.IsVisible = Limit.LIMIT_INCENTIVE_ACCORDINGPLAN_ADD;
            }
            else if (usestate.Equals("2"))
            {
                Form.btnUnCheck.IsVisible = Limit.LIMIT_INCENTIVE_ACCORDINGPLAN_UNAUDIT;
                Form.btnSave.IsVisible = false;
                Form.btnDel.IsVisible = false;
                Form.btnCheck.IsVisible = false;
                Form.btnAdd.IsVisible = false;
            }
            else
            {
                Form.btnUnCheck.IsVisible = false;
                Form.btnSave.IsVisible = Limit.LIMIT_INCENTIVE_ACCORDINGPLAN_EDIT;
                Form.btnDel.IsVisible = false;
                Form.btnCheck.IsVisible = Limit.LIMIT_INCENTIVE_ACCORDINGPLAN_AUDIT;
                Form.btnAdd.IsVisible = Limit.LIMIT_INCENTIVE_ACCORDINGPLAN_ADD;
            }
        }
       
        
        /// <summary>
        /// 添加操作
        /// </summary>
        public void doAdd(object sender, EventArgs e)
        {
            // The server supplies a blank bill. Inside the callback the cache is replaced, so the
            // previous bill's brackets aren't carried over, and the form is unlocked. The buttons
            // are then forced to the new-bill layout.
            Service.NewBill(delegate(IHashObject newbill)
               {
                   detailsData = new HashObject();
                   Form.DataSource = newbill;
                   
                    refreshUI(true);
                    ButtonVisible("0");
               }
            );
        }

        /// <summary>
        /// 保存操作
        /// </summary>
        public void doSave(object sender, EventArgs e) 
        {
            // Validation runs before any data is gathered; on failure CheckData has already raised
            // its own message.
            if (!CheckData()) return;
            IHashObject formData = Form.SaveData(false, true);
            IHashObjectList detailslist = new HashObjectList();

            // Each cache entry becomes one detail {typeid, rules}, where rules is that
            // salesperson's bracket list as cached; for example, a cache with keys A and B yields
            // two details. Null keys are skipped.
            foreach (string etypeid in detailsData.Keys)
            {
                if (null == etypeid)continue;
                IHashObject details = new HashObject();
                details["typeid"] = etypeid.ToString();
                details["rules"] =detailsData[etypeid];
                detailslist.Add(details);
            }
            formData["detailsdata"] = detailslist;
            // State 1 stores the bill as editable; doCheck sends the same payload with state 2.
            formData["billstate"] =1;
            

            // Only the first element of the result is read, for its type and message. On ok, the
            // form resets to a new bill only after the user closes the message box.
            Service.SaveBill(formData, delegate(IList result)
           {
               IHashObject hash = (IHashObject)result[0];
               string type = (string)hash["type"];
               string message = (string)hash["message"];
               if ("error" == type)
               {
                   MessageBox.Show(message);
               }
               else if ("ok" == type)
               {
                   MessageBox.Show(message, delegate()
                       {
                            doAdd(sender, e);
                       }
                    );
               }
           }
            );
        }
       /// <summary>
       /// 删除操作
       /// </summary>    
        public void doDel(object sender, EventArgs e)
        {
            // An id of -1 means the bill was never stored, so there is nothing to delete.
            if (UIUtils.CheckAlert(Form.BillNumberId.Value.ToString().Equals("-1"), "单据不存在，请稍候重试！"))
            {
                return;
            }
            // Only a saved (state 1) bill can be deleted, and only after confirmation. In the else
            // branch an audited bill gets a warning, and any other state does nothing.
            if (Form.BillState.Value != null && Form.BillState.Value.ToString().Equals("1"))
            {
                if (UIUtils.Confirm("确认删除此单据？"))
                {
                    Service.DeleteBill(Convert.ToInt32(Form.BillNumberId.Value), delegate(IHashObject result)
                    {
                        // The block runs when CheckAlert returns true for an ok type. A modal form
                        // is closed, and the form is reset to a new bill dated SysData.curdate,
                        // with focus on the code field.
                        if (UIUtils.CheckAlert(((IDictionary< string,  object>)result)["type"].ToString().Equals("ok"), "单据删除成功！"))
                        {
                            if (this.Form.IsModal)
                            {
                                this.Form.Close();
                            }
                            doAdd(sender, e);
                            Form.BillDate.Value = SysData.curdate;
                            Form.BillCode.Focus(true);
                        }                          
                    });
                }
            }
            else
            {
                UIUtils.CheckAlert(Form.BillState.Value.ToString().Equals("2"), "已经审核单据不能删除，请确认！");
            }
        }
        /// <summary>
        /// 审核操作
        /// </summary>
        public void doCheck(object sender, EventArgs e) 
        {
            // Audit re-runs full validation and sends the whole bill, cache included, so edits
            // made since the last save go out with the audit.
            if (!CheckData()) return;
            IHashObject formData = Form.SaveData(false, true);
            IHashObjectList detailslist = new HashObjectList();
            
            foreach (string etypeid in detailsData.Keys)
            {
                if (null == etypeid) continue;
                IHashObject details = new HashObject();
                details["typeid"] = etypeid.ToString();
                details["rules"] = detailsData[etypeid];
                detailslist.Add(details);
            }
            formData["detailsdata"] = detailslist;
            // State 2 marks the bill as audited; once the server confirms, the form is locked and
            // only unaudit can remain.
            formData["billstate"] = 2;    

            Service.SaveBill(formData, delegate(IList result)
           {
               IHashObject hash = (IHashObject)result[0];
               // type is compared after lower-casing; a value other than ok or error produces no
               // message.
               if (hash.GetValue<string>("type").ToLower() == "ok")
               {
                   string message = "审核成功";
                   MessageBox.Show(message, delegate()
                       {
                           // The state is set to 2 before refreshUI(false), because refreshUI
                           // reads it to choose the audited button layout.
                           Form.Refresh();
                           Form.BillState.Value = 2;
                           refreshUI(false);
                       }
                    );
               }
               else if (((IHashObject)result[0]).GetValue<string>("type").ToLower() == "error")
               {
                   MessageBox.Show(((IHashObject)result[0]).GetValue<string>("message"));
               } 
           });  
        }
        
        /// <summary>
        /// 反审核操作
        /// </summary>
        public void doUnCheck(object sender, EventArgs e) 
        {
            // Only the bill id is sent, read from the form's current data; no validation runs
            // first.
            Service.doUnCheck(Convert.ToInt32( Form.SaveData()["billnumberid"]), delegate(IHashObject result)
            {
                if (result.GetValue<string>("type").ToLower() == "ok")
                {
                    MessageBox.Show("反审核成功");
                    // State 1 is set before refreshUI(true), so the buttons switch back to the
                    // saved-bill layout as the fields unlock.
                    Form.BillState.Value = 1;
                    refreshUI(true);
                }
                else if (result.GetValue<string>("type").ToLower() == "error")
                {
                    MessageBox.Show(result.GetValue<string>("message"));
                } 
            });
        }

        public void doCellEdit(object sender, DataGridCellBeginEditEventArgs e) 
        {
            
        }

        /// <summary>
        /// 业务员表格行选择改变事件
        /// </summary>
        public void doRowSelectChanged(object sender, EventArgs e)
        {
            Form.RatioGrid.SaveData();
            IHashObject drow =( sender as XWGrid).SelectedRowData??new HashObject();
            if (drow.Count > 0)
            {
                // currentEtypeid is updated before the empty check, so it always matches the
                // selected row, empty or not.
                string salercode = drow.GetValue<string>("typeid", string.Empty);
                currentEtypeid = salercode;
                if (string.IsNullOrEmpty(salercode))
                {
                    return;
                }
                // With a cached entry, the grid's current rows are first written back under this
                // typeid if they belong to it, and then the cached list is shown. A salesperson
                // without an entry gets an empty bracket grid.
                if (detailsData.ContainsKey(salercode))
                {
                    ReBoundGridDataSource(salercode); 
                    Form.RatioGrid.Refresh(detailsData[salercode] as IList);
                }
                else
                {
                    Form.RatioGrid.Refresh((IList)null);
                }                
            }
            else
            {
                Form.RatioGrid.Refresh((IList)null);
            }
        }

        /// <summary>
        /// 业务员表格数据行改变事件
        /// </summary>
        public void doGridDataChanged(object sender, EventArgs e)
        {
            // Keeps the cache in line with the salesperson grid. If the grid is empty, the whole
            // cache is dropped. Otherwise the typeids are joined into one text, for example rows A
            // and B give "A,B,", and a cached key not found in that text is removed.
            IList salergriddata = Form.Grid.SaveData();
            IHashObject cacheData = detailsData;
            if (cacheData != null && cacheData.Count > 0)
            {
                if (salergriddata != null && salergriddata.Count > 0)
                {
                    StringBuilder salercode = new StringBuilder();
                    foreach (HashObject data in  salergriddata)
                    {
                        salercode.Append(data.GetValue<string>("typeid")+",");
                    }
                    foreach (string key in cacheData.Keys)
                    {
                        if (!salercode.ToString().Contains(key))
                        {
                            detailsData.Remove(key);
                            // Returns right after the first removal, so each event drops at most
                            // one stale entry.
                            return;
                        }
                    }
                }
                else
                {
                    detailsData.Clear();
                }
            }
        }
        /// <summary>
        /// 计划完成比例表格数据行改变事件
        /// </summary>
        public void doDetailsGridChange(object sender, EventArgs e) 
        {
            IList grirddata = Form.RatioGrid.SaveData();
            IHashObjectList detailslist = new HashObjectList();
            string salecode = string.Empty;
            //业务员列表也需选择此时
            if (Form.Grid.SelectedRowData != null)
            {
                // Bracket rows without a typeid get the selected salesperson's id. For rows that
                // already have one, salecode ends up holding the last such id.
                string salercode = currentEtypeid;
                if (grirddata != null && grirddata.Count > 0)
                {

                    foreach (HashObject dr in grirddata)
                    {
                        if (!dr.ContainsKey("typeid"))
                        {
                            dr.Add("typeid", salercode);
                        }
                        else
                        {
                            salecode = dr.GetValue<string>("typeid");
                        }
                        detailslist.Add(dr);
                    }
                }
                // The list is cached only when the last tagged row belongs to the selected
                // salesperson, or no row was tagged. With current A, rows tagged A or untagged are
                // stored under A; if the last tagged row says B, nothing is stored. An emptied
                // grid stores an empty list, which CheckRuleDetails rejects.
                if (salecode.Equals(salercode) || string.IsNullOrEmpty(salecode))
                {
                    detailsData[salercode] = detailslist;                
                }
            }
            else
            {
                // Without a selected salesperson the bracket rows have no owner, so they are
                // discarded and focus goes back to the salesperson grid.
                MessageBox.Show("请选择业务员信息");
                Form.RatioGrid.Refresh((IList)null);
                Form.Grid.Focus();
            }
        }
        /// <summary>
        /// 删除时的数据缓存
        /// </summary>
        public void doSalerGridRowDeleting(object sender, CancelEventArgs e)
        {
            XWGrid salergrid = sender as XWGrid;
            IList gridData = salergrid.SaveData();
            // While the grid still has rows, only cache entries for the deleting row's typeid are
            // removed; when it has none, the cache is cleared. In both cases the bracket grid is
            // then redrawn from what remains.
            if (gridData != null && gridData.Count > 0)
            {
                IHashObject deletingRow = salergrid.SelectedRowData;
                foreach (IHashObject data in gridData)
                {
                    // SaveData runs before the row is removed, so only the row being deleted
                    // (the selected one) has its cached brackets dropped.
                    if (deletingRow != null && data.GetValue<string>("typeid") == deletingRow.GetValue<string>("typeid", string.Empty)
                        && detailsData.ContainsKey(data.GetValue<string>("typeid")))
                    {
                        detailsData.Remove(data.GetValue<string>("typeid"));
                    }
                }
            }
            else
            {
                detailsData.Clear();
            }
            RefreshDetailsGrid();
        }
        /// <summary>
        /// 根据缓存数据重新一次绑定数据源
        /// </summary>
        private void ReBoundGridDataSource(string salercode)
        {
            // The rows are written back only when the first row's typeid equals the given one.
            // Rows tagged A are stored under A, while rows tagged B or untagged are left alone, so
            // rows shown for one salesperson aren't filed under another. A result that isn't an
            // IHashObjectList skips the write.
            IHashObjectList grid =Form.RatioGrid.SaveData() as IHashObjectList;
            if (grid != null && grid.Count > 0)
            {
                if (grid[0].GetValue<string>("typeid", string.Empty).Equals(salercode))
                {
                    detailsData[salercode] = Form.RatioGrid.SaveData();
                }
            }
        }

        /// <summary>
        /// 业务表格刷新事件
        /// </summary>
        private void RefreshDetailsGrid()
        {
            // With a selected salesperson, the bracket grid shows that salesperson's cached list.
            // It shows nothing when the cache is empty, and the as cast yields null when the
            // cached value isn't an IHashObjectList.
            IHashObject currentData = Form.Grid.SelectedRowData;
            if (currentData!=null && currentData.Count >0)
            {

                if (detailsData == null || detailsData.Count <= 0)
                {
                    Form.RatioGrid.Refresh((IList)null);
                }
                else
                {
                    Form.RatioGrid.Refresh(detailsData[currentData.GetValue<string>("typeid")] as IHashObjectList);
                }
            }
            // An empty salesperson grid leaves the bracket grid blank, overriding whatever the
            // branch above showed.
            if (Form.Grid.SaveData()==null ||Form.Grid.SaveData().Count <=0)
            {
                Form.RatioGrid.Refresh((IList)null);
            }
        }

        /// <summary>
        /// 页面检查
        /// </summary>
        private bool CheckData()
        {
            //检查表头内容
            if (!CheckHead()) return false;//不通过
            //检查表体1
            if (!CheckEtypeDetails()) return false;
            //检查表体2
            if (!CheckRuleDetails()) return false;
            // Reached only when header, salesperson and bracket checks all pass; each earlier
            // false return has already alerted the user.
            return true;
        }

        public bool CheckHead() 
        {
            // Checks run in a fixed order and stop at the first problem, alerting and focusing
            // that field. The order is date, code, code uniqueness, name, commission basis,
            // validity start and end, their order, and the linked plan.
            if (Form.BillDate.Value == null || string.IsNullOrEmpty(Form.BillDate.Value.ToString()))
            {
                UIUtils.CheckAlert(true, "请选择单据日期！");
                Form.BillDate.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(Form.BillCode.Value.ToString()))
            {
                UIUtils.CheckAlert(true, "请输入规则编码！");
                Form.BillCode.Focus();
                return false;
            }
            // Uniqueness is checked only for a bill not yet stored (id empty or -1), through a
            // direct server call; a reply with a non-empty billcode means the code is taken. A
            // stored bill skips this check and isn't reported as a duplicate of itself.
            if (string.IsNullOrEmpty(Form.BillNumberId.Value.ToString()) || Form.BillNumberId.Value.ToString().Equals("-1"))
            {
                IHashObject hobj = Service.CheckBillCodeExist(Form.BillCode.Value.ToString());
                if (hobj != null && !string.IsNullOrEmpty(hobj.GetValue<string>("billcode", "")))
                {
                    UIUtils.CheckAlert(true, "单据编码已经存在，请重新输入!");
                    Form.BillCode.Focus();
                    return false;
                }
            }

            if (string.IsNullOrEmpty(Form.FullName.Value.ToString()))
            {
                UIUtils.CheckAlert(true, "请输入规则名称！");
                Form.FullName.Focus();
                return false;
            }
            if (Form.CommissionStandard.Value == null || string.IsNullOrEmpty(Form.CommissionStandard.Value.ToString()))
            {
                UIUtils.CheckAlert(true, "请选择提成基准！");
                Form.CommissionStandard.Focus();
                return false;
            }
            if (Form.PlanStart.Value == null || string.IsNullOrEmpty(Form.PlanStart.Value.ToString()))
            {
                UIUtils.CheckAlert(true, "请选择有效期！");
                Form.PlanStart.Focus();
                return false;
            }

            if (Form.PlanEnd.Value == null || string.IsNullOrEmpty(Form.PlanEnd.Value.ToString()))
            {
                UIUtils.CheckAlert(true, "请选择有效期！");
                Form.PlanEnd.Focus();
                return false;
            }
            // Equal start and end dates pass; only a start later than the end fails, for example a
            // start one day after the end.
            if (Convert.ToDateTime(Form.PlanStart.Value) > Convert.ToDateTime(Form.PlanEnd.Value))
            {
                UIUtils.CheckAlert(true, "结束日期不能小于起止日期，请重新选择！");
                Form.PlanEnd.Focus();
                return false;
            }
            if (Form.saleplanid.Value == null || string.IsNullOrEmpty(Form.saleplanid.Value.ToString()))
            {
                UIUtils.CheckAlert(true, "请选择关联计划！");
                Form.saleplanid.Focus();
                return false;
            }

            return true;
        }

    
       
        public bool CheckEtypeDetails() 
        {
            // At least one salesperson row is required before brackets are checked.
            if (Form.Grid.SaveData() == null || Form.Grid.SaveData().Count <= 0)
            {
                UIUtils.CheckAlert(true, "请选择提成人！");
                return false;
            }          
            return true;
        }

        public bool CheckRuleDetails()
        {
            // An empty cache fails at once. After that, each salesperson row needs a non-empty
            // bracket list cached under its typeid, and messages name the salesperson by fullname.
            if (detailsData == null || detailsData.Count <= 0)
            {
                UIUtils.CheckAlert(true, "请输入计划完成比例！");
                return false;
            }
            IList gridata = Form.Grid.SaveData();
            for (int i = 0; i < gridata.Count; i++)
            {
                string salecode = (gridata[i] as HashObject)["typeid"].ToString();
                string salername = (gridata[i] as HashObject)["fullname"].ToString();
                if (!detailsData.ContainsKey(salecode))
                {
                    UIUtils.CheckAlert(true, string.Format("业务员【{0}】没有填写对应计划完成比例！", salername));
                    return false;
                }
                IList salarygriddata = detailsData[salecode] as IList;
                if (salarygriddata == null || salarygriddata.Count <= 0)
                {
                    UIUtils.CheckAlert(true, string.Format("业务员【{0}】没有填写对应计划完成比例！", salername));
                    return false;
                }
                for (int j = 0; j < salarygriddata.Count; j++)
                {
                    IHashObject rowdata = salarygriddata[j] as HashObject;
                    // Values are read with a default of 0. Each row needs a non-zero upper bound,
                    // a present lower bound (0 is allowed), a non-zero proportion or percentage,
                    // and an upper bound strictly above the lower one. For example, min 0, max 50,
                    // proportion 0, percentage 3 passes. Messages number rows from 1.
                    decimal? maxregion = rowdata.GetValue<decimal?>("maxregion",0);                    
                    decimal? minregion = rowdata.GetValue<decimal?>("minregion", 0);                    
                    decimal? proportion = rowdata.GetValue<decimal?>("proportion",0);                    
                    decimal? percentage = rowdata.GetValue<decimal?>("percentage",0);
                    if (UIUtils.CheckAlert(maxregion == 0|| !maxregion.HasValue, string.Format("业务员【{0}】对应的计划完成比例第{1}行没有填写上限！", salername, (j+1))))
                    {
                        return false;
                    }
                    if (UIUtils.CheckAlert(!minregion.HasValue, string.Format("业务员【{0}】对应的计划完成比例第{1}行没有填写下限！", salername, (j + 1))))
                    {
                        return false;
                    }
                    if (UIUtils.CheckAlert((proportion == 0 || !proportion.HasValue) && (percentage == 0 || !percentage.HasValue), string.Format("业务员【{0}】对应的计划完成比例第{1}行提成率、固定提成额二者必须有其一，或同时存在！", salername, (j + 1))))
                    {
                        return false;
                    }
                    if (UIUtils.CheckAlert(maxregion<= minregion, string.Format("业务员【{0}】对应的计划完成比例第{1}行上限必须大于下限！", salername, (j + 1))))
                    {
                        return false;
                    }
                    // From the second row on, a lower bound may not fall below the previous row's
                    // upper bound, so bands run upward and may touch. After 0–50, a row starting
                    // at 50 passes and one starting at 49 fails. The message cites rows j+1 and j,
                    // both 1-based.
                    if (j > 0)
                    {
                        IHashObject prevrowdata = salarygriddata[j - 1] as HashObject;
                        decimal? prevmaxregion = new decimal?(prevrowdata.GetValue<decimal>("maxregion", 0));
                        decimal? prevminregion = new decimal?(prevrowdata.GetValue<decimal>("minregion", 0));
                        if (UIUtils.CheckAlert(minregion < prevmaxregion, string.Format("业务员【{0}】对应的计划完成比例第 {1} 行下限必须大于等于第 {2} 行上限！", salername, (j + 1), (j))))
                        {
                            return false;
                        }
                    }
                }

            }
            return true;
        }
    }
}
