namespace CarpaClient.Finance
{
#region 注释
#if INTELLISENSE
using System;
using System.ComponentModel;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaServer.Common.Server;
#endif
#endregion 注释
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Carpa;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using Galbenia.Windows.Common;
    using Carpa.Silverlight;

    using CarpaClient ;
using CarpaServer.Finance.Proxy;


    public class FrmUpdateInitAssAction : PageAction<FrmUpdateInitAssForm,CarpaServer.Finance.Proxy.FrmUpdateInitAssServiceProxy>
    {
        private static string FtypeID ;
        private static bool isBtype ;
        private static bool isDtype ;
        private static bool isEtype ;

        private static decimal BYtotal;     //上年年初余额
        private static decimal BDebit;      //上年年初借方
        private static decimal BCredit;     //上年年初贷方
        private static decimal BTotal;      //上华年初余额
        private static bool bChanged;  //数据是否改变

        /// <summary>
        /// 初始化后执行
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        #region 初始化页面参数
        internal int GetMoudleNo(bool IsBtype, bool IsEtype, bool IsDtype)
        {
            int intMoudleNo = -1;
            if (isBtype && !isEtype && !isDtype)
            {
                intMoudleNo = 1016;
            }
            else if (!isBtype && isEtype && !isDtype)
            {
                intMoudleNo = 1017;
            }
            else if (!isBtype && !isEtype && isDtype)
            {
                intMoudleNo = 1018;
            }
            else if (isBtype && isEtype && !isDtype)
            {
                intMoudleNo = 1019;
            }
            else if (isBtype && !isEtype && isDtype)
            {
                intMoudleNo = 1020;
            }
            else if (!isBtype && isEtype && isDtype)
            {
                intMoudleNo = 1021;
            }
            else if (isBtype && isEtype && isDtype)
            {
                intMoudleNo = 1022;
            }
            return intMoudleNo;
        }

        /// <summary>
        /// 初始化窗体控件及数据
        /// </summary>
        private void InitForm()
        {
            FtypeID = this.PageParams.GetValue<string>("ftypeid");
            string tempIsBtype = this.PageParams.GetValue<string>("IsBtype");
            string tempIsDtype = this.PageParams.GetValue<string>("IsDtype");
            string tempIsEtype = this.PageParams.GetValue<string>("IsEtype");
            isBtype = tempIsBtype == "1" ? true : false;
            isDtype = tempIsDtype == "1" ? true : false;
            isEtype = tempIsEtype == "1" ? true : false;
            bChanged = false;
            this.Form.MainGrid.ConfigID = GetMoudleNo(isBtype, isEtype, isDtype);
            this.Form.lblFtype.Text = this.Form.lblFtype.Text + this.PageParams.GetValue<string>("ffullname");
            string tempFDC ;
            tempFDC = this.PageParams.GetValue<string>("FDC");
            if (tempFDC == "1")
            {
                tempFDC = "借";
            }
            else tempFDC = "贷";
            this.Form.lblFDC.Text = this.Form.lblFDC.Text + tempFDC;
            if (isBtype)
            {
                Form.MainGrid.FindColumn("busercode").IsVisible = true;
                Form.MainGrid.FindColumn("bfullname").IsVisible = true;
            }
            if (isDtype)
            {
                Form.MainGrid.FindColumn("dusercode").IsVisible = true;
                Form.MainGrid.FindColumn("dfullname").IsVisible = true;
            }
            if (isEtype)
            {
                Form.MainGrid.FindColumn("eusercode").IsVisible = true;
                Form.MainGrid.FindColumn("efullname").IsVisible = true;
            }

            bool flag = PageParams.GetValue<string>("IsNotSY") == "1" ? true : false; //科目是否只具有一个期初
            if (flag)
            {
                (this.Form.MainGrid.FindColumn("ytotal") as XWNumberColumn).IsReadOnly = true;//科目只具有一个期初 金额-年初余额列只读
            }
            else
            {
                (this.Form.MainGrid.FindColumn("ytotal") as XWNumberColumn).IsReadOnly = false;
            }

            (this.Form.MainGrid.FindColumn("debit") as XWNumberColumn).IsReadOnly = false;
            (this.Form.MainGrid.FindColumn("credit") as XWNumberColumn).IsReadOnly = false;
            (this.Form.MainGrid.FindColumn("total") as XWNumberColumn).IsReadOnly = flag;//科目只具有一个期初 账期余额列只读
            (this.Form.MainGrid.FindColumn("sytotal") as XWNumberColumn).IsReadOnly = true; //试算平衡金额列只读

            Form.MainGrid.PagerShowAll = false;
            Form.MainGrid.PagerShowItemCount = false;
            Form.MainGrid.PagerShowPageSize = false;
            Form.MainGrid.PagerShowRefreshButton = false;
            Form.MainGrid.PagerShowSummaryButton = false;

            if (this.PageParams.GetValue<string>("cMode") == "View" || (SysData.GetSysData("iniover")).ToString() != "0")
            {
                Form.BtnSave.IsVisible = false;
                Form.MainGrid.IsReadOnly = true;
                Form.BtnDelRow.IsVisible = false;
            }

            this.Form.Closing += new EventHandler<CancelEventArgs>(Form_Closing);
            this.Form.MainGrid.SelectedRowDeleting += MainGrid_SelectedRowDeleting;
        }
        #endregion

