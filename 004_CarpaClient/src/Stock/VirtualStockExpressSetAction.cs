/*
 * Lets the user build the virtual stock quantity formula from a fixed set of stock figures joined
 * by plus and minus. It keeps two views in step: a readable text made of item labels, and a hidden
 * SQL expression in which each item is wrapped as isnull(item,0). Every edit button changes both
 * views together. Saving checks the SQL locally for doubled operators, then on the server, before
 * storing it.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using Carpa.Collections;
using CommonAttribute;

namespace CarpaClient.Stock
{
    [ExtendMap]
    public class VirtualStockExpressSetAction : PageAction<VirtualStockExpressSetForm, VirtualStockExpressSetServiceProxy>
    {
        public VirtualStockExpressSetAction(VirtualStockExpressSetForm form) : base(form) { }
        public VirtualStockExpressSetAction() { }
        protected override VirtualStockExpressSetForm CreateForm()
        {
            return GamlReader.LoadForm<VirtualStockExpressSetForm>("Stock/VirtualStockExpressSet.gaml");
        }
        public override void Initialize()
        {
            base.Initialize();

            //                         计算配置公式选项
            string itemlist = "qty=账面库存,borrowqty=借进,lendqty=借出,rqty=草稿入库,cqty=草稿出库,buyorderqty=已采购订货数量,saleorderqty=已销售订货数量";
            // Each entry pairs a column name, the item's value, with a label, the item's text;
            // doAddItems appends the label to the display and the column name to the SQL.
            Form.Items.ListItems = itemlist;

            //数据库里保存的公式为    isnull(qty,0)+isnull(buyorderqty,0)-isnull(saleorderqty,0)+isnull(rqty,0)-isnull(cqty,0)
            //以下显示处理不让用户看底层代码
            Form.VirtualQtySql.Value = UserConfig.VirtualQtySQL;
            //替换项目中文意义
            string express = UserConfig.VirtualQtySQL.Replace("borrowqty", "借进");
            express = express.Replace("lendqty", "借出");            
            express = express.Replace("buyorderqty", "已采购订货数量");           
            express = express.Replace("saleorderqty", "已销售订货数量");
            // Longer names are replaced before qty because rqty, cqty and the others all contain
            // qty; replacing qty earlier would leave fragments such as r账面库存.
            express = express.Replace("rqty", "草稿入库");            
            express = express.Replace("cqty", "草稿出库");
            express = express.Replace("qty", "账面库存");
            //让用户看起来像公式，其实本质还是公式
            express = express.Replace("isnull(", "");
            express = express.Replace(",0)", "");
            Form.Express.Text = express;

        }

        //恢复默认公式
        public void doSetDefaultExpress(object sender, EventArgs e)
        {
            Form.Express.Text = "账面库存+已采购订货数量-已销售订货数量+草稿入库-草稿出库";
            Form.VirtualQtySql.Value = "isnull(qty,0)+isnull(buyorderqty,0)-isnull(saleorderqty,0)+isnull(rqty,0)-isnull(cqty,0)";
        }
        //确保在此之前doCheckExpress检查必须成功
        public void doSave(object sender, EventArgs e)
        {
            string sql = Convert.ToString(Form.VirtualQtySql.Value);
            if (string.IsNullOrEmpty(sql))
            {
                UIUtils.CheckAlert(true, "请配置公式！");
                return;
            }
            bool blnSucceed = doCheckExpress(sql);
            if (!blnSucceed)
            {
                UIUtils.CheckAlert(true, "公式语法检查失败，请重新配置公式再保存！");
                return;
            }
            // A return of 1 from the server means the save failed; any other value counts as
            // success and closes the dialog.
            int iRet = Service.Save(sql);
            if (iRet == 1)
            {
                UIUtils.CheckAlert(true, "保存失败！");
                return;
            }
            UIUtils.CheckAlert(true, "保存成功！");
            Form.DoOk();
        }

        public void doAddAdd(object sender, EventArgs e)
        {
            Form.Express.Text += "+";
            // Operators go into both the display and the SQL so the two stay aligned.
            Form.VirtualQtySql.Value += "+";
        }        
        public void doAddsubtract(object sender, EventArgs e)
        {
            Form.Express.Text += "-";
            Form.VirtualQtySql.Value += "-";
        }
        public void doAddItems(object sender, EventArgs e)
        {
            string sql = Convert.ToString(Form.VirtualQtySql.Value);
            if (!string.IsNullOrEmpty(sql))
            {
                // Duplicates are found by searching for the exact wrapped form; for example,
                // picking rqty looks for isnull(rqty,0), so each item can appear only once.
                int iIndex = sql.IndexOf("isnull(" + Convert.ToString(Form.Items.Value) + ",0)", 0);
                if (iIndex >= 0)
                {
                    UIUtils.CheckAlert(true, "每个项目只能选一次！");
                    return;
                }
            }

            Form.Express.Text += Form.Items.Text;
            Form.VirtualQtySql.Value = Convert.ToString(Form.VirtualQtySql.Value) + "isnull(" + Convert.ToString(Form.Items.Value) + ",0)";
        }
        public void doClearExpress(object sender, EventArgs e)
        {
            Form.Express.Text = "";
            // Both views are cleared so the formula can be rebuilt from scratch.
            Form.VirtualQtySql.Value = "";
        }
        public void doCheckExpress(object sender, EventArgs e)
        {
            string sql = Convert.ToString(Form.VirtualQtySql.Value);
            bool blnSucceed = doCheckExpress(sql);
            if (!blnSucceed)
                UIUtils.CheckAlert(true, "检查失败，请重新配置公式！");
            else
                UIUtils.CheckAlert(true, "检查成功！");
        }
        //检查配置的公式是否正确
        private bool doCheckExpress(string sql)
        {
            //必须配置公式
            if (string.IsNullOrEmpty(sql)) return false;
            //不允许出现++这样的公式
            int iIndex = sql.IndexOf("++");
            // Any pair of adjacent operators rejects the formula before the server is contacted.
            if (iIndex >= 0) return false;
            //不允许出现--这样的公式
            iIndex = sql.IndexOf("--");
            if (iIndex >= 0) return false;
            //不允许出现+-这样的公式
            iIndex = sql.IndexOf("+-");
            if (iIndex >= 0) return false;
            //不允许出现-+这样的公式
            iIndex = sql.IndexOf("-+");
            if (iIndex >= 0) return false;

            //要在server端在当前库上测试sql
            int iRet = Service.CheckSql(sql);
            // A return of 1 from the server check means the SQL failed; other values pass.
            if (iRet == 1) return false;

            return true;
        }
    }
}
