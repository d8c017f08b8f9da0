/*
 * Adds and removes commission schemes in the commission grid of either an employee edit form or a
 * product edit form; each public method uses etypeForm when it is non-null and ptypeForm
 * otherwise. Adding opens the CommissionSelect picker modally and, on its Ok, merges the chosen
 * schemes into the grid. A scheme whose code already has a row replaces it, one whose dates
 * overlap an earlier row is rejected with a message, and any other is appended. CheckDate holds
 * the overlap rule. Deleting asks for confirmation and only touches rows whose vchcode is at least
 * 1.
 */
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient.Base;

namespace CarpaClient.Report
{
    public static class CommissionHelper
    {
        #region 提成方案 设置
        public static void SetFormCommission(EtypeEditForm etypeForm, PtypeEditForm ptypeForm, CommissionType commissionType, string searchstr)
        {
            LimitUtils.Limit(430, OperatorLimit.增加, 1);
            // A non-null etypeForm wins; otherwise ptypeForm is used, so one of the two must be
            // non-null.
            if (null != etypeForm)
            {
                SetEtypeFormCommisstion(etypeForm, commissionType,searchstr);
            }
            else
            {
                SetPtypeFormCommisstion(ptypeForm, commissionType,searchstr);
            }
        }
        #endregion

        #region 提成方案 删除
        public static void DeleteFormCommission(EtypeEditForm etypeForm, PtypeEditForm ptypeForm)
        {
            LimitUtils.Limit(430, OperatorLimit.增加, 1);
            if (null != etypeForm)
            {
                DeleteEtypeFormCommisstion(etypeForm);
            }
            else
            {
                DeletePtypeFormCommisstion(ptypeForm);
            }
        }
        #endregion

        #region 销售员的提成方案 删除
        private static void DeleteEtypeFormCommisstion(EtypeEditForm etypeForm)
        {
            if (etypeForm.CommissionGrid.SelectedRowData == null) return;
            // Rows with vchcode below 1 are left alone and no dialog is shown.
            if (etypeForm.CommissionGrid.SelectedRowData.GetValue<int>("vchcode") < 1) return;
            if (etypeForm.CommissionGrid.SelectedRowIndex >= 0)
            {
                GraspMessageBox.Ask("删除提成方案后将影响职员销售提成统计，是否确定？", new string[] { "是(Y)", "否(N)" }, true,
                delegate(int Ok)
                {
                    // Answers 1 and -1 keep the row; any other answer deletes the row selected
                    // when the callback runs.
                    if (Ok == 1 || Ok == -1) return;
                    etypeForm.CommissionGrid.DeleteRow(etypeForm.CommissionGrid.SelectedRowIndex);
                });
            }
        }
        #endregion

        #region 商品的提成方案 删除
        private static void DeletePtypeFormCommisstion(PtypeEditForm ptypeForm)
        {
            if (ptypeForm.CommissionGrid.SelectedRowData == null) return;
            if (ptypeForm.CommissionGrid.SelectedRowData.GetValue<int>("vchcode") < 1) return;
            if (ptypeForm.CommissionGrid.SelectedRowIndex >= 0)
            {
                GraspMessageBox.Ask("删除提成方案后将影响商品销售提成统计，是否确定？", new string[] { "是(Y)", "否(N)" }, true,
                delegate(int Ok)
                {
                    // Same answer rule as for the employee grid.
                    if (Ok == 1 || Ok == -1) return;
                    ptypeForm.CommissionGrid.DeleteRow(ptypeForm.CommissionGrid.SelectedRowIndex);
                });
            }
        }
        #endregion

        #region 销售员 设置 提成方案
        private static void SetEtypeFormCommisstion(EtypeEditForm etypeForm, CommissionType commissionType, string searchstr)
        {
            CommissionSelect action = new CommissionSelect();
            action.PageParams["pageType"] = commissionType;
            // pickup carries the enum's numeric value as text, while pageType carries the enum
            // itself.
            action.PageParams["pickup"] = ((int)commissionType).ToString();
            action.PageParams["search"] = searchstr;
            action.ExecuteModal();
            // The chosen list is read from action.commissionList inside the Ok handler and merged
            // by EtypeFormLoadData.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                System.Collections.IList actionList = action.commissionList;
                EtypeFormLoadData(etypeForm, actionList);

            };
        }

