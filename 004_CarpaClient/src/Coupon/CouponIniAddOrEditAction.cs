// Written after its form (CouponIniAddOrEditForm), its opener CouponIniEditAction (the grid row or the coupon and warehouse, "action" add or modify, "fullname"; the list reloads on Ok; the checks of used codes and opened books), MultInputCouponCodeAction (the code generation, shared through CouponCodeInputActionBase), CouponPanelRunner (codes joined with 'я', codes the system already has), CouponInBillAction and CouponOutBillAction (the invalid-date rules), StockStartBaseAction (a warehouse's branch) and CouponIniAddOrEditServiceProxy.
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Coupon.Proxy;

namespace CarpaClient.Coupon
{
    /// <summary>
    /// 期初券编码新增/修改: adds the codes typed or generated (prefix, start code, count, postfix,
    /// typed list) for a coupon and warehouse, or changes one code; the invalid date follows the
    /// coupon's term from the in or out date, or its fixed date.
    /// </summary>
    public class CouponIniAddOrEditAction : CouponCodeInputActionBase<CouponIniAddOrEditForm, CouponIniAddOrEditServiceProxy>
    {
        public CouponIniAddOrEditAction(CouponIniAddOrEditForm form)
            : base(form)
        {
        }

        public CouponIniAddOrEditAction()
        {
        }

        protected override CouponIniAddOrEditForm CreateForm()
        {
            return GamlReader.LoadForm<CouponIniAddOrEditForm>("Coupon/CouponIniAddOrEdit.gaml");
        }

        private bool IsAdd
        {
            get { return PageParams.GetValue<string>("action", "add") == "add"; }
        }

        private static int IntOf(object value)
        {
            int result;
            return int.TryParse(Convert.ToString(value), out result) ? result : 0;
        }

        /// <summary>
        /// Shows the row that the list handed over (for an add, the coupon and warehouse) in the
        /// form's fields; a code without an in date enters on the opening date.
        /// </summary>
        public void DoFormLoaded(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(true, true);
            PageParams.CopyTo(data);
            Form.DataSource = data;
            Form.FullName.Text = PageParams.GetValue<string>("fullname", string.Empty);
            if (Form.InDate.Date == null)
            {
                Form.InDate.Value = Form.IniDate.Value;
            }
            DoStateChange(sender, e);
        }

        /// <summary>
        /// The branch of the chosen warehouse, whose opened books decide whether opening codes may
        /// change.
        /// </summary>
        public void DoStockChange(object sender, EventArgs e)
        {
            string ktypeid = Convert.ToString(Form.Stock.Value);
            Form.StypeId.Value = string.IsNullOrEmpty(ktypeid) ? string.Empty : Service.GetStypeid(ktypeid);
        }

        /// <summary>
        /// Only an issued code (state 2) has an out date.
        /// </summary>
        public void DoStateChange(object sender, EventArgs e)
        {
            bool issued = IntOf(Form.State.Value) == 2;
            Form.OutDate.IsReadOnly = !issued;
            if (!issued)
            {
                Form.OutDate.Value = null;
            }
            DoRecalculateInvalidDate(sender, e);
        }

        /// <summary>
        /// 失效日期: invalidtype 2 counts invalidterm years (invalidtermtype 1), months (2) or days
        /// from the in date (invalidstartdatetype 1) or the out date (2), the start day included;
        /// invalidtype 3 is the coupon's fixed date.
        /// </summary>
        public void DoRecalculateInvalidDate(object sender, EventArgs e)
        {
            int invalidType = IntOf(Form.InvalidType.Value);
            if (invalidType == 3)
            {
                Form.InvalidDate.Value = Form.FInvalidDate.Value;
                return;
            }
            if (invalidType != 2)
            {
                return;
            }
            int startDateType = IntOf(Form.InvalidStartDateType.Value);
            DateTime? start = startDateType == 1 ? Form.InDate.Date : (startDateType == 2 ? Form.OutDate.Date : null);
            if (start == null)
            {
                // Counted from the out date, the term has not begun for a code still in stock.
                Form.InvalidDate.Value = null;
                return;
            }
            int term = IntOf(Form.InvalidTerm.Value);
            int termType = IntOf(Form.InvalidTermType.Value);
            DateTime day;
            if (termType == 1)
                day = start.Value.AddYears(term);
            else if (termType == 2)
                day = start.Value.AddMonths(term);
            else
                day = start.Value.AddDays(term);
            Form.InvalidDate.Value = day.AddDays(-1);
        }

