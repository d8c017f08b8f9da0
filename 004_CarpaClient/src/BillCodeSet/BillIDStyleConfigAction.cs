/*
 * Lets the user pick a bill type and set how its bill numbers are built, using three rule choices,
 * a numbering style and whether hyphen separators are used. Initialize opens the bill type
 * selector straight away. SelectorAfterSelected stores the chosen type id and name, sets the rule
 * lists from values in ServerContext, and asks the service for the type's current format string to
 * pick the matching style. SaveData reads the same controls back and sends them to the service,
 * either for the chosen type or for every type. The type id and name stay null until a selection
 * succeeds, and DoOk and SelectOtherVtype check the name before saving.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Selector;
using Galbenia.Windows.Common;
using CarpaServer.BillCodeSet.Proxy;
using Carpa.Net;

namespace CarpaClient.BillCodeSet
{
    /// <summary>
    /// 单据编号规则与样式配置动作对象
    /// </summary>
    public class BillIDStyleConfigAction : PageAction<BillIDStyleConfigForm, BillIDStyleConfigServiceProxy>
    {
        #region 成员变量
        /// <summary>
        /// Id of the selected bill type, read from the selector's first returned row; it is null
        /// until a type is chosen.
        /// </summary>
        private string strTypeid;
        /// <summary>
        /// Display name of the selected bill type, also shown in the title; DoOk and
        /// SelectOtherVtype treat null here as no type chosen yet.
        /// </summary>
        private string strFullName;
        /// <summary>
        /// Format string and rule index strings are filled by SaveData just before the service call
        /// and hold nothing before the first save.
        /// </summary>
        private string szSn;
        private string Rule1Value;
        private string Rule2Value;
        private string Rule3Value;
        #endregion

        #region 继承内容
        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            GetVtype();
        }
        #endregion

        #region 内部方法
        /// <summary>
        /// 获取单据类型
        /// </summary>
        internal void GetVtype()
        {
            // Calls the selector without a host control and routes its result to
            // SelectorAfterSelected; the last argument is an extra filter clause that leaves the
            // listed vchtype codes out of the choice.
            SelectorUtils.NoControlCallSelector(SelectorAfterSelected, "V", "", "", false, true, "", "and vchtype not in (201,13,101,170,215,214,224,232)");
        }

        /// <summary>
        /// 选择单据类型后赋值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="selecteddata"></param>
        protected void SelectorAfterSelected(object sender, EventArgs e, IHashObject selecteddata)
        {
            if (selecteddata != null)
            {
                // The selector puts its rows under "returndata" and names the id and display
                // columns under "typeidfield" and "returndisplayfield", so only the first row is
                // read, using those column names.
                System.Collections.IList data = selecteddata.GetValue<System.Collections.IList>("returndata");
                if (data != null && data.Count > 0)
                {
                    strTypeid = ((IHashObject)data[0]).GetValue<string>(selecteddata.GetValue<string>("typeidfield"));
                    strFullName = ((IHashObject)data[0]).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));
                    Form.Title = "单据编号规则及样式-[" + strFullName + "]";
                }
            }
            else
            {
                // A null result means no type was picked, so the page is closed through DoOk.
                Form.DoOk();
            }
            // Each ServerContext entry is unboxed straight to int, so it must hold a boxed int;
            // values other than the ones tested leave that list's selection unchanged.
            if ((int)ServerContext["SNLex3"] == 0)
            {
                Form.rule2.SelectedIndex = 0;
            }
            if ((int)ServerContext["SNLex3"] == 1)
            {
                Form.rule2.SelectedIndex = 1;
            }
            if ((int)ServerContext["SNLex2"] == 0)
            {
                Form.rule3.SelectedIndex = 0;
            }
            // SNLex1 equal to 1 selects rule1's second entry and locks rule2, the same enabled
            // state rule1Changed gives for that choice.
            if ((int)ServerContext["SNLex1"] == 1)
            {
                Form.rule1.SelectedIndex = 1;
                Form.rule2.IsEnabled = false;
            }
            // The format string comes back through the callback; a hyphen in it selects the first
            // usebeam entry, and the exact text selects the style index, with any unknown string
            // falling back to 0.
            Service.GetSNFormat(strTypeid, SNFormat =>
            {
                if (SNFormat.Contains("-"))
                {
                    Form.usebeam.SelectedIndex = 0;
                    switch (SNFormat)
                    {
                        case "\"单据前缀\"-yyyy-mm-dd[0000]":
                            Form.styles.SelectedIndex = 0;
                            break;
                        case "\"单据前缀\"-yyyy-[0000]":
                            Form.styles.SelectedIndex = 1;
                            break;
                        case "\"单据前缀\"-mm-dd-yyyy-[0000]":
                            Form.styles.SelectedIndex = 2;
                            break;
                        case "\"单据前缀\"-yyyymmdd-[0000]":
                            Form.styles.SelectedIndex = 3;
                            break;
                        case "\"机器名\"-\"单据前缀\"-yyyy-mm-dd-[0000]":
                            Form.styles.SelectedIndex = 4;
                            break;
                        case "\"机构编号\"-\"单据前缀\"-yyyy-mm-dd-[00000]":
                            Form.styles.SelectedIndex = 5;
                            break;
                        default:
                            Form.styles.SelectedIndex = 0;
                            break;

                    }
                }
                else
                {
                    Form.usebeam.SelectedIndex = 1;
                    // The unhyphenated cases are the hyphenated patterns with the hyphens removed,
                    // as SaveData produces them; index 3 has no case because "-yyyymmdd-[0000]"
                    // and "-yyyy-mm-dd[0000]" both reduce to "yyyymmdd[0000]", which maps to 0.
                    switch (SNFormat)
                    {
                        case "\"单据前缀\"yyyymmdd[0000]":
                            Form.styles.SelectedIndex = 0;
                            break;
                        case "\"单据前缀\"yyyy[0000]":
                            Form.styles.SelectedIndex = 1;
                            break;
                        case "\"单据前缀\"mmddyyyy[0000]":
                            Form.styles.SelectedIndex = 2;
                            break;
                        case "\"机器名\"\"单据前缀\"yyyymmdd[0000]":
                            Form.styles.SelectedIndex = 4;
                            break;
                        case "\"机构编号\"\"单据前缀\"yyyymmdd[00000]":
                            Form.styles.SelectedIndex = 5;
                            break;
                        default:
                            Form.styles.SelectedIndex = 0;
                            break;
                    }
                }
            });
        }
        #endregion

        #region 操作内容

        /// <summary>
        /// 选择其它单据类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void SelectOtherVtype(object sender, EventArgs e)
        {
            // With no type chosen there is nothing to save, so the selector opens directly;
            // otherwise the user is asked first, and the selector reopens whatever the answer.
            if (strFullName == null)
            {
                GetVtype();
            }
            else
            {
                MessageBox.Confirm("选择其它单据类型前，保存当前单据的编号样式吗？", result =>
                {
                    if (result) SaveData(false);
                    GetVtype();
                });
            }
        }

        /// <summary>
        /// 切换规则1选择状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void rule1Changed(object sender, EventArgs e)
        {
            // rule2 can only be edited while rule1 is on its first entry; when locked it is also
            // reset to 0, so SaveData sends 0 for it.
            Form.rule2.IsEnabled = Form.rule1.SelectedIndex == 0;
            if (!Form.rule2.IsEnabled) Form.rule2.SelectedIndex = 0;
        }

        /// <summary>
        /// 配置样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoOk(object sender, EventArgs e)
        {
            if (strFullName == null)
            {
                // The selector reopens from the message callback, after the user dismisses the
                // message.
                MessageBox.Show("请先选择需要进行配置的单据类型！", () => { GetVtype(); });
            }
            else
            {
                SaveData(false);
                MessageBox.Show("已经将编号规则及样式应用到[" + strFullName + "]！");
                Form.DoOk();
            }
        }

        /// <summary>
        /// 应用于所有单据样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void UseForAllBill(object sender, EventArgs e)
        {
            // Passes true so the service applies the settings to all bill types; this path does
            // not check whether a type was selected.
            SaveData(true);
            MessageBox.Show("已经将编号规则及样式应用到所有单据！");
            Form.DoOk();
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="AllBill"></param>
        private void SaveData(bool AllBill)
        {
            Rule1Value = Form.rule1.SelectedIndex.ToString();
            Rule2Value = Form.rule2.SelectedIndex.ToString();
            Rule3Value = Form.rule3.SelectedIndex.ToString();
            szSn = Form.styles.Value.ToString();
            // On the second usebeam entry every hyphen is stripped; for example, a style value of
            // "\"单据前缀\"-yyyy-[0000]" becomes "\"单据前缀\"yyyy[0000]", which the load path maps back
            // to style 1.
            szSn = Form.usebeam.SelectedIndex == 1 ? szSn.Replace("-", "") : szSn;
            // The rules are sent as index strings such as "0" or "1"; a result of 0 counts as
            // failure, which is shown to the user before the page is cancelled.
            Service.SaveData(strTypeid, AllBill, szSn, Rule1Value, Rule2Value, Rule3Value, result =>
            {
                if (result == 0)
                {
                    MessageBox.Show("单据编号规则或样式应用失败！");
                    Form.DoCancel();
                }
            });
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="form">页面</param>
        public BillIDStyleConfigAction(BillIDStyleConfigForm form)
            : base(form) { }

        /// <summary>
        /// 构造
        /// </summary>
        public BillIDStyleConfigAction() { }
        #endregion

        #region 创建页面
        /// <summary>
        /// 从GAML装载页面对象
        /// </summary>
        /// <returns>页面对象</returns>
        protected override BillIDStyleConfigForm CreateForm()
        {
            return GamlReader.LoadForm<BillIDStyleConfigForm>("BillCodeSet/BillIDStyleConfig.gaml");
        }
        #endregion
    }
}