        private static void EtypeFormLoadData(EtypeEditForm etypeForm, System.Collections.IList actionList)
        {
            int IsHave = 0;
            foreach (Carpa.Collections.IHashObject obj in actionList)
            {
                IsHave = 0;
                // Rows are reread for every chosen scheme, so a scheme appended earlier in this
                // loop is also checked against later ones.
                System.Collections.IList rowlst = etypeForm.CommissionGrid.SaveData();
                // pickupvchcode and efullname are copied to the grid's vchcode and efulname keys
                // before the scheme is written to a row.
                obj["vchcode"] = obj.GetValue<string>("pickupvchcode");
                obj["efulname"] = obj.GetValue<string>("efullname");
                int i = 0;
                foreach (Carpa.Collections.IHashObject row in rowlst)
                {
                    // Rows are scanned in order, and the code match is tested before the overlap
                    // for each row. Example: rows X (code 5, days 1 to 10) and Y (code 7); a
                    // chosen code 7 for days 5 to 8 overlaps X first, so the message shows and Y
                    // is neither replaced nor a new row appended.
                    if (obj.GetValue<string>("pickupvchcode") == row.GetValue<string>("vchcode"))
                    {
                        IsHave = 1;
                        etypeForm.CommissionGrid.ModifyRowData(i, obj, true);
                        i++;
                        break;
                    }
                    else if (!CheckDate(obj, row))
                    {
                        IsHave = 1;
                        CarpaClient.GraspMessageBox.Show(string.Format("编号({0})的提成方案与编号({1})的提成方案的有效日期重复，请重新选择。"
                            , obj.GetValue<string>("number"), row.GetValue<string>("number")));
                        i++;
                        break;
                    }
                    i++;//如果没有改行数据，则会发生在第二次添加时候与第一条记录相同的情况
                }
                // IsHave stays 0 only when no row matched the code or overlapped, so the scheme is
                // appended.
                if (IsHave == 0)
                {
                    etypeForm.CommissionGrid.AppendRowData(obj);
                }
            }
        }
        #endregion

        #region 检查提成方案的有效日期是否重复
        /// <summary>
        /// 带提成的时间段不能重复，否则，无法确定时间段的真正提成比例。
        /// </summary>
        private static bool CheckDate(Carpa.Collections.IHashObject obj, Carpa.Collections.IHashObject row)
        {
            // Returns true when the ranges do not overlap; a row with both date texts empty never
            // conflicts. Comparisons are strict. Against a row for days 10 to 20, a new scheme for
            // days 1 to 5 or 25 to 30 gives true. Days 1 to 10 give false, because ending on the
            // row's first day is not before it, and days 15 to 25 give false.
            if (row.GetValue<string>("begindate") == string.Empty && row.GetValue<string>("enddate") == string.Empty)
            {
                return true;
            }
            else if ((obj.GetValue<System.DateTime>("begindate") < row.GetValue<System.DateTime>("begindate")
                && obj.GetValue<System.DateTime>("enddate") < row.GetValue<System.DateTime>("begindate"))
                || (row.GetValue<System.DateTime>("begindate") < obj.GetValue<System.DateTime>("begindate")
                && row.GetValue<System.DateTime>("enddate") < obj.GetValue<System.DateTime>("begindate")))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 商品 设置 提成方案
        /// <summary>
        /// Same flow as the employee path, with the result merged by PtypeFormLoadData.
        /// </summary>
        private static void SetPtypeFormCommisstion(PtypeEditForm ptypeForm, CommissionType commissionType, string searchstr)
        {
            CommissionSelect action = new CommissionSelect();
            action.PageParams["pageType"] = commissionType;
            action.PageParams["pickup"] = ((int)commissionType).ToString();
            action.PageParams["search"] = searchstr;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                System.Collections.IList actionList = action.commissionList;
                PtypeFormLoadData(ptypeForm, actionList);                
            };
        }

        private static void PtypeFormLoadData(PtypeEditForm ptypeForm, System.Collections.IList actionList)
        {
            int k = 0;
            int IsHave = 0;
            foreach (Carpa.Collections.IHashObject obj in actionList)
            {
                IsHave = 0;
                // k restarts for each scheme because the row list is reread each time.
                k = 0;
                System.Collections.IList rowlst = ptypeForm.CommissionGrid.SaveData();
                obj["vchcode"] = obj.GetValue<string>("pickupvchcode");
                obj["efulname"] = obj.GetValue<string>("efullname");               
                foreach (Carpa.Collections.IHashObject row in rowlst)
                {
                    if (obj.GetValue<string>("pickupvchcode") == row.GetValue<string>("vchcode"))
                    {
                        IsHave = 1;
                        ptypeForm.CommissionGrid.ModifyRowData(k, obj, true);
                        k++;
                        break;
                    }
                    else if (!CheckDate(obj, row))
                    {
                        IsHave = 1;
                        CarpaClient.GraspMessageBox.Show(string.Format("编号({0})的提成方案与编号({1})的提成方案的有效日期重复，请重新选择。"
                            , obj.GetValue<string>("number"), row.GetValue<string>("number")));
                        // k is not advanced here, unlike in the employee loop; the scan ends
                        // either way.
                        break;
                    }
                    k++;
                }
                if (IsHave == 0)
                {
                    ptypeForm.CommissionGrid.AppendRowData(obj);
                }
            }
        }
        #endregion

    }
}
