/*
 * Edits rebate standards for one branch. The form holds a code, name, calculation period and
 * description, plus a low limit, high limit and rebate value whose fields depend on the ntype
 * mode; a grid lists the rows already saved. doAdd validates the active mode's fields and sends
 * one row to the server, then locks the code so later saves modify that same standard, and
 * refreshes the grid filtered by it. doDelRowData deletes the selected grid row. Both server calls
 * answer with a status in result[0], where 0 means success, and a message in result[1].
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Advantage.Proxy;

namespace CarpaClient.Advantage
{
    public class AdvantageSetEditAction : PageAction<AdvantageSetEditForm, AdvantageSetEditServiceProxy>
    {
        #region 重载方法
        /// <summary>
        /// 页面初始化方法
        /// </summary>
        public override void Initialize()
        {
            //执行基类方法
            base.Initialize();
            // An empty sfullname falls back to a fixed label covering all branches under the user.
            base.Form.stype.Text = (base.PageParams["sfullname"].ToString() == "") ? "所辖分支机构" : base.PageParams["sfullname"].ToString();
            base.Form.stype.IsVisible = SysData.IfSType;
            // Modes other than "1" work on amounts, so the grid's limit columns are formatted as
            // totals and the rebate column as a percentage.
            if (base.PageParams["ntype"].ToString() != "1")
            {
                (base.Form.grid.FindColumn("lowqty") as XWNumberColumn).TypeName = "total";
                (base.Form.grid.FindColumn("highqty") as XWNumberColumn).TypeName = "total";
                (base.Form.grid.FindColumn("advantage_total") as XWNumberColumn).TypeName = "percentage";
            }
        }
        #endregion

        #region 命令处理方法
        /// <summary>
        /// 删除当前行返利标准
        /// </summary>
        public void doDelRowData(Object sender, EventArgs e)
        {
            //取得当前行
            IHashObject data = base.Form.grid.SelectedRowData;

            if (data == null) return;

            // The delete request carries the page's branch id along with the selected row's
            // fields.
            data["stypeid"] = base.PageParams["stypeid"].ToString();
            base.Service.ShowWaiting(base.Form, "请稍候...");
            base.Service.DelStandard(data, result =>
            {
                MessageBox.Show(result[1].ToString(), () =>
                {
                    // The grid page is reloaded only when the status is 0; any other status leaves
                    // the grid as it was after the message.
                    if (Convert.ToInt32(result[0]) == 0)
                        base.Form.grid.Pager.RefreshPage();
                });
            });
        }

        /// <summary>
        /// 保存方法
        /// </summary>
        public void doAdd(Object sender, EventArgs e)
        {
            string ntype = base.Form.ntype.Value.ToString();
            Decimal lq = 0;
            Decimal hq = 0;
            Decimal tq = 0;

            //返利模式验证
            if (base.Form.bh.Value.ToString() == "")
            {
                base.Form.bh.Focus();
                UIUtils.CheckError(true, "返利标准编号不能为空！");
            }
            if (base.Form.mc.Value.ToString() == "")
            {
                base.Form.mc.Focus();
                UIUtils.CheckError(true, "返利标准名称不能为空！");
            }
            if (base.Form.qx.Value == null)
            {
                base.Form.qx.Focus();
                UIUtils.CheckError(true, "返利计算期限不能为空或者非数字！");
            }
            // Mode "1" reads quantities from sl1, sl2 and sl3. Any other mode reads amounts from
            // je1, je2 and je3, with the rebate percentage capped at 100.
            if (ntype == "1")
            {
                if (base.Form.sl1.Value == null)
                {
                    base.Form.sl1.Focus();
                    UIUtils.CheckError(true, "低限数量不能为空或者非数字！");
                }
                if (base.Form.sl2.Value == null)
                {
                    base.Form.sl2.Focus();
                    UIUtils.CheckError(true, "高限数量不能为空或者非数字！");
                }
                if (base.Form.sl3.Value == null)
                {
                    base.Form.sl3.Focus();
                    UIUtils.CheckError(true, "每单位商品返利金额不能为空或者非数字！");
                }
                // The high limit must be strictly greater than the low one: low 10 with high 10
                // fails, while low 10 with high 50 passes. The negative check follows.
                if (Convert.ToDecimal(base.Form.sl2.Value) <= Convert.ToDecimal(base.Form.sl1.Value))
                {
                    base.Form.sl2.Focus();
                    UIUtils.CheckError(true, "低限数值不能大于或等于高限数值！");
                }
                if (Convert.ToDecimal(base.Form.sl1.Value) < 0 || Convert.ToDecimal(base.Form.sl2.Value) < 0)
                {
                    base.Form.sl1.Focus();
                    UIUtils.CheckError(true, "高、低限数值不能小于0！");
                }
                // lq, hq and tq carry the active mode's three values, so the server gets the same
                // keys in either mode.
                lq = Convert.ToDecimal(base.Form.sl1.Value);
                hq = Convert.ToDecimal(base.Form.sl2.Value);
                tq = Convert.ToDecimal(base.Form.sl3.Value);
            }
            else
            {
                if (base.Form.je1.Value == null)
                {
                    base.Form.je1.Focus();
                    UIUtils.CheckError(true, "低限金额不能为空或者非数字！");
                }
                if (base.Form.je2.Value == null)
                {
                    base.Form.je2.Focus();
                    UIUtils.CheckError(true, "高限金额不能为空或者非数字！");
                }
                if (base.Form.je3.Value == null)
                {
                    base.Form.je3.Focus();
                    UIUtils.CheckError(true, "累计金额返利百分比不能为空或者非数字！");
                }
                // je3 is a percentage, so values above 100 are rejected; exactly 100 passes.
                if (Convert.ToDecimal(base.Form.je3.Value) > 100)
                {
                    base.Form.je3.Focus();
                    UIUtils.CheckError(true, "每单位商品返利金额不能大于100！");
                }
                if (Convert.ToDecimal(base.Form.je2.Value) <= Convert.ToDecimal(base.Form.je1.Value))
                {
                    base.Form.je2.Focus();
                    UIUtils.CheckError(true, "低限数值不能大于或等于高限数值！");
                }
                if (Convert.ToDecimal(base.Form.je1.Value) < 0 || Convert.ToDecimal(base.Form.je2.Value) < 0)
                {
                    base.Form.je1.Focus();
                    UIUtils.CheckError(true, "高、低限数值不能小于0！");
                }
                lq = Convert.ToDecimal(base.Form.je1.Value);
                hq = Convert.ToDecimal(base.Form.je2.Value);
                tq = Convert.ToDecimal(base.Form.je3.Value);
            }
            //提交表单
            IHashObject postData = new HashObject();

            postData["ntype"] = base.Form.ntype.Value.ToString();//状态
            postData["bh"] = base.Form.bh.Value.ToString();//编号
            postData["mc"] = base.Form.mc.Value.ToString();//名称
            postData["qx"] = base.Form.qx.Value.ToString();//期限
            postData["sm"] = base.Form.sm.Value.ToString();//说明
            postData["lq"] = lq;//低限数量
            postData["hq"] = hq;//高限数量
            postData["tq"] = tq;//每单位商品返利
            postData["stypeid"] = base.PageParams["stypeid"].ToString();//分支机构ID
            // A read-only code means the standard already exists, so the row is sent as a
            // modification (M) rather than an addition (A). The success path below sets read-only,
            // which makes every later save on this page an M.
            if (base.Form.bh.IsReadOnly)
            { postData["mode"] = "M"; }
            else
            { postData["mode"] = "A"; }
            base.Service.ShowWaiting(base.Form, "请稍候...");
            base.Service.AddData(postData, result =>
            {
                MessageBox.Show(result[1].ToString(), () =>
                {
                    if (Convert.ToInt32(result[0]) == 0)
                    {
                        // After a successful save, the code is locked and both modes' threshold
                        // fields are emptied for the next row.
                        base.Form.bh.IsReadOnly = true;
                        base.Form.je1.Value = "";
                        base.Form.je2.Value = "";
                        base.Form.je3.Value = "";
                        base.Form.sl1.Value = "";
                        base.Form.sl2.Value = "";
                        base.Form.sl3.Value = "";
                        IHashObject refreshdata = new HashObject();
                        refreshdata["standardcode"] = base.Form.bh.Value.ToString();
                        // The grid is refreshed for this standard code only. Afterwards, focus
                        // returns to the first quantity field when the server context flag rc1 is
                        // true, and otherwise to the first amount field.
                        base.Form.grid.Pager.Refresh(refreshdata, () =>
                        {
                            if ((bool)base.ServerContext["rc1"])
                                base.Form.sl1.Focus();
                            else
                                base.Form.je1.Focus();
                        });
                    }
                });
            });
        }

        /// <summary>
        /// 计算期限转换为数值
        /// </summary>
        public void doqx(Object sender, EventArgs e)
        {
            // Normalises the entered period to a decimal; a null value becomes 0.
            base.Form.qx.Value = Convert.ToDecimal(base.Form.qx.Value);
        }
        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public AdvantageSetEditAction(AdvantageSetEditForm form)
            : base(form)
        {
        }
        public AdvantageSetEditAction()
        { 
        }
        #endregion

        #region PageAction 成员
        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns></returns>
        protected override AdvantageSetEditForm CreateForm()
        {
            return GamlReader.LoadForm<AdvantageSetEditForm>("Advantage/AdvantageSetEdit.gaml");
        }
        #endregion
    }
}