        void MainGrid_SelectedRowDeleting(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        #region 窗体关闭保存
        private void Form_Closing(object sender, CancelEventArgs e)
        {
            if (this.PageParams.GetValue<string>("cMode") == "View")
            {
                return;
            }
            if (!bChanged)
            {
                return;
            }
            if (Form.BtnSave.IsEnabled == false)
            {
                return;
            }
            e.Cancel = true;
            string[] strBtns = new string[2] { "是(Y)", "否(N)" };
            GraspMessageBox.Ask("期初财务数据已被修改，是否保存？", strBtns, true, (action) =>
            {
                if (action == 0)    //保存
                {
                    SaveInitAss();
                    this.Form.Close(true);
                }
                else if (action == 1 || action == -1)
                {
                    Form.Close(true);//关闭当前页面
                }
            });
        }
        #endregion

        #region 删除行
        internal void DoDelRow(object sender, EventArgs e)
        {
            if (this.PageParams.GetValue<string>("cMode") == "View")
            {
                return;
            }
            if (Form.MainGrid.SelectedRowData == null)
            {
                return;
            }
            int rowCount = Form.MainGrid.DefaultRowCount;
            int index = Form.MainGrid.SelectedRowIndex;
            Form.MainGrid.DeleteSelectedRow();
            if (Form.MainGrid.RowCount < rowCount)
            {
                Form.MainGrid.InsertRowData(rowCount - 2, new HashObject());
                Form.MainGrid.SelectedRowIndex = index;
            }
        }
        #endregion

        #region 判断删除行是否为空记录
        /// <summary>
        /// 判断删除行记录是否是空记录，如果是不重新插入记录
        /// </summary>
        private bool IsRowEmpty(IHashObject objRowData)
        {
            bool flag = false;
            bool flagBtype = string.Empty == (objRowData.GetValue<string>("btypeid", string.Empty)).ToString();
            bool flagEtype = string.Empty == (objRowData.GetValue<string>("etypeid", string.Empty)).ToString();
            bool flagDtype = string.Empty == (objRowData.GetValue<string>("dtypeid", string.Empty)).ToString();
            decimal ytotal = objRowData.GetValue<decimal>("ytotal", 0.0M);
            decimal debit = objRowData.GetValue<decimal>("debit", 0.0M);
            decimal credit = objRowData.GetValue<decimal>("credit", 0.0M);
            decimal total = objRowData.GetValue<decimal>("total", 0.0M);
            if (flagBtype)
            {
                if (flagEtype)
                {
                    if (flagDtype)
                    {
                        if (ytotal == 0 && debit == 0 && credit == 0 && total == 0)
                        {
                            flag = true;
                        }
                    }
                }
            }
            return flag;
        }
        #endregion

        #region 判断Object是否是否为对象 ,和是否有键值的方法
        public bool isNull(IHashObject obj)
        {
            if ((obj == null) || (!obj.ContainsKey("pusercode") && !obj.ContainsKey("pfullname")))
            {
                return true;
            }
            return false;
        }
        #endregion


        #region 界面元素的有效性检查
        internal bool CheckGridData()
        {
            bool flag = false;
            IList ListGridCellData = Form.MainGrid.SaveData();

            foreach (IHashObject objRowData in ListGridCellData)
            {
                if (objRowData == null)
                {
                    continue;
                }
                if (IsRowEmpty(objRowData))
                {
                    continue;
                }
                int rowIndex = objRowData.GetValue<int>("__rowIndex");
                //往来单位
                flag = (isBtype && ((objRowData.GetValue<string>("btypeid", string.Empty)).ToString() == string.Empty));
                UIUtils.CheckError(flag, "第[" + ((rowIndex + 1).ToString()) + "]行往来单位不能为空，请录入！");
                //职员
                flag = (isEtype && ((objRowData.GetValue<string>("etypeid", string.Empty)).ToString() == string.Empty));
                UIUtils.CheckError(flag, "第[" + ((rowIndex + 1).ToString()) + "]行职员不能为空，请录入！");
                //部门
                flag = (isDtype && ((objRowData.GetValue<string>("dtypeid", string.Empty)).ToString() == string.Empty));
                UIUtils.CheckError(flag, "第[" + ((rowIndex + 1).ToString()) + "]行部门不能为空，请录入！");

                decimal intYtotal = objRowData.GetValue<decimal>("ytotal", 0);//年初余额
                decimal intDebit = objRowData.GetValue<decimal>("debit", 0);//借方余额
                decimal intCredit = objRowData.GetValue<decimal>("credit", 0);//贷方余额
                decimal intTotal = objRowData.GetValue<decimal>("total", 0);// 账期余额

                flag = (intYtotal == 0 && intDebit == 0 && intCredit == 0 && intTotal == 0);
                UIUtils.CheckError(flag, "第[" + ((rowIndex + 1).ToString()) + "]行不是有效数据，请录入！");
            }
            return true;
        }
        #endregion

        internal void DeletedInitAss()
        {
            Service.ExecuteNonQuerySQL(FtypeID);
        }

        #region 保存数据
        private bool SaveInitAss()
        {
            bool flag = false;
            IList ListGridCellData = Form.MainGrid.SaveData();
            if (!CheckGridData())
            {
                return false;
            }
            DeletedInitAss();
            int errResult = 0;
            string errRowIndex = string.Empty;
            foreach (IHashObject objRowData in ListGridCellData)
            {
                if (objRowData == null)
                {
                    continue;
                }
                if (IsRowEmpty(objRowData))
                {
                    continue;
                }

                string strBtypeid = string.Empty;
                string strEtypeid = string.Empty;
                string strDtypeid = string.Empty;

                if (isBtype)
                {
                    strBtypeid = (objRowData.GetValue<string>("btypeid", string.Empty)).ToString();
                }
                if (isEtype)
                {
                    strEtypeid = (objRowData.GetValue<string>("etypeid", string.Empty)).ToString();
                }
                if (isDtype)
                {
                    strDtypeid = (objRowData.GetValue<string>("dtypeid", string.Empty)).ToString();
                }

                string strYtotal = objRowData.GetValue<string>("ytotal", "0");//年初余额
                string strDebit = objRowData.GetValue<string>("debit", "0");//借方余额
                string strCredit = objRowData.GetValue<string>("credit", "0");//贷方余额
                string strTotal = objRowData.GetValue<string>("total", "0");// 账期余额
                IHashObject param = new HashObject();
                param["isass"] = 1;
                param["ftypeid"] = this.PageParams.GetValue<string>("ftypeid");
                param["fdc"] = this.PageParams.GetValue<string>("FDC");
                param["ytotal"] = FormatData.FormatTotal(Convert.ToDecimal(strYtotal));
                param["debit"] = FormatData.FormatTotal(Convert.ToDecimal(strDebit));
                param["credit"] = FormatData.FormatTotal(Convert.ToDecimal(strCredit));
                param["total"] = FormatData.FormatTotal(Convert.ToDecimal(strTotal));
                param["pltotal"] = 0;
                param["btypeid"] = strBtypeid;
                param["etypeid"] = strEtypeid;
                param["dtypeid"] = strDtypeid;

                int rowIndex = objRowData.GetValue<int>("__rowIndex");
                string strRowIndex = (rowIndex + 1).ToString();

                FrmInitAccountServiceProxy clientProxy = new FrmInitAccountServiceProxy();
                int iResult = clientProxy.ModifyFtype(param);
                if (iResult < 0 && errResult == 0)
                {
                    errResult = iResult;
                    errRowIndex = strRowIndex;
                }
            }
            if (errResult < 0)
            {
                UIUtils.CheckError(errResult == -100, "系统已开账，不能进行期初建账！");
                UIUtils.CheckError(errResult == -5, "会计科目已分类或删除，不能保存数据！");
                UIUtils.CheckError(errResult == -10, "会计科目方向已改变，请关闭当前页面重新维护！");
                UIUtils.CheckError(errResult == -6, "第" + errRowIndex + "行辅助核算项期初数据已存在，请修改后继续操作！");
                UIUtils.CheckError(errResult == -7, "第" + errRowIndex + "行往来单位已被删除或分类，请修改后继续操作！");
                UIUtils.CheckError(errResult == -8, "第" + errRowIndex + "行职员已被删除或分类，请修改后继续操作！");
                UIUtils.CheckError(errResult == -9, "第" + errRowIndex + "行部门已被删除，请修改后继续操作！");
            }
            bChanged = false;
            return flag;
        }
        #endregion

        internal void DoSaveClick(object sender, EventArgs e)
        {
            SaveInitAss();
            Form.DoOk();
        }

        internal void DoBtnCloseClick(object sender, EventArgs e)
        { }

        internal void DoLoading(object sender, EventArgs e)
        {
            InitForm();
        }

        internal void DoChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject objRowData = e.RowData as IHashObject;
            if (objRowData == null)
            {
                return;
            }
            bChanged = true;
            int max = 1000000000;

            decimal intYtotal = FormatData.GetHashObject<decimal>(objRowData, "ytotal", 0.0M);//年初余额
            decimal intDebit = FormatData.GetHashObject<decimal>(objRowData, "debit", 0.0M);//借方余额
            decimal intCredit = FormatData.GetHashObject<decimal>(objRowData, "credit", 0.0M);//贷方余额
            decimal intTotal = FormatData.GetHashObject<decimal>(objRowData, "total", 0.0M);// 账期余额

            int fdc = PageParams.GetValue<int>("FDC");

            bool flag = PageParams.GetValue<string>("IsNotSY") == "1" ? true : false; //科目是否只具有一个期初
            if (flag)
            {
                if (e.Column.DataField == "debit")
                {
                    objRowData["credit"] = intDebit;
                    objRowData["sytotal"] = intDebit;
                }
                else
                {
                    objRowData["debit"] = intCredit;
                    objRowData["sytotal"] = intCredit;
                }
                Form.MainGrid.ModifySelectedRowData(objRowData);
                return;
            }
            if (e.Column.DataField == "total")
            {
                intYtotal = intTotal + fdc * intCredit - fdc * intDebit;

                if (intYtotal > max)
                {
                    objRowData["total"] = e.OldValue;
                    Form.MainGrid.ModifySelectedRowData(objRowData);
                    GraspMessageBox.Show("运算结果参考金额列超出允许的最大值,系统将自动还原为修改前的值");
                    return;
                }
                objRowData["ytotal"] = intYtotal;
                Form.MainGrid.ModifySelectedRowData(objRowData);
                return;
            }
            intTotal = intYtotal + fdc * intDebit - fdc * intCredit;
            if (intTotal > max)
            {
                if (e.Column.DataField == "ytotal")
                {
                    objRowData["ytotal"] = e.OldValue;
                    Form.MainGrid.ModifySelectedRowData(objRowData);
                }
                if (e.Column.DataField == "debit")
                {
                    objRowData["debit"] = e.OldValue;
                    Form.MainGrid.ModifySelectedRowData(objRowData);
                }
                if (e.Column.DataField == "credit")
                {
                    objRowData["credit"] = e.OldValue;
                    Form.MainGrid.ModifySelectedRowData(objRowData);
                }

                GraspMessageBox.Show("运算结果参考金额列超出允许的最大值,系统将自动还原为修改前的值");
                return;
            }
            objRowData["total"] = intTotal;
            Form.MainGrid.ModifySelectedRowData(objRowData);
        }

