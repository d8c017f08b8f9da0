/*
 * Builds the filter for a member-card project query and fills in member card fields from lookups.
 * CreatePage resets the card number and gives the project selector a copied mode with different
 * units. The card number and holder name fields find a member in one of two ways: Enter on typed
 * text, when the server finds exactly one match, or the modal VipQueryCondSVAction picker. Both
 * ways copy the card's fields to the form and remember them in fsCardno and fsHolderName.
 * DealFormDis uses those remembered values when either field loses focus. DoOK writes captions and
 * a SQL condition fragment into result for the caller.
 */
using CarpaServer.Other.VIPProj.Proxy;
using CarpaServer.Other.VipCard.Proxy;
using SelneFen.Other.VipCard;
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaClient;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient.Other.VipCard;
using GraspControls.Tc;
using CarpaClient.Controls;
namespace CarpaClient.Other.VIPProj
{
    public class VipProjCondAction : PageAction<VipProjCondForm, VipProjCondServiceProxy>
    {
        /// <summary>
        /// The last card number and holder name accepted from a lookup; DealFormDis puts them back
        /// when the typed text no longer matches.
        /// </summary>
        private string fsCardno = string.Empty;
        private string fsHolderName = string.Empty;
        /// <summary>
        /// Read by the caller after OK. It holds the saved form data plus captions, raw ids and the
        /// wheresql fragment.
        /// </summary>
        public IHashObject result = new HashObject();
        /// <summary>
        /// Set after a direct Enter lookup succeeds, so the next SelectVipCondData call only clears
        /// it and returns. DoKeyDownCardno also clears it before each key.
        /// </summary>
        private bool IsEnter = false;
        /// <summary>
        /// 当前对象的初始化操作
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // 新增初始化
            CreatePage();
        }
        /// <summary>
        /// 创建页面
        /// </summary>
        internal void CreatePage()
        {
            Form.Cardno.Value = 0;
            Form.Cardno.Text = "";
            // Clone leaves the registered selector for this type and mode name unchanged; only
            // this form's copy has Tp replaced by Tp2 and Tp1.
            SelectorMode mode = GraspSelectorManager.FindSelector(Form.Ptype.TypeName, Form.Ptype.ModeName).Clone();
            mode.Units.Remove(SelectorUnit.Tp);
            mode.Units.Add(SelectorUnit.Tp2);
            mode.Units.Add(SelectorUnit.Tp1);
            Form.Ptype.Mode = mode;
        }
        /// <summary>
        /// 确定按钮处理
        /// </summary>
        internal void DoOK(object sender, EventArgs e)
        {
            result = Form.SaveData();
            result["cardid"] = Form.CardId.Value;
            // Empty fields get an "all" caption such as 全部会员卡, while phone stays empty. cardtypeid
            // receives the card type's display text.
            result["cardno"] = string.IsNullOrEmpty(Form.Cardno.Text.Trim()) ? "全部会员卡" : Form.Cardno.Text.Trim();
            result["holdername"] = string.IsNullOrEmpty(Form.HolderName.Text.Trim()) ? "全部会员" : Form.HolderName.Text.Trim();
            result["phone"] = string.IsNullOrEmpty(Form.Phone.Text.Trim()) ? string.Empty : Form.Phone.Text.Trim();
            result["cardtypeid"] = string.IsNullOrEmpty(Form.VipCardType.Text.Trim()) ? "全部卡类型" : Form.VipCardType.Text.Trim();
            result["pfullname"] = string.IsNullOrEmpty(Form.Ptype.Text.Trim()) ? "全部项目" : Form.Ptype.Text.Trim();
            result["ptypeid"] = FormatData.ObjToString(Form.Ptype.Value);
            // Each filled field adds an " and ..." clause, so the fragment is either empty or
            // begins with " and". Single quotes in text are doubled. E.g. phone 138 adds " and
            // vc.HolderTel like '%138%'", and a Ptype value matches every id that starts with it.
            string strWhere = string.Empty;
            // The test is on the card number text, but the clause uses CardId.Value, which only a
            // lookup fills in.
            if (!string.IsNullOrEmpty(Form.Cardno.Text.Trim()))
            {
                strWhere += string.Format("  and sc.VipCardID = {0}", Form.CardId.Value);
            }
            if (!string.IsNullOrEmpty(Form.Phone.Text.Trim()))
            {
                strWhere += string.Format(" and vc.HolderTel  like '%{0}%'", Form.Phone.Text.Trim().Replace("'", "''"));
            }
            if (!string.IsNullOrEmpty(Form.VipCardType.Text.Trim()))
            {
                strWhere += string.Format(" and vt.CardTypeName = '{0}'", Form.VipCardType.Text.Trim().Replace("'", "''"));
            }
            if (!string.IsNullOrEmpty(FormatData.ObjToString(Form.Ptype.Value)))
            {
                strWhere += string.Format(" and sc.PtypeId like '{0}%'", FormatData.ObjToString(Form.Ptype.Value).Replace("'", "''"));
            }
            result["wheresql"] = strWhere;
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCancle(object sender, EventArgs e)
        {
            Form.Close();
        }
        internal void DoButtonClickCardno(object sender, EventArgs e)
        {
            ButtonEdit edit = sender as ButtonEdit;
            SelectVipCondData(edit, 0, 1);
        }

        /// <summary>
        /// SFlag picks the field (0 card number, 1 holder name) and ActMode picks the trigger (0
        /// Enter, 1 button). Only Enter on non-empty text tries a direct lookup. A button click
        /// always opens the picker with empty search text.
        /// </summary>
        internal void SelectVipCondData(ButtonEdit edit, int SFlag, int ActMode)
        {
            if (IsEnter)
            {
                IsEnter = false;
                return;
            }
            string szcard = string.Empty;
            string szname = string.Empty;
            if (ActMode == 0)
            {
                if (SFlag == 0)
                {
                    szcard = Form.Cardno.Text.Trim();
                    szname = "";
                }
                else
                {

                    szcard = "";
                    szname = Form.HolderName.Text.Trim();
                }
            }
            VipQueryCondSVAction action = new VipQueryCondSVAction();
            action.PageParams["CondFlag"] = 1;
            action.PageParams["szcard"] = szcard;
            action.PageParams["szname"] = szname;
            // The direct lookup and the picker share this fixed condition on card type and state.
            action.PageParams["wheresql"] = "AND vt.lsSave=1 and CardState <> 1";
            //表明在条件界面输入的内容力度已经足够，可以直接确定，不需要再进入到一个选择界面
            if ((SFlag == 0 && ActMode == 0 && szcard != "") || (SFlag == 1 && ActMode == 0 && szname != ""))
            {
                // A throwaway proxy for the VipCard query service runs the direct lookup with the
                // same PageParams the picker would get.
                IHashObject objresult = new HashObject();
                VipQueryCondServiceProxy service = new CarpaServer.Other.VipCard.Proxy.VipQueryCondServiceProxy();
                objresult = service.GetVipInfo(action.PageParams);
                int rowcount = 0;
                rowcount = objresult.GetValue<int>("rowcount");
                // Exactly one match fills the form and moves focus to OK without opening the
                // picker. Zero matches go to CheckError with a not-found message. More than one
                // falls through to the picker, searching on the typed text.
                if (rowcount == 1)
                {
                    Form.CardId.Value = objresult.GetValue<string>("cardid");
                    Form.Cardno.Text = objresult.GetValue<string>("cardno");
                    Form.HolderName.Text = objresult.GetValue<string>("holdername");
                    Form.VipCardType.Text = objresult.GetValue<string>("cardtypename").Trim();
                    Form.Phone.Text = objresult.GetValue<string>("holdertel");
                    //保存前一次值
                    fsCardno = Form.Cardno.Text;
                    fsHolderName = Form.HolderName.Text;
                    IsEnter = true;
                    Form.BtnOk.Focus();
                    return;
                }
                UIUtils.CheckError(rowcount == 0, "没有找到符合条件的会员卡。");
            }
            // The Ok handler is attached after ExecuteModal is called. It copies resultObj the
            // same way as the direct path but does not set IsEnter.
            action.ExecuteModal();
            action.Form.Ok += (sender, e) =>
            {
                Form.CardId.Value = action.resultObj.GetValue<string>("cardid");
                Form.Cardno.Text = action.resultObj.GetValue<string>("cardno");
                Form.HolderName.Text = action.resultObj.GetValue<string>("holdername");
                Form.VipCardType.Text = action.resultObj.GetValue<string>("cardtypename").Trim();
                Form.Phone.Text = action.resultObj.GetValue<string>("holdertel");
                //保存前一次值
                fsCardno = Form.Cardno.Text;
                fsHolderName = Form.HolderName.Text;
                Form.BtnOk.Focus();
            };  
        }

        internal void DoKeyDownCardno(object sender, EventArgs e)
        {
            // Any key in the card number field clears IsEnter; the holder name handler does not.
            IsEnter = false;
            ButtonEdit edit = sender as ButtonEdit;
            // Key code 13 is Enter.
            if ((e as System.Windows.Input.KeyEventArgs).PlatformKeyCode == 13)
            {
                SelectVipCondData(edit, 0, 0);
            }
        }

        internal void DoKeyDownHolderName(object sender, EventArgs e)
        {
            ButtonEdit edit = sender as ButtonEdit;
            if ((e as System.Windows.Input.KeyEventArgs).PlatformKeyCode == 13)
            {
                SelectVipCondData(edit, 1, 0);
            }
        }

        internal void DoButtonClickHolderName(object sender, EventArgs e)
        {
            ButtonEdit edit = sender as ButtonEdit;
            SelectVipCondData(edit, 1, 1);
        }
        /// <summary>
        /// 会员卡号处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnLostFocusCardno(object sender, EventArgs e)
        {
            DealFormDis();
        }
        /// <summary>
        /// 会员姓名处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnLostFocusHolderName(object sender, EventArgs e)
        {
            DealFormDis();
        }
        /// <summary>
        /// 两者处理
        /// </summary>
        private void DealFormDis()
        {
            // Runs when either field loses focus. If either text differs from the last accepted
            // values, non-empty card text goes back to fsCardno, and empty card text also clears
            // the holder name. Non-empty holder text then goes back to fsHolderName. E.g. after
            // accepting card A, typing B restores A, and clearing the card clears both fields.
            if (fsCardno != Form.Cardno.Text || fsHolderName != Form.HolderName.Text)
            {
                if (Form.Cardno.Text.Trim() != string.Empty)
                {
                    Form.Cardno.Text = fsCardno;
                }
                else
                {
                    Form.HolderName.Text = string.Empty;
                }
                if (Form.HolderName.Text != string.Empty)
                {
                    Form.HolderName.Text = fsHolderName;
                }
            }
        }
        /// <summary>
        /// 会员类型处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnChangeVipCardType(object sender, EventArgs e)
        {
            SetOtherInfo();
        }
        /// <summary>
        /// 设置其他关联数据
        /// </summary>
        private void SetOtherInfo()
        {
            IList dt = (IList)Form.VipCardType.DataSource;
        }
        /// <summary>
        /// PageAction构造函数
        /// </summary>
        /// <param name="form">与PageAction绑定的WinForm</param>
        public VipProjCondAction(VipProjCondForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构建PageAction
        /// </summary>
        public VipProjCondAction()
            : base()
        {
        }

        /// <summary>
        /// 创建与PageAction绑定的WinForm
        /// </summary>
        /// <returns>创建的WinForm实例</returns>
        protected override VipProjCondForm CreateForm()
        {
            // The form's layout is loaded from the gaml resource at this path.
            return GamlReader.LoadForm<VipProjCondForm>("Other/VIPProj/VipProjCond.gaml");
        }
    }
}
