/*
 * A selection dialog for retail bill entry. It receives candidate rows in list and the calling
 * retail form, shows the rows in a grid, and stores the picked row in ReturnData. The "lttype"
 * page parameter sets the title and visible columns in FormLoading. For product lists, that
 * parameter also adds unit name and unit quantity before binding. OK, Cancel and an empty list all
 * clear the caller's InputCode box.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Bill.RetailBill;
using CarpaClient;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

using CarpaServer.Bill.RetailBill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.RetailBill
{
    public class RetailSelectBaseinfoAction : PageAction<RetailSelectBaseinfoForm, RetailSelectBaseinfoServiceProxy>
    {
        #region 属性
        /// <summary>
        /// Holds the grid's selected row once DoOK runs; until then it is null.
        /// </summary>
        public IHashObject ReturnData
        {
            get;
            set;
        }
        /// <summary>
        /// Dereferenced without a null check on OK, Cancel and an empty list, so it must be set
        /// before the dialog is used.
        /// </summary>
        public RetailBillForm retailForm
        {
            get; set;
        }
        /// <summary>
        /// Candidate rows; here it is only checked for null or zero count.
        /// </summary>
        public IList list
        {
            get; set;
        }
        #endregion

        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            // The input code is cleared in the message box's close callback, while
            // CheckError(true) is called right after Show.
            if (list == null || list.Count == 0)
            {
                string strMessage = "没有查询到所要的信息。";
                GraspMessageBox.Show(strMessage, new MessageBoxShowClosedHandler(delegate
                {
                    retailForm.InputCode.Text = string.Empty;
                }));              

                UIUtils.CheckError(true);
            }
           
           
        }

        internal void DoOK(object sender, EventArgs e)
        {
            this.ReturnData = Form.Grid.SelectedRowData;
            retailForm.InputCode.Text = string.Empty;
            Form.DoOk();
        }

        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            // Only product lists ("ltPtype") get unit columns filled; other lists bind unchanged.
            if (PageParams.GetValue<string>("lttype", string.Empty) != "ltPtype")
            {
                return;
            }
            // This local shadows the list property and is the grid's own data source.
            var list = (sender as XWGrid).DataSource;
            foreach (IHashObject itemData in list)
            {
                var deQty = itemData.GetValue<decimal>("qty", 0);
                var ptypeId = itemData.GetValue<string>("ptypeid");
                // Taken from the cached ptype record's "unit2" field, even when qty is zero.
                itemData["unitname"] = AppUtilsClient.GetbaseInfoCach("ptype", ptypeId).GetValue<string>("unit2"); 
                // Rows with zero qty get no unitqty value here.
                if (deQty != 0)
                {
                    itemData["unitqty"] = ClientBillUtils.GetBillMixQty(ptypeId, -1, deQty, 1, 0)
                        ;
                }
            }
        }

        internal void FormLoading(object sender, EventArgs e)
        {
            var iniType = PageParams.GetValue<string>("lttype", string.Empty);
            // An lttype matching no case keeps the grid's default column visibility.
            switch (iniType)
            {
                case "ltBtype":
                    Form.Title = Form.lblTitle.Text = "POS零售-请选择往来单位";
                    Form.Grid.Columns["btypeid"].IsVisible = true;
                    Form.Grid.Columns["ptypeid"].IsVisible = false;
                    break;
                case "ltKtype":
                    Form.Title = Form.lblTitle.Text = "POS零售-请选择仓库";
                    Form.Grid.Columns["ktypeid"].IsVisible = true;
                    Form.Grid.Columns["ptypeid"].IsVisible = false;
                    break;
                case "ltEtype":
                    Form.Title = Form.lblTitle.Text = "POS零售-请选择经手人";
                    Form.Grid.Columns["etypeid"].IsVisible = true;
                    Form.Grid.Columns["ptypeid"].IsVisible = false;
                    break;
                case "ltPtype":
                    Form.Title = Form.lblTitle.Text = "POS零售-请选择商品";
                    Form.Grid.Columns["ptypeid"].IsVisible = true;
                    Form.Grid.Columns["qty"].IsVisible = true;
                    Form.Grid.Columns["unitqty"].IsVisible = true;
                    Form.Grid.Columns["unitname"].IsVisible = true;
                    Form.Grid.Columns["uname"].IsVisible = true;
                    Form.Grid.Columns["qty"].TextAlign = HorizontalAlignment.Center;
                    break;
            }
        }

        /// <summary>
        /// Cancel leaves ReturnData untouched.
        /// </summary>
        internal void DoCancel(object sender, EventArgs e)
        {
            retailForm.InputCode.Text = string.Empty;
        }
        #endregion

        public RetailSelectBaseinfoAction(RetailSelectBaseinfoForm form)
            : base(form)
        {
        }

        public RetailSelectBaseinfoAction() : base() { }



        protected override RetailSelectBaseinfoForm CreateForm()
        {
            return GamlReader.LoadForm<RetailSelectBaseinfoForm>("Bill/RetailBill/RetailSelectBaseinfo.gaml");
        }
    }
}