        internal void DoSelectorColumnChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject objRowData = e.RowData as IHashObject;
            if (objRowData == null)
            {
                return;
            }

            if (e.Column.DataField == "busercode" && objRowData.GetValue<string>("busercode") == string.Empty)
            {
                objRowData["btypeid"] = string.Empty;
                objRowData["bfullname"] = string.Empty;
                Form.MainGrid.ModifySelectedRowData(objRowData);
            }
            if (e.Column.DataField == "bfullname" && objRowData.GetValue<string>("bfullname") == string.Empty)
            {
                objRowData["btypeid"] = string.Empty;
                objRowData["busercode"] = string.Empty;
                Form.MainGrid.ModifySelectedRowData(objRowData);
            }

            if (e.Column.DataField == "dusercode" && objRowData.GetValue<string>("dusercode") == string.Empty)
            {
                objRowData["dtypeid"] = string.Empty;
                objRowData["dfullname"] = string.Empty;
                Form.MainGrid.ModifySelectedRowData(objRowData);
            }
            if (e.Column.DataField == "dfullname" && objRowData.GetValue<string>("dfullname") == string.Empty)
            {
                objRowData["dtypeid"] = string.Empty;
                objRowData["dusercode"] = string.Empty;
                Form.MainGrid.ModifySelectedRowData(objRowData);
            }

            if (e.Column.DataField == "eusercode" && objRowData.GetValue<string>("eusercode") == string.Empty)
            {
                objRowData["etypeid"] = string.Empty;
                objRowData["efullname"] = string.Empty;
                Form.MainGrid.ModifySelectedRowData(objRowData);
            }
            if (e.Column.DataField == "efullname" && objRowData.GetValue<string>("efullname") == string.Empty)
            {
                objRowData["etypeid"] = string.Empty;
                objRowData["eusercode"] = string.Empty;
                Form.MainGrid.ModifySelectedRowData(objRowData);
            }
        }


        public FrmUpdateInitAssAction(FrmUpdateInitAssForm form) : base(form) { }

        public FrmUpdateInitAssAction()
        {
        }

        protected override FrmUpdateInitAssForm CreateForm()
        {
            return GamlReader.LoadForm<FrmUpdateInitAssForm>("Finance/FrmUpdateInitAss.gaml");
        }

        private void OnSaveAskClosed(int action)
        {

            if (action == 0)    //保存
            {
                SaveInitAss();
                this.Form.Close(true);
            }
            else if (action == 1 || action == -1)
            {
                Form.Close(true);//关闭当前页面
            }

        }
    }

}
