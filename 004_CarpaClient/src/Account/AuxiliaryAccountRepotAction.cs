/*
 * Drives an auxiliary-account balance report page: it sizes a tree and a grid, fills header labels
 * from the page parameters, and builds the grid's columns for either one amount per group or one
 * amount per currency. The `flag` field switches between the 科目 view (0) and the 项目 view (1).
 * `doChange` toggles it and reloads the tree. Picking a tree row writes its id into the shared
 * `ServerContext["pageparams"]` and reloads the grid. The detail handlers later copy those
 * parameters, add the selected grid row's period and resolved ids, and open the detailed report in
 * an MDI window.
 */
using System;
using System.Collections.Generic;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Galbenia.Windows.Common;
using Carpa.Collections;
using System.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.Account
{
    public class AuxiliaryAccountRepotAction  : ReportBasePager<AuxiliaryAccountRepotForm, AuxiliaryAccountRepotServiceProxy>
    {
        /// <summary>
        /// Lays out the form, fills the header labels and builds the grid columns, then reads
        /// `flag` to choose the captions and which label is visible.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Sizes come from the host size. For a host 1280 wide the grid gets 1040 and the tree
            // gets 1280 - 1040 - 20 = 220. The tree is also 20 taller than the grid.
            Form.grid.Height = UIUtils.ApplicationHostSize.Height - 270;
            Form.grid.Width = UIUtils.ApplicationHostSize.Width - 240;
            Form.tree.Height = UIUtils.ApplicationHostSize.Height - 250;
            Form.tree.Width = UIUtils.ApplicationHostSize.Width - Form.grid.Width-20;
            Form.tree.Columns[1].Width = DataGridLength.SizeToCells;
            Form.tree.NeedResponseMouseWheelEvent = false;
            Form.aacategoryname.Text = PageParams.GetValue<string>("aacategoryfullname", "");
            Form.lbStype.Text = PageParams.GetValue<string>("sfullname", "");
            // The period labels join the year and a period number with the 年/第/期 text. For
            // example, fyear "2020" and fperiodstart "3" give "2020年第3期".
            Form.lblStartDate.Text = PageParams.GetValue<string>("fyear", "") + "年" + "第" + PageParams.GetValue<string>("fperiodstart", "") + "期";
            Form.lblEndDate.Text = PageParams.GetValue<string>("fyear", "") + "年" + "第" + PageParams.GetValue<string>("fperiodend", "") + "期";
            Form.lbStype.IsVisible = SysData.IfSType;
            // A positive `Cid` is looked up through the service. -1 and 0 get fixed captions. Any
            // other negative value leaves `lbCname` as it was.
            int icurrencyId = PageParams.GetValue<int>("Cid", 0);
            if (icurrencyId > 0)
            {
                Form.lbCname.Text = Service.Getcurrency(icurrencyId);
            }
            if (icurrencyId == -1)
            {
                Form.lbCname.Text = "所有币种";
            }
            if (icurrencyId == 0)
            {
                Form.lbCname.Text = "综合本位币";
            }
            // `BindData` runs before `flag` is read, so the column layout depends only on `Cid`
            // and `sysrow`, not on the view mode.
            BindData();
            // This call has no default, unlike the other `PageParams` reads above it.
            flag = PageParams.GetValue<int>("flag");
            if (flag == 0)
            {
                Form.accountname.IsVisible = false;
                Form.grid.FindColumn("typeusercode").Caption = "科目编号";
                Form.grid.FindColumn("atypeid").Caption = "科目编号";
                Form.grid.FindColumn("atypename").Caption = "科目名称";
            }
            else
            {
                Form.aacategorypro.IsVisible = false;
                Form.grid.FindColumn("typeusercode").Caption = "项目编号";
                Form.grid.FindColumn("atypeid").Caption = "项目编号";
                Form.grid.FindColumn("atypename").Caption = "项目名称";
            }
        }
        /// <summary>
        /// Export and print permission come from the general-ledger limit flags.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_CHECK_GENERAL_LEDGER_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_CHECK_GENERAL_LEDGER_PRINT;
        }
    
        /// <summary>
        /// Handles a tree selection: shows the chosen node in the label for the current mode,
        /// records its id in the shared page parameters, and reloads the grid. In mode 0 the label
        /// shows the full name and user code separated by a space. In mode 1 it shows only the full
        /// name.
        /// </summary>
        public void doTreeChange(object sender, EventArgs e)
        {
            if (Form.tree.SelectedRowData == null)
                return;
            IHashObject hash = Form.tree.SelectedRowData;
            if (flag == 0)
                Form.aacategorypro.Text = hash["fullname"].ToString() + " " + hash["usercode"].ToString();
           else
                Form.accountname.Text = hash["fullname"].ToString();
           // This writes into the object held in `ServerContext`, not into a copy. `doRowClick`
           // and `doDetail` later read `typeid` and `atypeid1` from that same object.
           IHashObject pParams = (IHashObject)ServerContext["pageparams"];
           if (flag == 0) {
               pParams["typeid"] = hash["typeid"];
               pParams["flag"] = 0;
                 } else {
                pParams["atypeid1"] = hash["typeid"];
                pParams["flag"] = 1;
            }
            // Loading is asynchronous, so the grid changes only when the callback supplies the
            // list.
            Service.GetGridData(pParams, list => {
                Form.grid.DataSource = list;
            });
        }
        /// <summary>
        /// Opens the input page modally with `notre` set to 1. When that page's `Ok` fires, this
        /// page reloads its own URL with the data the input form saved.
        /// </summary>
        public void doGridPagerRefresh(object sender, EventArgs e) 
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AuxiliaryAccountInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) => {
                IHashObject haveData = action.Form.SaveData();
            
                    Form.Refresh(Form.Url, haveData);
                
            };
        }
        /// <summary>
        /// 明细账
        /// </summary>
        public void doRowClick(object sender, EventArgs e)
        {
            // Without the detail-ledger permission the click does nothing. `BindData` also hides
            // `btnDetail` in that case.
            if (!Limit.LIMIT_CHECK_DETAIL_LEDGER)
            {
                return;
            }
            // All changes go into this new `HashObject` after `CopyTo`, so keys set here are not
            // added to the shared `hParams`.
            IHashObject pParams = new HashObject();
            
            
            IHashObject data = Form.grid.SelectedRowData;
            UIUtils.CheckError(data == null, "请选择数据行！");

            IHashObject hParams = (IHashObject)ServerContext["pageparams"];
            hParams.CopyTo(pParams);
            // Start and end are both set to the row's period, so the detailed report covers just
            // that one period.
            pParams["fperiodstart"] = data.GetValue<string>("period");
            pParams["fperiodend"] = data.GetValue<string>("period");
            pParams["leveal"] = 9;
            if (flag == 0)
            {
                // In mode 0 the row's `typeusercode` is resolved to an account id through the
                // service. The tree's `typeid`, stored by `doTreeChange`, becomes the auxiliary
                // item id.
                pParams["atypeid"] = Service.GetAtypeId(hParams["stypeid"].ToString(), hParams["atypeid"].ToString(), data.GetValue<string>("typeusercode"));
                pParams["aacategoryprotypeid"] = hParams["typeid"];
                pParams["flag"] = 0;
            }
            else
            {
                // In mode 1 the account id comes from `atypeid1`, which `doTreeChange` stored and
                // `CopyTo` carried over. The row's code is then resolved to the auxiliary id
                // instead.
                pParams["atypeid"] = pParams["atypeid1"];
                pParams["aacategoryprotypeid"] = Service.GetAssistId(hParams["aacategorytypeid"].ToString(), hParams["aacategoryprotypeid"].ToString(), data.GetValue<string>("typeusercode"));
                pParams["flag"] = 1;
            }

            PageAction paction = ObjectFactory.Create<PageAction>(typeof(AuxiliaryAccountDetailedReportAction));
            paction.PageParams = pParams;
            paction.ExecuteMDI();
        }
        /// <summary>
        /// Reloads the grid for the selected tree node. Unlike `doTreeChange`, it always writes
        /// `typeid` and leaves `flag` and the labels untouched.
        /// </summary>
        public void doGridRefresh(object sender, EventArgs e)
        {
            if (Form.tree.SelectedRowData == null)
                return;
            IHashObject hash = Form.tree.SelectedRowData;
            IHashObject pParams = (IHashObject)ServerContext["pageparams"];
            pParams["typeid"] = hash["typeid"];
            Service.GetGridData(pParams, list => {
                Form.grid.DataSource = list;
            });
        }



        #region 私有辅助方法
        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindData()
        {
            IHashObject hash = PageParams;
            int want = hash.GetValue<int>("Cid");
            int role = (int)ServerContext["sysrow"];

            //如果是选择所有币种，或不是选择本位币，但选中的币种是系统中
            //存在的，则需要清空相关列，进行动态列的添加
            if (want == -1 || (role == 0 && want > 0))
            {
                Form.grid.Clear();
                defaulCol();
                AddCol();
            }

            //由于系统中存在本位币参数，所以这里添加辅助，该情况包括
            //综合本位币的情况与修改了表但不存在相关列的情况
            if (want == 0 || role == 1)
            {
                Form.grid.Clear();
                defaulCol();
                CreatedefaulCol();
            }
            if (!Limit.LIMIT_CHECK_DETAIL_LEDGER)
            {
                Form.btnDetail.IsVisible = false;
            }

        }
        /// <summary>
        /// 动态列生成
        /// </summary>
        private void AddCol()
        {
            // Each currency entry's key is used as the column caption. Its value, in lower case,
            // is added to the end of the data field name.
            IHashObject hash = (IHashObject)ServerContext["currency"];
            Column col1 = new Column();
            col1.Caption = "期初余额";
            TextColumn col14 = new TextColumn();
            col14.Caption = "方向";
            // Only the opening and closing groups start with a direction column, bound to
            // `beginbalancefdc` and `endbalancefdc`.
            col14.DataField = "beginbalancefdc";
            col1.Children.Add(col14);
            Column col2 = new Column();
            col2.Caption = "借方";
            Column col3 = new Column();
            col3.Caption = "贷方";
            Column col4 = new Column();
            col4.Caption = "本年累计借方";
            Column col5 = new Column();
            col5.Caption = "本年累计贷方";
            Column col6 = new Column();
            col6.Caption = "期末余额";
            TextColumn col17 = new TextColumn();
            col17.Caption = "方向";
            col17.DataField = "endbalancefdc";
            col6.Children.Add(col17);
            foreach (KeyValuePair<string, object> i in hash)
            {
                string curKey = i.Key.ToString();
                string curValue = i.Value.ToString().ToLower();
                XWNumberColumn col7 = new XWNumberColumn();
                col7.Caption = curKey;
                col7.TypeName = "total";
                // For an entry whose value is "X1", this column binds `beginbalancetotalx1`. The
                // siblings below bind `debitx1`, `creditx1`, `ytddebitx1`, `ytdcreditx1` and
                // `endbalancetotalx1`.
                col7.DataField = "beginbalancetotal" + curValue;
                col7.DisplayEmptyForZero = true;
                col1.Children.Add(col7);
                XWNumberColumn col8 = new XWNumberColumn();
                col8.Caption = curKey;
                col8.TypeName = "total";
                col8.DataField = "debit" + curValue;
                col8.DisplayEmptyForZero = true;
                col2.Children.Add(col8);
                XWNumberColumn col9 = new XWNumberColumn();
                col9.Caption = curKey;
                col9.TypeName = "total";
                col9.DataField = "credit" + curValue;
                col9.DisplayEmptyForZero = true;
                col3.Children.Add(col9);
                XWNumberColumn col10 = new XWNumberColumn();
                col10.Caption = curKey;
                col10.TypeName = "total";
                col10.DataField = "ytddebit" + curValue;
                col10.DisplayEmptyForZero = true;
                col4.Children.Add(col10);
                XWNumberColumn col11 = new XWNumberColumn();
                col11.Caption = curKey;
                col11.TypeName = "total";
                col11.DataField = "ytdcredit" + curValue;
                col11.DisplayEmptyForZero = true;
                col5.Children.Add(col11);
                XWNumberColumn col12 = new XWNumberColumn();
                col12.Caption = curKey;
                col12.TypeName = "total";
                col12.DataField = "endbalancetotal" + curValue;
                col12.DisplayEmptyForZero = true;
                col6.Children.Add(col12);
            }
            // The base-currency children use the plain field names with no suffix, the same fields
            // that `CreatedefaulCol` binds. Each group is added to the grid only after its last
            // child, so the groups appear in a fixed order.
            XWNumberColumn bcol1 = new XWNumberColumn();
            bcol1.Caption = "本位币";
            bcol1.TypeName = "total";
            bcol1.DataField = "beginbalancetotal";
            bcol1.DisplayEmptyForZero = true;
            col1.Children.Add(bcol1);
            Form.grid.Columns.Add(col1);
            XWNumberColumn bcol2 = new XWNumberColumn();
            bcol2.Caption = "本位币";
            bcol2.DataField = "debit";
            bcol2.TypeName = "total";
            bcol2.DisplayEmptyForZero = true;
            col2.Children.Add(bcol2);
            Form.grid.Columns.Add(col2);
            XWNumberColumn bcol3 = new XWNumberColumn();
            bcol3.Caption = "本位币";
            bcol3.DataField = "credit";
            bcol3.TypeName = "total";
            bcol3.DisplayEmptyForZero = true;
            col3.Children.Add(bcol3);
            Form.grid.Columns.Add(col3);
            XWNumberColumn bcol4 = new XWNumberColumn();
            bcol4.Caption = "本位币";
            bcol4.DataField = "ytddebit";
            bcol4.TypeName = "total";
            bcol4.DisplayEmptyForZero = true;
            col4.Children.Add(bcol4);
            Form.grid.Columns.Add(col4);
            XWNumberColumn bcol5 = new XWNumberColumn();
            bcol5.Caption = "本位币";
            bcol5.DataField = "ytdcredit";
            bcol5.TypeName = "total";
            bcol5.DisplayEmptyForZero = true;
            col5.Children.Add(bcol5);
            Form.grid.Columns.Add(col5);
            XWNumberColumn bcol6 = new XWNumberColumn();
            bcol6.Caption = "本位币";
            bcol6.TypeName = "total";
            bcol6.DataField = "endbalancetotal";
            bcol6.DisplayEmptyForZero = true;
            col6.Children.Add(bcol6);
            Form.grid.Columns.Add(col6);
        }

        /// <summary>
        /// 默认列设定
        /// </summary>
        private void defaulCol()
        {
            TextColumn col = new TextColumn();
            col.Caption = "科目编号";
            col.DataField = "typeusercode";
            col.IsVisible = false;
            Form.grid.Columns.Add(col);

            TextColumn col2 = new TextColumn();
            col2.Caption = "科目名称";
            col2.DataField = "atypename";
            Form.grid.Columns.Add(col2);

            XWNumberColumn col3 = new XWNumberColumn();
            col3.Caption = "期间";
            col3.DataField = "period";           
            Form.grid.Columns.Add(col3);



        }

        /// <summary>
        /// 推导期要补进去的固定列值
        /// </summary>

        private void CreatedefaulCol()
        {
           
            Column col2 = new Column();
            col2.Caption = "期初余额";
            TextColumn col14 = new TextColumn();
            col14.Caption = "方向";
            col14.DataField = "beginbalancefdc";
            col2.Children.Add(col14);
            XWNumberColumn col21 = new XWNumberColumn();
            col21.Caption = "金额";
            col21.TypeName = "total";
            col21.DataField = "beginbalancetotal";
            col21.DisplayEmptyForZero = true;
            col2.Children.Add(col21);
            Form.grid.Columns.Add(col2);
            XWNumberColumn col3 = new XWNumberColumn();
            col3.Caption = "借方";
            col3.DataField = "debit";           
            col3.TypeName = "total";
            col3.DisplayEmptyForZero = true;
            Form.grid.Columns.Add(col3);
            XWNumberColumn col4 = new XWNumberColumn();
            col4.Caption = "贷方";
            col4.DataField = "credit";           
            col4.TypeName = "total";
            col4.DisplayEmptyForZero = true;
            Form.grid.Columns.Add(col4);
            XWNumberColumn col5 = new XWNumberColumn();
            col5.Caption = "本年累计借方";
            col5.DataField = "ytddebit";           
            col5.TypeName = "total";
            col5.DisplayEmptyForZero = true;
            Form.grid.Columns.Add(col5);
            XWNumberColumn col6 = new XWNumberColumn();
            col6.Caption = "本年累计贷方";
            col6.DataField = "ytdcredit";            
            col6.TypeName = "total";
            col6.DisplayEmptyForZero = true;
            Form.grid.Columns.Add(col6);
            Column col7 = new Column();
            col7.Caption = "期末余额";
            TextColumn col17 = new TextColumn();
            col17.Caption = "方向";
            col17.DataField = "endbalancefdc";
            col7.Children.Add(col17);
            XWNumberColumn col18 = new XWNumberColumn();
            col18.Caption = "金额";
            col18.TypeName = "total";
            col18.DataField = "endbalancetotal";
            col18.DisplayEmptyForZero = true;
            col7.Children.Add(col18);
            Form.grid.Columns.Add(col7);
        }
        /// <summary>
        /// 明细账
        /// </summary>
        public void doDetail(object sender, EventArgs e)
        {
            // Does the same work as `doRowClick`, with the same permission check, parameter copy
            // and mode-dependent id resolution, and opens the detailed report the same way.
            if (!Limit.LIMIT_CHECK_DETAIL_LEDGER)
            {
                return;
            }
            IHashObject pParams = new HashObject();


            IHashObject data = Form.grid.SelectedRowData;
            UIUtils.CheckError(data == null, "请选择数据行！");

            IHashObject hParams = (IHashObject)ServerContext["pageparams"];
            hParams.CopyTo(pParams);
            pParams["fperiodstart"] = data.GetValue<string>("period");
            pParams["fperiodend"] = data.GetValue<string>("period");
            pParams["leveal"] = 9;
            if (flag == 0)
            {
                pParams["atypeid"] = Service.GetAtypeId(hParams["stypeid"].ToString(), hParams["atypeid"].ToString(), data.GetValue<string>("typeusercode"));
                pParams["aacategoryprotypeid"] = hParams["typeid"];
                pParams["flag"] = 0;
            }
            else
            {
                pParams["atypeid"] = pParams["atypeid1"];
                pParams["aacategoryprotypeid"] = Service.GetAssistId(hParams["aacategorytypeid"].ToString(), hParams["aacategoryprotypeid"].ToString(), data.GetValue<string>("typeusercode"));
                pParams["flag"] = 1;
            }

            PageAction paction = ObjectFactory.Create<PageAction>(typeof(AuxiliaryAccountDetailedReportAction));
            paction.PageParams = pParams;
            paction.ExecuteMDI();
        }

        #endregion
        /// <summary>
        /// View mode: 0 for the 科目 view keyed by `typeid`, 1 for the 项目 view keyed by `atypeid1`.
        /// It is set in `Initialize`, toggled by `doChange` and read by the tree and detail
        /// handlers.
        /// </summary>
        private int flag = 0;
        /// <summary>
        /// Toggles the view mode. It swaps the visible label and the 编号/名称 captions, stores the new
        /// mode and the operator id in `PageParams`, and reloads the tree for that mode.
        /// </summary>
        public void doChange(object sender, EventArgs e)
        {
            if (flag == 0)
            {
                flag = 1;
                Form.aacategorypro.IsVisible = false;
                Form.accountname.IsVisible = true;
                Form.grid.FindColumn("atypeid").Caption = "项目编号";
                Form.grid.FindColumn("atypename").Caption = "项目名称";
                PageParams["flag"] = flag;
                PageParams["chvOperatorID"] = UserInfo.UserID;
               
                // The callback selects the first tree row when the list is not empty. If nothing
                // ends up selected, the grid is emptied. Otherwise the full name of the selected
                // row goes into the label.
                Service.AccontListHelper(PageParams, hash => {
                    Form.tree.DataSource = hash;

                    if (hash.Count > 0)
                        Form.tree.SelectedRowIndex = 0;

                    if (Form.tree.SelectedRowData == null)
                    {
                        Form.grid.DataSource = null;
                        return;
                    }
                    IHashObject data = Form.tree.SelectedRowData;
                    Form.accountname.Text = data.GetValue<string>("fullname");
                });
            }
            else
            {
                // Switching back to mode 0 mirrors the branch above, with the visibility and
                // captions reversed.
                flag = 0;
                Form.aacategorypro.IsVisible = true;
                Form.accountname.IsVisible = false;
                Form.grid.FindColumn("atypeid").Caption = "科目编号";
                Form.grid.FindColumn("atypename").Caption = "科目名称";
                PageParams["flag"] = flag;
                PageParams["chvOperatorID"] = UserInfo.UserID;
                Service.AccontListHelper(PageParams, hash =>{
                    Form.tree.DataSource = hash;

                    if (hash.Count > 0)
                        Form.tree.SelectedRowIndex = 0;

                    if (Form.tree.SelectedRowData == null)
                    {
                        Form.grid.DataSource = null;
                        return;
                    }

                    IHashObject data = Form.tree.SelectedRowData;
                    Form.aacategorypro.Text = data.GetValue<string>("fullname");
                });
            }
        }
        /// <summary>
        /// 新增构造函数
        /// 无参构造函数
        /// </summary>
        public AuxiliaryAccountRepotAction(AuxiliaryAccountRepotForm form) : base(form){}

        public AuxiliaryAccountRepotAction(){}

        /// <summary>
        ///  创建滑窗
        /// </summary>
        /// <returns></returns>
        protected override AuxiliaryAccountRepotForm CreateForm()
        {
            return GamlReader.LoadForm<AuxiliaryAccountRepotForm>("Account/AuxiliaryAccountRepot.gaml");
        }
    }
}
