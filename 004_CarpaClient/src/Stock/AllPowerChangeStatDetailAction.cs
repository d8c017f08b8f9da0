/*
 * Shows a statistics grid whose amount columns can show either cost-based or retail-based figures,
 * switched by the RetailOrCost checkbox. Initialize first rebinds every amount column through
 * ChengeColumnDataField, so the mapping follows the checkbox state at that moment. For operators
 * flagged by AppUtils.IsJmOperator it then fixes the branch filter to the operator's own branch.
 * DetailAccount takes a selected row into AllPowerChangeStatForBillDetailAction, passing the
 * grid's current query parameters together with that row's ptypeid and name.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using Carpa.Collections;

namespace CarpaClient.Stock
{
    public class AllPowerChangeStatDetailAction : PageAction<AllPowerChangeStatDetailForm, AllPowerChangeStatDetailServiceProxy>
    {
     
        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
                // Columns are rebound before the branch handling, so the field names and the CBJJ
                // caption are already set by the time the rest of Initialize runs.
                ChengeColumnDataField();

            IHashObject data = Form.SaveData().Clone();

       

            #region 内部人员,自动带入分公司
            // For an operator flagged by AppUtils.IsJmOperator, the branch comes from
            // AppUtils.branchid and branchname and the control is then disabled, so the user
            // cannot change it.
            if (AppUtils.IsJmOperator)
            {
                string id = AppUtils.branchid;
                string name = AppUtils.branchname;

                Form.Branch.Value = id;
                Form.Branch.Text = name;

                // Both the control and the DataController are set: the control shows the branch,
                // and writing DataField and DisplayField into the DataController keeps the form's
                // data in step with what is displayed.
                Form.DataController.SetValue(Form.Branch.DataField, id);
                Form.DataController.SetValue(Form.Branch.DisplayField, name);

                Form.Branch.IsEnabled = false;
            }
            #endregion

        }

        /// <summary>
        /// 单据查看
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DetailAccount(object sender, EventArgs e)
        {
            // The detail action is created before the selection check; with no selected row the
            // method returns without executing it.
            PageAction action = new AllPowerChangeStatForBillDetailAction();
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
                return;
            // The keys are added to the object returned by Pager.QueryParams, so the detail page
            // gets this grid's filters plus ptypeid and pfullname, the latter read from the row's
            // ptypeid_pfullname field.
            IHashObject hash = Form.grid.Pager.QueryParams;
            hash["ptypeid"] = data["ptypeid"];
            hash["pfullname"] = data["ptypeid_pfullname"];
            action.PageParams = hash;
            action.ExecuteMDI();

        }

        /// <summary>
        ///  初始化表格
        /// </summary>
        private void ChengeColumnDataField()
        {

            // replaceText is "零售" when RetailOrCost is checked and otherwise the text of
            // ReplaceText, whose Value must be non-null here because ToString is called on it.
            bool ischecked = Form.RetailOrCost.IsChecked;
            string replaceText = "";
            if (ischecked) replaceText = "零售";
            else replaceText = Form.ReplaceText.Value.ToString();


            //期初金额;
            Form.grid.Columns["SQJE"].ReplaceText = replaceText;
            //进货金额;采购业务录入
            Form.grid.Columns["JHJE"].ReplaceText = replaceText;
            //退货金额
            Form.grid.Columns["XSTHJE"].ReplaceText = replaceText;
            //生产入库；
            Form.grid.Columns["SCRKJE"].ReplaceText = replaceText;
            //报溢金额；
            Form.grid.Columns["BYJE"].ReplaceText = replaceText;
            // Every amount column gets the same ReplaceText; the 37 columns set in this list are
            // the same 37 remapped in each branch below, so a new amount column must be added here
            // and in both branches.
            Form.grid.Columns["HZJE"].ReplaceText = replaceText;
            //调价调拨入库；
            Form.grid.Columns["TJDBRKJE"].ReplaceText = replaceText;
            //报价调拨入库；
            Form.grid.Columns["BJDBRKJE"].ReplaceText = replaceText;
            //销售换货入库；
            Form.grid.Columns["XSHHRKJE"].ReplaceText = replaceText;
            //成本调整入库；
            Form.grid.Columns["CBTZRKJE"].ReplaceText = replaceText;
            //零售退货金额；
            Form.grid.Columns["LSTHJE"].ReplaceText = replaceText;
            //专营店配货入库；
            Form.grid.Columns["ZYDPHRKJE"].ReplaceText = replaceText;
            //专营店退货入库；
            Form.grid.Columns["ZYDTHRKJE"].ReplaceText = replaceText;
            //加盟店配货退货；
            Form.grid.Columns["JMDPHTHJE"].ReplaceText = replaceText;
            //插单调整入库；
            Form.grid.Columns["CETZRKJE"].ReplaceText = replaceText;
            //盘点调整入库；
            Form.grid.Columns["MXTZRKJE"].ReplaceText = replaceText;
            //入库合计总金额
            Form.grid.Columns["RKHJJE"].ReplaceText = replaceText;
            //销售总金额
            Form.grid.Columns["XSJE"].ReplaceText = replaceText;
            //销售进货退货
            Form.grid.Columns["JHTHJE"].ReplaceText = replaceText;
            //生产出库
            Form.grid.Columns["SCCKJE"].ReplaceText = replaceText;
            Form.grid.Columns["ZSJE"].ReplaceText = replaceText;
            //调价调拨出库；
            Form.grid.Columns["TJDBCKJE"].ReplaceText = replaceText;
            Form.grid.Columns["BSJE"].ReplaceText = replaceText;
            Form.grid.Columns["BJDBCKJE"].ReplaceText = replaceText;
            Form.grid.Columns["XSHHCKJE"].ReplaceText = replaceText;
            //成本调整出库；
            Form.grid.Columns["CBTZCKJE"].ReplaceText = replaceText;
            Form.grid.Columns["LSJE"].ReplaceText = replaceText;
            //专营店配货出库；
            Form.grid.Columns["ZYDPHCKJE"].ReplaceText = replaceText;
            Form.grid.Columns["ZYDTHCKJE"].ReplaceText = replaceText;
            //加盟店配货出库金额；
            Form.grid.Columns["JMDPHJE"].ReplaceText = replaceText;
            Form.grid.Columns["CETZCKJE"].ReplaceText = replaceText;
            Form.grid.Columns["MXTZCKJE"].ReplaceText = replaceText;
            //出库合计总金额
            Form.grid.Columns["CKHJJE"].ReplaceText = replaceText;
            // CBJJ, BQJE, QTCKJE and QTRKJE also take the replacement text, which completes the
            // match with the columns remapped below.
            Form.grid.Columns["CBJJ"].ReplaceText = replaceText;
            Form.grid.Columns["BQJE"].ReplaceText = replaceText;
            Form.grid.Columns["QTCKJE"].ReplaceText = replaceText;
            Form.grid.Columns["QTRKJE"].ReplaceText = replaceText;

            #region 成本转成零售数据

            // Each column is rebound by swapping a retail marker in its field name: JHJE reads
            // "retailtotal101" in retail mode and "total101" in cost mode. The two branches must
            // stay paired column for column, with each field name kept exactly as written, mixed
            // casing included.
            if (ischecked)
            {
                //期初金额;
                Form.grid.Columns["SQJE"].DataField = "retailtotal301";
                //进货金额;采购业务录入
                Form.grid.Columns["JHJE"].DataField = "retailtotal101";
                //退货金额
                Form.grid.Columns["XSTHJE"].DataField = "retailtotal102";
                //生产入库；
                Form.grid.Columns["SCRKJE"].DataField = "retailtotal103";
                //报溢金额；
                Form.grid.Columns["BYJE"].DataField = "retailtotal104";
                Form.grid.Columns["HZJE"].DataField = "retailtotal105";
                //调价调拨入库；
                Form.grid.Columns["TJDBRKJE"].DataField = "retailtotal106";
                // ZYDTHRKJE is bound to the field ending in 118, out of the order used in the
                // ReplaceText list; order has no effect because each line sets one column
                // independently.
                Form.grid.Columns["ZYDTHRKJE"].DataField = "RetailTOTAL118";
                //报价调拨入库；
                Form.grid.Columns["BJDBRKJE"].DataField = "retailtotal107";
                //销售换货入库；
                Form.grid.Columns["XSHHRKJE"].DataField = "retailtotal108";
                //成本调整入库；
                Form.grid.Columns["CBTZRKJE"].DataField = "retailtotal109";
                //零售退货金额；
                Form.grid.Columns["LSTHJE"].DataField = "retailtotal112";
                //专营店配货入库；
                Form.grid.Columns["ZYDPHRKJE"].DataField = "retailtotal113";
                Form.grid.Columns["JMDPHTHJE"].DataField = "retailtotal115";
                //插单调整入库；
                Form.grid.Columns["CETZRKJE"].DataField = "retailtotal116";
                //盘点调整入库；
                Form.grid.Columns["MXTZRKJE"].DataField = "retailtotal120";

                //其他入库；
                Form.grid.Columns["QTRKJE"].DataField = "retailtotal121";

                //入库合计总金额
                Form.grid.Columns["RKHJJE"].DataField = "RetailTOTALRKHJ";
                //销售总金额
                Form.grid.Columns["XSJE"].DataField = "retailtotal201";
                //销售进货退货
                Form.grid.Columns["JHTHJE"].DataField = "retailtotal202";
                //生产出库
                Form.grid.Columns["SCCKJE"].DataField = "retailtotal203";
                Form.grid.Columns["ZSJE"].DataField = "retailtotal204";
                //调价调拨出库；
                Form.grid.Columns["TJDBCKJE"].DataField = "retailtotal205";
                Form.grid.Columns["BSJE"].DataField = "retailtotal206";
                // ZYDTHCKJE likewise pairs RetailTOTAL218 here with TOTAL218 in the cost branch.
                Form.grid.Columns["ZYDTHCKJE"].DataField = "RetailTOTAL218";
                Form.grid.Columns["BJDBCKJE"].DataField = "retailtotal207";
                Form.grid.Columns["XSHHCKJE"].DataField = "retailtotal208";
                //成本调整出库；
                Form.grid.Columns["CBTZCKJE"].DataField = "retailtotal209";
                Form.grid.Columns["LSJE"].DataField = "retailtotal212";
                //专营店配货出库；
                Form.grid.Columns["ZYDPHCKJE"].DataField = "retailtotal213";
                //加盟店配货出库金额；
                Form.grid.Columns["JMDPHJE"].DataField = "retailtotal215";
                Form.grid.Columns["CETZCKJE"].DataField = "retailtotal216";
                Form.grid.Columns["MXTZCKJE"].DataField = "retailtotal220";
                Form.grid.Columns["QTCKJE"].DataField = "retailtotal221";
                //出库合计总金额
                Form.grid.Columns["CKHJJE"].DataField = "RetailTOTALCKHJ";
                //成本
                Form.grid.Columns["CBJJ"].Caption = "零售均价";
                // CBJJ is the one column whose caption also changes: 零售均价 with field RetailCBJJ
                // here, 成本均价 with field CBJJ in the cost branch.
                Form.grid.Columns["CBJJ"].DataField = "RetailCBJJ";
                // BQJE keeps the new prefix in both modes, with Retail inserted after it:
                // newRetailTOTAL401 here, newTOTAL401 in the cost branch.
                Form.grid.Columns["BQJE"].DataField = "newRetailTOTAL401";
            }
            else
            {
                //期初金额;
                Form.grid.Columns["SQJE"].DataField = "total301";
                //进货金额;采购业务录入
                Form.grid.Columns["JHJE"].DataField = "total101";
                //退货金额
                Form.grid.Columns["XSTHJE"].DataField = "total102";
                //生产入库；
                Form.grid.Columns["SCRKJE"].DataField = "total103";
                //报溢金额；
                Form.grid.Columns["BYJE"].DataField = "total104";
                // Because both branches set every one of the 37 columns, a later call never leaves
                // a retail field bound in cost mode, or the reverse.
                Form.grid.Columns["HZJE"].DataField = "total105";
                //调价调拨入库；
                Form.grid.Columns["TJDBRKJE"].DataField = "total106";
                Form.grid.Columns["ZYDTHRKJE"].DataField = "TOTAL118";
                //报价调拨入库；
                Form.grid.Columns["BJDBRKJE"].DataField = "total107";
                //销售换货入库；
                Form.grid.Columns["XSHHRKJE"].DataField = "total108";
                //成本调整入库；
                Form.grid.Columns["CBTZRKJE"].DataField = "total109";
                //零售退货金额；
                Form.grid.Columns["LSTHJE"].DataField = "total112";
                //专营店配货入库；
                Form.grid.Columns["ZYDPHRKJE"].DataField = "total113";
                Form.grid.Columns["JMDPHTHJE"].DataField = "total115";
                //插单调整入库；
                Form.grid.Columns["CETZRKJE"].DataField = "total116";
                //盘点调整入库；
                Form.grid.Columns["MXTZRKJE"].DataField = "total120";

                //其他入库；
                Form.grid.Columns["QTRKJE"].DataField = "total121";

                //入库合计总金额
                Form.grid.Columns["RKHJJE"].DataField = "TOTALRKHJ";
                //销售总金额
                Form.grid.Columns["XSJE"].DataField = "total201";
                //销售进货退货
                Form.grid.Columns["JHTHJE"].DataField = "total202";
                //生产出库
                Form.grid.Columns["SCCKJE"].DataField = "total203";
                Form.grid.Columns["ZSJE"].DataField = "total204";
                //调价调拨出库；
                Form.grid.Columns["TJDBCKJE"].DataField = "total205";
                Form.grid.Columns["BSJE"].DataField = "total206";
                Form.grid.Columns["ZYDTHCKJE"].DataField = "TOTAL218";
                Form.grid.Columns["BJDBCKJE"].DataField = "total207";
                Form.grid.Columns["XSHHCKJE"].DataField = "total208";
                //成本调整出库；
                Form.grid.Columns["CBTZCKJE"].DataField = "total209";
                Form.grid.Columns["LSJE"].DataField = "total212";
                //专营店配货出库；
                Form.grid.Columns["ZYDPHCKJE"].DataField = "total213";
                //加盟店配货出库金额；
                Form.grid.Columns["JMDPHJE"].DataField = "total215";
                Form.grid.Columns["CETZCKJE"].DataField = "total216";
                Form.grid.Columns["MXTZCKJE"].DataField = "total220";
                Form.grid.Columns["QTCKJE"].DataField = "total221";
                //出库合计总金额
                Form.grid.Columns["CKHJJE"].DataField = "TOTALCKHJ";
                //成本
                Form.grid.Columns["CBJJ"].Caption = "成本均价";
                // Besides the field, the caption is reset to 成本均价 here, so a column left on 零售均价
                // by an earlier retail binding does not keep that caption.
                Form.grid.Columns["CBJJ"].DataField = "CBJJ";
                Form.grid.Columns["BQJE"].DataField = "newTOTAL401";
            }
            #endregion
        }

        public AllPowerChangeStatDetailAction(AllPowerChangeStatDetailForm form)
            : base(form)
        {
        }

        public AllPowerChangeStatDetailAction()
        {
        }

        /// <summary>
        /// 创建界面
        /// </summary>
        /// <returns></returns>
        protected override AllPowerChangeStatDetailForm CreateForm()
        {
            // The grid and the controls read in Initialize (RetailOrCost, ReplaceText and Branch)
            // come from this markup file, so the column keys used in ChengeColumnDataField have to
            // exist in the grid it defines.
            return GamlReader.LoadForm<AllPowerChangeStatDetailForm>("Stock/AllPowerChangeStatDetail.gaml");
        }
    }
}
