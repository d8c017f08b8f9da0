/*
 * Links local products to online-shop SKUs on a two-pane screen: a local product grid and a
 * web-shop grid, each sized to about half the client width. A drop between two different grids,
 * raised on the local grid, copies the local row's "fullbarcode" into the target row's
 * "skus_outerid" and ticks it. Editing a row in the web grid ticks it in the same way. Searches
 * refresh each grid's pager with filter data, and a shop's sale types load asynchronously whenever
 * a shop is chosen. Updating sends the ticked web rows to UpdateCode, then reports success or
 * failure or lists the rows the server rejected.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.WebShop.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.WebShop
{
    public class ProductAssociateAction : PageAction<ProductAssociateForm, ProductAssociateServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();            
            // Panels take half the client width minus 10 and grids half minus 50: a client width
            // of 1000 gives 490-wide panels and 450-wide grids.
            Form.panelWeb.Height = Form.ClientSize.Height;
            Form.panelWeb.Width = Form.ClientSize.Width / 2 - 10;
            Form.panelLocal.Height = Form.ClientSize.Height;
            Form.panelLocal.Width = Form.ClientSize.Width / 2 - 10;
            Form.gridLocal.Width = Form.ClientSize.Width / 2 - 50;
            Form.gridWebShop.Width = Form.ClientSize.Width / 2 - 50;
            // The first shop is preselected and its sale types loaded only if the list has
            // entries.
            if (Form.ddlShopName.ItemCount > 0)
            {
                Form.ddlShopName.SelectedIndex = 0;
                initSaleType();
            }
            Form.gridLocal.DataGridRowBeginDrag += delegate(object sender,DataGridRowBeginDragEventArgs e)
            {
                // Every drag starting in the local grid is allowed.
                e.Cancel = false;
            };
            Form.gridLocal.DataGridRowDropInDataGrid += delegate(Object sender,DataGridRowDropInDataGridEventArgs e)
            {
                // Drops within one grid are ignored; the row is written back with ModifyRowData so
                // the grid shows the new code and tick.
                if (e.SourceDataGrid != e.TargetDataGrid)
                {
                    e.TargetRowData["skus_outerid"] = e.SourceRowData.GetValue("fullbarcode", "");
                    e.TargetRowData["select"] = true;
                    e.TargetDataGrid.ModifyRowData(e.TargetRowIndex, e.TargetRowData);
                }
            };

            this.Form.txtShopProductName.FilterChars = "";
            this.Form.txtShopSaleCode.FilterChars = "";
            (this.Form.gridWebShop.Columns["skus_outerid"] as TextColumn).FilterChars =""; 
            //行变色
            this.Form.gridLocal.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(gridLocal_RowRendering);


        }

        private void gridLocal_RowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Rows whose "status" is "异常" are drawn in red; a missing status defaults to "" and
            // keeps the normal color.
            if ((e.RowData as IHashObject).GetValue("status", "").Equals("异常"))
            {
                e.TextColor = "red";
            }
        }

        internal void btnSearchLocal_Click(object sender, EventArgs e)
        {
            // The form's current filter values become the local grid's query parameters.
            IHashObject temp = Form.SaveData();            
            Form.GetControl<DataGrid>("gridLocal").Pager.Refresh(temp); 
        }

        internal void btnSearchShop_Click(object sender, EventArgs e)
        {
            String shopId = isnull(Form.ddlShopName.Value, "");
            String saleTypeId = isnull(Form.ddlShopSaleType.Value, "");
            // A sale type of "0" labelled "所有" means every type and is sent as an empty string, so
            // no sale-type filter applies.
            if (saleTypeId.Equals("0") && (Form.ddlShopSaleType.Text.Equals("所有")))
                saleTypeId = "";
            String productName = Form.txtShopProductName.Text;
            String saleCode = Form.txtShopSaleCode.Text;
            String productStatus = isnull(Form.ddlShopProductStatus.Value, "");

            // Without a shop no query is sent; the user is told to pick one.
            if (string.IsNullOrEmpty(shopId.ToString()))
            {
                MessageBox.Show("请选择网店");
                return;
            }
            else
            {
                // A null flag value is sent as "0".
                String flag = isnull(Form.flag.Value, "0");
                IHashObject data = new HashObject();
                data["eshopid"] = shopId;
                data["saletype"] = saleTypeId;
                data["productname"] = productName;
                data["salecode"] = saleCode;
                data["productstatus"] = productStatus;
                data["flag"] = flag;
                data["pagesize"] = Form.gridWebShop.Pager.PageSize;
                Form.GetControl<DataGrid>("gridWebShop").Pager.Refresh(data);
            }

        }
        internal void ddlShopNameChange(Object sender, EventArgs e)
        {
            initSaleType();
        }
        private void initSaleType()
        {
            String shopId = isnull(Form.ddlShopName.Value, "");
            if (string.IsNullOrEmpty(shopId.ToString()))
            {
                // With no shop chosen, the sale-type list is cleared rather than left showing
                // another shop's types.
                Form.ddlShopSaleType.DataSource = null;
                return;
            }
            // The list arrives in the callback, so the sale-type dropdown fills only after the
            // server replies.
            Service.QuerySaleType(shopId, delegate(System.Collections.IList list) { Form.ddlShopSaleType.DataSource = list; });
        }
        private String isnull(Object o, String value)
        {
            // Returns the fallback for null and the object's ToString otherwise.
            return (o == null ? value : o.ToString());
        }

        internal void btnUpdate_Click(object sender, EventArgs e)
        {
            // 取得勾中的行，修改本地编码
            // skus_outerid,skus_skuid
            System.Collections.IList list=Form.gridWebShop.SelectedItems;
            if (list == null || list.Count == 0)
            {
                MessageBox.Show("没有选中的行");
                return;
            }
            Service.UpdateCode(list, delegate(IHashObject ret){
                // Each entry in "ptypeouteridress" carries "issuccess", "outerid", "skuid" and
                // "errormsg" for one SKU.
                object[] list2 = ret.GetValue<object[]>("ptypeouteridress");
                IHashObjectList success=new HashObjectList();
                for(int i=0;i<list2.Length;i++){
                    IHashObject body=list2[i] as IHashObject;
                    // 如果不成功
                    if(!body.GetValue<bool>("issuccess")){
                        for (int j = 0; j < list.Count; j++)
                        {
                            IHashObject row = list[j] as IHashObject;
                            // A failed entry is matched to a selected row by both outer ID and SKU
                            // ID. Only the first match gets the error text, and entries with no
                            // matching row are dropped.
                            if (row.GetValue<string>("skus_outerid").Equals(body.GetValue<string>("outerid")) &&
                                row.GetValue<string>("skus_skuid").Equals(body.GetValue<string>("skuid")))
                            {
                                row["msg"] = body.GetValue<string>("errormsg", "");
                                success.Add(row);
                                break;
                            }
                        }
                    }
                }
                // Code 0 with no collected rows means success. A non-zero code with none collected
                // shows the server's "msg". Any collected rows open the error list instead, passed
                // as "dg".
                if (ret.GetValue<int>("code", 0) == 0 && success.Count==0)
                {
                    MessageBox.Show("保存成功");
                }
                else if(success.Count==0)
                {
                    MessageBox.Show("保存失败!"+ ret.GetValue<string>("msg", ""));
                }
                else
                {
                    PageAction grid = new ProductAssociateErrorListAction();
                    grid.PageParams["dg"] = success;
                    grid.ExecuteModal();
                }
            });
            
        }

        internal void outeridChange(object sender, ColumnChangeEventArgs e)
        {
            // Changing a column ticks the row and writes it back so the grid shows the selection.
            IHashObject row = e.RowData as HashObject;
            row["select"] = true;
            Form.gridWebShop.ModifyRowData(e.RowIndex,row);
        }

        public ProductAssociateAction(ProductAssociateForm form) : base(form)
        {
        }
        public ProductAssociateAction()
        {
        }
        protected override ProductAssociateForm CreateForm()
        {
            return GamlReader.LoadForm<ProductAssociateForm>("WebShop/ProductAssociate.gaml");
        }
    }
}
