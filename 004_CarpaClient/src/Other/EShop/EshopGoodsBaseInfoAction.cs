/*
 * Lists an online shop's goods and lets the user match each one to a local product, then sends the
 * matched merchant codes back to the shop. DoFormLoading builds the grid columns, DoShopNameChange
 * loads the chosen shop's goods classes, and DoQuery fills the grid from the service. The selector
 * callback copies the picked local product's code, name and id into the current row. DoChoseAll
 * toggles row selection according to the button caption. DoUpdate sends the codes of the selected
 * rows to the service, re-enables the form when the reply arrives, and shows any per-row errors in
 * a modal list.
 */
using CarpaServer.Other.EShop.Proxy;
using CarpaServer.ShopExchange.Proxy;
using SelneFen.Other.EShop;
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Gaml.Attributes;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Other.Proxy;
using Carpa.Net;
using GraspControls;
using DataGridLength = System.Windows.Controls.DataGridLength;
using CarpaServer.Init.Proxy;

namespace CarpaClient.Other.EShop
{
    [PageActionName("EShop", "EshopGoodsBaseInfo", "网店商品基本资料", "网上商品基本资料", "./Images/SubSys/Server.png", 1, FormLevel.無, true, true)]
    public class EshopGoodsBaseInfoAction : PageAction<EshopGoodsBaseInfoForm, EshopGoodsBaseInfoServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DoFormLoading(object sender, EventArgs e)
        {
            base.Form.Grid.ConfigID = 971;
            // The check column is bound to "selected", the field DoUpdate reads to decide which
            // rows to send.
            base.Form.Grid.Columns.Add(HHColumn.MultSelectColumn(false, "选择", "selected", true, false));
            base.Form.Grid.Columns.Add(HHColumn.TextColumn("网店商品名称", "title", true, true, System.Windows.HorizontalAlignment.Left, 0));
            base.Form.Grid.Columns.Add(HHColumn.TextColumn("网店商品属性", "propsname", true, true, System.Windows.HorizontalAlignment.Left, 0));

            Column outerid = HHColumn.TextColumn("商家编码(本地商品编号)", "outerid", true, true, System.Windows.HorizontalAlignment.Left, 0);
            outerid.Width = new DataGridLength(160);
            base.Form.Grid.Columns.Add(outerid);

            // Read-only column on ptypeid; in this file its value changes only through
            // TcSelectorSelected.
            XWBaseInfoColumn outerPType = new XWBaseInfoColumn();
            outerPType.TypeName = "ptype";
            outerPType.DataField = "ptypeid";
            outerPType.DisplayFields = "";
            outerPType.DisableFields = "pusercode,pfullname";
            outerPType.IsReadOnly = true;
            outerPType.OnlyExpandVisible = true;
            base.Form.Grid.Columns.Add(outerPType);

            // The local-product picker shows pfullname; picking a product raises
            // TcSelectorSelected, which also fills outerid and ptypeid.
            GraspXWSelectorColumn tc = new GraspXWSelectorColumn()
            {
                TypeName = "ptype",
                ModeName = "ponlyonestory",
                Caption = "对应本地商品",
                DataField = "pfullname",
                DisplayField = "pfullname",
                Width = new DataGridLength(120)
            };
            tc.IsSelectOnly = true;
            tc.SelectorSelected += TcSelectorSelected;
            base.Form.Grid.Columns.Add(tc);
        }

