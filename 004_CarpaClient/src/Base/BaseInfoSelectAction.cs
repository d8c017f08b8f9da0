/*
 * Runs a selection dialog whose behaviour depends on the "cmode" page parameter. When it opens,
 * the label of the query-condition chooser is set for that mode and the first condition is
 * selected. On confirm, the chosen condition index and the typed text are turned into a SQL
 * fragment of the form " AND column LIKE '%…%' escape '!'". That fragment is put back into the
 * page parameters under "custom" for the caller. When "flags" is "N", a BaseInfoSelectReport is
 * also opened with the same fragment.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Report;
using CarpaClient;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Base
{
    public class BaseInfoSelectAction : PageAction<BaseInfoSelectForm, CarpaServer.Base.Proxy.BaseInfoSelectServiceProxy>
    {
        #region 页面Initialize Service 事件
        public override void Initialize()
        {
            base.Initialize();
            InitForm();
        }
        #endregion

        #region 方法
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitForm()
        {
            // A mode not listed here leaves the label as the form defines it; the selection is
            // reset either way.
            switch (PageParams.GetValue<string>("cmode"))
            {
                case "A"://科目
                    Form.QueryConditions.Label = "科目选择：";
                    break;
                case "D"://部门
                    Form.QueryConditions.Label = "部门选择：";
                    break;
                case "K"://仓库
                    Form.QueryConditions.Label = "仓库选择：";
                    break;
                case "R"://地区
                    Form.QueryConditions.Label = "地区选择：";
                    break;
                case "Z"://账外库存类型
                    Form.QueryConditions.Label = "账外库存类型选择：";
                    break;
                case "E"://职员
                    Form.QueryConditions.Label = "职员选择：";
                    break;
                case "B":
                case "P":
                case "KC":
                    // B, P and KC share one label; IS uses the same text in its own case.
                    Form.QueryConditions.Label = "查询条件：";
                    break;
                case "VC":
                    Form.QueryConditions.Label = "单据选择：";
                    break;
                case "IS"://供应商
                    Form.QueryConditions.Label = "查询条件：";
                    break;
            }
            // Index 0 selects the first condition, which in GetLoadSql is the "0" case that
            // searches across all columns.
            Form.QueryConditions.SelectedIndex = 0;

        }

        private string GetLoadSql()
        {
            string strSql = string.Empty;
            // With no condition selected the search falls back to "0", the all-columns search.
            string strType = Form.QueryConditions.Value == null ? "0" : Form.QueryConditions.Value.ToString();
            string strInformation = Form.QueryInformation.Text.Trim();
            if (strInformation == string.Empty)
            {
                // An empty search returns an empty fragment, so the caller gets no extra filter.
                return string.Empty;
            }
            // Single quotes are doubled so the text stays inside the SQL literal. The leading '!'
            // pairs with the escape '!' clause added below, so the first character typed is
            // matched literally by LIKE even if it is '%' or '_'.
            strInformation = "!" + strInformation.Replace("'", "''");
            // Only P, B, KC and IS produce a fragment. Other modes such as A, D or VC, and any
            // index not listed under a mode, leave strSql empty.
            switch (PageParams.GetValue<string>("cmode"))
            {
                case "P"://商品界面
                    {
                        switch (strType)
                        {
                            case "0":
                                // Case "0" joins the searchable columns with '^^^' into one
                                // string, so a single LIKE matches the text in any of them.
                                strSql = string.Format(" AND p.pUSERCODE +'^^^' + p.pFULLNAME + '^^^' + p.pNAMEPY + '^^^' + p.STANDARD + '^^^' + p.type + '^^^' + DBO.fn_strunitptype('B', p.ptypeid,0) + '^^^' + p.AREA LIKE '%{0}%'", strInformation);
                                break;
                            case "1":
                                strSql = string.Format(" AND  p.pUSERCODE LIKE '%{0}%'", strInformation);
                                break;
                            case "2":
                                strSql = string.Format(" AND  p.pFULLNAME LIKE '%{0}%'", strInformation);
                                break;
                            case "3":
                                strSql = string.Format(" AND  p.pNAMEPY LIKE '%{0}%'", strInformation);
                                break;
                            case "4":
                                strSql = string.Format(" AND  p.STANDARD LIKE '%{0}%'", strInformation);
                                break;
                            case "5":
                                strSql = string.Format(" AND  p.TYPE LIKE '%{0}%'", strInformation);
                                break;
                            case "6":
                                strSql = string.Format(" AND  DBO.fn_strunitptype('B',p.ptypeid,0) LIKE '%{0}%'", strInformation);
                                break;
                            case "7":
                                strSql = string.Format(" AND  p.AREA LIKE '%{0}%'", strInformation);
                                break;
                        }
                        break;
                    }//商品界面
                case "B":    //业务界面
                    {
                        switch (strType)
                        {
                            case "0":
                                // Index "9" (Linker) has its own case but is not part of this
                                // combined "0" search.
                                strSql = string.Format(" AND  b.bUSERCODE +'^^^' + b.bFULLNAME + '^^^' + b.bNAMEPY + '^^^' + area + '^^^'  + telandaddress + '^^^' + fax + '^^^' + bankandacount + '^^^' +  person LIKE '%{0}%'", strInformation);
                                break;
                            case "1":
                                strSql = string.Format(" AND  b.bUSERCODE LIKE '%{0}%'", strInformation);
                                break;
                            case "2":
                                strSql = string.Format(" AND  b.bFULLNAME LIKE '%{0}%'", strInformation);
                                break;
                            case "3":
                                strSql = string.Format(" AND  b.bNAMEPY LIKE '%{0}%'", strInformation);
                                break;
                            case "4":
                                strSql = string.Format(" AND  area LIKE '%{0}%'", strInformation);
                                break;
                            case "5":
                                strSql = string.Format(" AND  telandaddress LIKE '%{0}%'", strInformation);
                                break;
                            case "6":
                                strSql = string.Format(" AND  fax LIKE '%{0}%'", strInformation);
                                break;
                            case "7":
                                strSql = string.Format(" AND  bankandacount LIKE '%{0}%'", strInformation);
                                break;
                            case "8":
                                strSql = string.Format(" AND  person LIKE '%{0}%'", strInformation);
                                break;
                            case "9":
                                strSql = string.Format(" AND  Linker LIKE '%{0}%'", strInformation);
                                break;
                        }
                        break;
                    }//业务界面
                case "KC":    //库存界面
                    {
                        switch (strType)
                        {
                            case "0":
                                // Same columns as the P mode, but read through the alias a instead
                                // of p.
                                strSql = string.Format(" AND  a.pUSERCODE +'^^^' + a.pFULLNAME + '^^^' + a.pNAMEPY + '^^^' + a.STANDARD + '^^^' + a.type + '^^^' + DBO.fn_strunitptype('B', a.ptypeid,0) + '^^^' + a.AREA LIKE '%{0}%'", strInformation);
                                break;
                            case "1":
                                strSql = string.Format(" AND  a.pUSERCODE LIKE '%{0}%'", strInformation);
                                break;
                            case "2":
                                strSql = string.Format(" AND  a.pFULLNAME LIKE '%{0}%'", strInformation);
                                break;
                            case "3":
                                strSql = string.Format(" AND  a.pNAMEPY LIKE '%{0}%'", strInformation);
                                break;
                            case "4":
                                strSql = string.Format(" AND  a.STANDARD LIKE '%{0}%'", strInformation);
                                break;
                            case "5":
                                strSql = string.Format(" AND  a.TYPE LIKE '%{0}%'", strInformation);
                                break;
                            case "6":
                                strSql = string.Format(" AND  DBO.fn_strunitptype('B',a.ptypeid,0) LIKE '%{0}%'", strInformation);
                                break;
                            case "7":
                                strSql = string.Format(" AND  a.AREA LIKE '%{0}%'", strInformation);
                                break;
                        }
                        break;
                    }//库存界面
                case "IS"://供应商条码
                    {
                        switch (strType)
                        {
                            case "0":
                                // The combined search here includes Barcode along with code, name,
                                // standard, type and pinyin name.
                                strSql = string.Format(" AND  ISUserCode +'^^^' + ISFullName + '^^^' + Barcode + '^^^' + [Standard] + '^^^' + [TYPE] + '^^^' + [ISNamePy] LIKE '%{0}%'", strInformation);
                                break;
                            case "1":
                                strSql = string.Format(" AND  ISUserCode LIKE '%{0}%'", strInformation);
                                break;
                            case "2":
                                strSql = string.Format(" AND  ISFullName LIKE '%{0}%'", strInformation);
                                break;
                            case "3":
                                strSql = string.Format(" AND  Barcode LIKE '%{0}%'", strInformation);
                                break;
                            case "4":
                                strSql = string.Format(" AND  [Standard] LIKE '%{0}%'", strInformation);
                                break;
                            case "5":
                                strSql = string.Format(" AND  [TYPE] LIKE '%{0}%'", strInformation);
                                break;
                            case "6":
                                strSql = string.Format(" AND  isnamepy LIKE '%{0}%'", strInformation);
                                break;
                        }
                        break;
                    }//供应商条码
            }
            // The escape clause is added only when a fragment was built, so an empty result stays
            // empty.
            if (strSql != string.Empty)
            {
                strSql += " escape '!'";
            }
            // Example: mode P, index "1", text "A'1" gives " AND  p.pUSERCODE LIKE '%!A''1%'
            // escape '!'".
            return strSql;
        }
        #endregion

        #region 事件
        internal void DoConfirmClick(object sender, System.EventArgs e)
        {
            string strSql = GetLoadSql();
            //查明细时先生成报表
            if (PageParams.GetValue<string>("flags") == "N")
            {
                BaseInfoSelectReport report = new BaseInfoSelectReport();
                report.PageParams["treeOrList"] = TreeOrList.List;
                report.PageParams["cmode"] = PageParams.GetValue<string>("cmode");
                // The report gets cmode twice: as given under "cmode" and in lower case under
                // "mode".
                report.PageParams["mode"] = PageParams.GetValue<string>("cmode").ToLower();
                // The report's type id is fixed to "00000" and its operator is the current user.
                report.PageParams["sztypeid"] = "00000";
                report.PageParams["operatorid"] = UserInfo.UserID;
                report.PageParams["custom"] = strSql;
                report.ExecuteMDI();
                Form.DoOk();
            }
            // The fragment, possibly empty, goes back through PageParams["custom"] for the code
            // that opened this dialog.
            PageParams["custom"] = strSql;
            Form.DoOk();
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// <param name="form">BaseInfoSelect窗体</param>
        /// </summary>
        public BaseInfoSelectAction(BaseInfoSelectForm form)
            : base(form) { }

        public BaseInfoSelectAction()
            : base() { }
        protected override BaseInfoSelectForm CreateForm()
        {
            // The form layout is loaded from the gaml resource, not built in code.
            return GamlReader.LoadForm<BaseInfoSelectForm>("Base/BaseInfoSelect.gaml");
        }
        #endregion
    }
}