        /// <summary>
        /// 保存: checks the codes, the dates, the branch's books and, for a change, that the code is
        /// still unused, then inserts or updates through the page service; Ok tells the list.
        /// </summary>
        public void DoSave(object sender, EventArgs e)
        {
            UIUtils.CheckError(string.IsNullOrEmpty(Convert.ToString(Form.Stock.Value)), "请先选择仓库！");

            List<string> codes = new List<string>();
            string couponCode = (Form.CouponCode.Text ?? string.Empty).Trim();
            if (couponCode != string.Empty)
            {
                codes.Add(couponCode);
            }
            if (IsAdd)
            {
                codes.AddRange(GenCodes());
            }
            UIUtils.CheckError(codes.Count == 0, "券编码必须填写");
            GenAfterCheck(codes);

            DoRecalculateInvalidDate(sender, e);
            if (IntOf(Form.InvalidType.Value) == 3 && Form.InvalidDate.Date != null)
            {
                UIUtils.CheckError(Form.InDate.Date != null && Form.InDate.Date.Value.CompareTo(Form.InvalidDate.Date.Value) > 0, "入库日期不能大于失效日期！");
                UIUtils.CheckError(Form.OutDate.Date != null && Form.OutDate.Date.Value.CompareTo(Form.InvalidDate.Date.Value) > 0, "出库日期不能大于失效日期！");
            }

            if (string.IsNullOrEmpty(Convert.ToString(Form.StypeId.Value)))
            {
                DoStockChange(sender, e);
            }
            UIUtils.CheckError(Service.GetIniSflag(Convert.ToString(Form.StypeId.Value)), AppUtilsClient.IsA8Version() ? "光标所在行的仓库对应分支机构已开账，不能修改和删除期初数据！" : "账套已开账，不能修改和删除期初数据！");

            int id = PageParams.GetValue<int>("id", 0);
            if (!IsAdd)
            {
                // The code may have been used since the list checked it.
                IHashObject codeStateInfo = Service.GetCodeState(id);
                UIUtils.CheckError(codeStateInfo != null && codeStateInfo.Count > 1 && codeStateInfo.GetValue<int>("state") != codeStateInfo.GetValue<int>("inistate"), "您所修改的券编码已经在业务单据中使用，不能修改！");
            }

            IList existing = Service.IsExistsCouponCodes(string.Join("я", codes.ToArray()), id);
            if (existing != null && existing.Count > 0)
            {
                List<string> existingCodes = new List<string>();
                foreach (object item in existing)
                {
                    IHashObject row = item as IHashObject;
                    existingCodes.Add(row == null ? Convert.ToString(item) : row.GetValue<string>("couponcode"));
                }
                UIUtils.CheckError(true, string.Format("系统中已存在券编码【{0}】！", string.Join(",", existingCodes.ToArray())));
            }

            IHashObject couponCodeInfo = Form.SaveData(false, true);
            couponCodeInfo["id"] = id;
            couponCodeInfo["couponid"] = PageParams["couponid"];
            couponCodeInfo["ktypeid"] = Form.Stock.Value;
            couponCodeInfo["stypeid"] = Form.StypeId.Value;
            couponCodeInfo["state"] = Form.State.Value;
            couponCodeInfo["indate"] = Form.InDate.Date;
            couponCodeInfo["outdate"] = Form.OutDate.Date;
            couponCodeInfo["invaliddate"] = Form.InvalidDate.Date;
            couponCodeInfo["couponcode"] = string.Join("я", codes.ToArray());

            bool saved = IsAdd ? Service.Insert(couponCodeInfo) : Service.Update(couponCodeInfo);
            if (saved)
            {
                Form.DoOk();
            }
        }
    }
}