        /// <summary>
        /// 选择器商品返回
        /// </summary>
        void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Only the first returned row is used, and the cast expects the selector's action to
            // be a TcBasePageAction.
            Carpa.Collections.IHashObject retData = (e.Form.Action as CarpaClient.Tc.TcBasePageAction).ReturnRowDataList[0];
            string ptypeid = retData.GetValue<string>("ptypeid").ToString();
            string pfullname = retData.GetValue<string>("pfullname").ToString();
            string pusercode = retData.GetValue<string>("pusercode").ToString();
            int cur = base.Form.Grid.SelectedRowIndex;
            IHashObject data = base.Form.Grid.SelectedRowData;
            // The local product's user code becomes the merchant code (outerid), the value
            // DoUpdate sends to the shop; for example, picking a product coded "A01" sets outerid
            // to "A01".
            data["outerid"] = pusercode;
            data["pfullname"] = pfullname;
            data["ptypeid"] = ptypeid;
            // Writes the changed row back at its index so the grid shows the new values.
            base.Form.Grid.ModifyRowData(cur, data, true);
        }

        /// <summary>
        /// 网店改变事件
        /// </summary>
        internal void DoShopNameChange(object sender, EventArgs e)
        {
            // A negative index means no shop is chosen, so no classes are requested.
            if (base.Form.ShopName.SelectedIndex < 0)
            {
                return;
            }

            string shopId = base.Form.ShopName.Value.ToString();
            // The class list arrives asynchronously; the callback selects index 0, which DoQuery
            // treats as no class filter.
            base.Service.GetSakeType(shopId,
                new WebServiceSucceedEventHandler<IList>(
                    delegate(IList SaleTypeHashList)
                    {
                        base.Form.GoodsClass.DataSource = SaleTypeHashList;
                        base.Form.GoodsClass.SelectedIndex = 0;
                    }
                )
            );
        }

        /// <summary>
        /// 查询
        /// </summary>
        internal void DoQuery(object sender, EventArgs e)
        {
            if (base.Form.ShopName.SelectedIndex < 0)
            {
                UIUtils.CheckError(true, "请选择网店！");
                base.Form.ShopName.Focus();
                return;
            }

            IHashObject queryParams = new HashObject();
            queryParams["eshopid"] = base.Form.ShopName.Value.ToString();
            queryParams["title"] = base.Form.GoodsName.Text;
            queryParams["outerid"] = base.Form.GoodsCode.Text;
            // Status index 0 asks for goods on sale; any other index asks for goods in stock.
            queryParams["status"] = base.Form.GoodsState.SelectedIndex == 0 ? "onsale" : "instock";
            // Index 0 or no selection sends an empty sellercid, so the query is not limited to one
            // class.
            queryParams["sellercid"] = base.Form.GoodsClass.SelectedIndex <= 0 ? string.Empty : base.Form.GoodsClass.Value.ToString();

            // GetGridData returns the rows directly; the caption is reset so the next DoChoseAll
            // click selects all the new rows.
            base.Form.Grid.DataSource = base.Service.GetGridData(queryParams);
            base.Form.ChoseAll.Text = "全选";
        }

        internal void DoChoseAll(object sender, EventArgs e)
        {
            // With no rows in the grid, the caption is left unchanged.
            if (base.Form.Grid.SaveData().Count == 0)
            {
                return;
            }
            // The caption holds the toggle state: "全选" selects every row and switches to "取消全选",
            // which clears every row and switches back.
            if (base.Form.ChoseAll.Text == "全选")
            {
                base.Form.ChoseAll.Text = "取消全选";

                IHashObject data = base.Form.Grid.SelectedRowData;
                // The caption has already switched here; if no row is current, the method returns
                // without changing any row.
                if (data == null)
                {
                    return;
                }

                if (base.Form.Grid.SaveData().Count == 0)
                {
                    return;
                }

                for (int i = 0; i < base.Form.Grid.RowCount; i++)
                {
                    base.Form.Grid.SetRowSelected(i, true);
                }
                return;
            }

            if (base.Form.ChoseAll.Text == "取消全选")
            {
                base.Form.ChoseAll.Text = "全选";

                IHashObject data = base.Form.Grid.SelectedRowData;
                if (data == null)
                {
                    return;
                }
                if (base.Form.Grid.SaveData().Count == 0)
                {
                    return;
                }
                for (int i = 0; i < base.Form.Grid.RowCount; i++)
                {
                    base.Form.Grid.SetRowSelected(i, false);
                }
                return;
            }
        }

        /// <summary>
        /// 更新到网店
        /// </summary>
        internal void DoUpdate(object sender, EventArgs e)
        {
            // Rows are read from SaveData, and only those with "selected" true are sent.
            IList listData = base.Form.Grid.SaveData();

            IHashObjectList UpdataList = new HashObjectList();
            foreach (IHashObject item in listData)
            {
                if (item.GetValue<bool>("selected", false))
                {
                    string outerid = item.GetValue<string>("outerid", string.Empty);

                    // The first selected row without a merchant code stops the whole update: an
                    // alert is shown, that row becomes current, and nothing is sent.
                    if (string.IsNullOrEmpty(outerid))
                    {
                        UIUtils.CheckAlert(true, "更新到网店时，商家编码不能为空！");
                        base.Form.Grid.SelectedRowIndex = listData.IndexOf(item);
                        return;
                    }

                    IHashObject data = new HashObject();
                    data["eshopid"] = item.GetValue<string>("eshopid", string.Empty);
                    // The grid field num_iid is sent under the key numiid; the other keys keep
                    // their grid names.
                    data["numiid"] = item.GetValue<string>("num_iid", string.Empty);
                    data["outerid"] = item.GetValue<string>("outerid", string.Empty);
                    data["props"] = item.GetValue<string>("props", string.Empty);
                    data["skuid"] = item.GetValue<string>("skuid", string.Empty);
                    UpdataList.Add(data);
                }
            }
            if (UpdataList.Count == 0)
            {
                GraspMessageBox.Show("未选择任何商品进行更新！");
                return;
            }
            // The form stays disabled until the service replies or the user declines the
            // large-batch prompt, and each of those paths re-enables it.
            base.Form.IsEnabled = false;
            // More than 50 selected rows triggers a confirmation, while 50 or fewer are sent at
            // once; for example, 51 rows ask first and 50 do not.
            if (UpdataList.Count > 50)
            {
                GraspMessageBox.Ask("由于网店API很不稳定，建议每次更新不要超过50条。请确认是否更新？", new string[] { "是(Y)", "否(N)" }, true, result =>
                {
                    // An answer of 1 or -1 cancels: the form is re-enabled and nothing is sent.
                    // Any other answer sends the list.
                    if (result == 1 || result == -1)
                    {
                        this.Form.IsEnabled = true;
                        return;
                    }
                    base.Service.UpdateGoods(UpdataList, base.Form.ShopName.Value.ToString(),
                              returnData =>
                              {
                                  base.Form.IsEnabled = true;

                                  // When "issuccess" is true, only a success message is shown.
                                  if (returnData.GetValue<bool>("issuccess"))
                                  {
                                      GraspMessageBox.Show("更新商家编码到网店成功！");
                                      return;
                                  }
                                  string msg = returnData.GetValue<string>("msg", string.Empty);
                                  // The message is passed to CheckError only when it is non-empty.
                                  UIUtils.CheckError(!string.IsNullOrEmpty(msg), msg);

                                  IHashObjectList errorlist = returnData.GetValue<IHashObjectList>("errorlist");

                                  // Per-row failures from "errorlist" are shown in a modal list,
                                  // passed with type "b".
                                  GoodsBaseInfoErrorListAction action = new GoodsBaseInfoErrorListAction();
                                  action.PageParams["errorlist"] = errorlist;
                                  action.PageParams["type"] = "b";
                                  action.ExecuteModal();
                              });
                });
            }
            else
            {
                // Handles the reply the same way as the confirmed large-batch path.
                base.Service.UpdateGoods(UpdataList, base.Form.ShopName.Value.ToString(),
                    returnData =>
                    {
                        base.Form.IsEnabled = true;
                        if (returnData.GetValue<bool>("issuccess"))
                        {
                            GraspMessageBox.Show("更新商家编码到网店成功！");
                            return;
                        }

                        string msg = returnData.GetValue<string>("msg", string.Empty);
                        UIUtils.CheckError(!string.IsNullOrEmpty(msg), msg);

                        IList errorlist = returnData.GetValue<IList>("errorlist");

                        GoodsBaseInfoErrorListAction action = new GoodsBaseInfoErrorListAction();
                        action.PageParams["errorlist"] = errorlist;
                        action.PageParams["type"] = "b";
                        action.ExecuteModal();
                    });
            }
        }

        #region override

        public EshopGoodsBaseInfoAction(EshopGoodsBaseInfoForm form)
            : base(form)
        {

        }

        public EshopGoodsBaseInfoAction()
        {

        }

        protected override EshopGoodsBaseInfoForm CreateForm()
        {
            // Builds the page from its GAML layout file.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<EshopGoodsBaseInfoForm>("Other/EShop/EshopGoodsBaseInfo.gaml");
        }

        #endregion
    }
}
