/*
 * Fills a form with a unit's and a product's names and the product code from page parameters, and
 * pre-fills the new code with the existing multi-code or else the product code. On confirm it
 * checks the unit, asks again when the code is unchanged, then has the service check for a
 * duplicate. Only a non-duplicate code is written to PageParams as sUserCodeNew; then the form
 * closes as OK and the product cache entry is refreshed.
 */
using CarpaClient;
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Other.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using SelneFen.Common;
using SelneFen;
using CarpaClient.Other;

namespace SelneFen.Other
{
    public class GoodsMultiCodeSetAction : PageAction<GoodsMultiCodeSetForm, GoodsMultiCodeSetServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.LoadData();
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        private void LoadData()
        {
            this.Form.bfullname.Text = this.PageParams.GetValue<string>("bfullname");
            this.Form.pfullname.Text = this.PageParams.GetValue<string>("ptypeid_pfullname");
            string pusercode = this.PageParams.GetValue<string>("ptypeid_pusercode");
            this.Form.pusercode.Text = pusercode;
            string usercode1 = this.PageParams.GetValue<string>("usercode1");
            // Falls back to the product code when no multi-code was passed: an empty usercode1
            // with pusercode "A01" gives "A01", while usercode1 "X9" gives "X9".
            this.Form.newcode.Text = string.IsNullOrEmpty(usercode1) ? pusercode : usercode1;
            this.Form.newcode.Focus();
        }

        internal void DoSure(object sender, EventArgs e)
        {
            // Because of ||, Ischeckdel is only called when Ischeckcalss returns false.
            UIUtils.CheckError(Service.Ischeckcalss("B", this.PageParams.GetValue<string>("btypeid")) || Service.Ischeckdel("B", this.PageParams.GetValue<string>("btypeid")), "单位:" + this.PageParams.GetValue<string>("bfullname") + "已经被分类或删除，请重新选择！");
            // Both sides are trimmed, so " A01" and "A01" count as unchanged.
            if (this.Form.pusercode.Text.Trim() == this.Form.newcode.Text.Trim())
            {
                string strMsg = "新商品编号和原商品编号相同，您没有必要修改，您确定要保存修改吗？";
                GraspMessageBox.Confirm(strMsg, (bool DoOk) => {
                    if (!DoOk)
                        return;
                    CheckMoreData();
                });

                // Returning here keeps the duplicate check from running before the user answers;
                // it then runs from the callback only if the user agrees.
                return;
            }

            CheckMoreData();
        }
        private void CheckMoreData() {
            IHashObject obj = new HashObject();
            obj["btypeid"] = this.PageParams.GetValue<string>("btypeid");
            obj["ptypeid"] = this.PageParams.GetValue<string>("ptypeid");
            obj["newcode"] = this.Form.newcode.Text.Trim();
            Service.CheckMsg(obj, (result) =>
            {
                UIUtils.CheckError(result, "商品多套编号重复，请修改。");
                if (result == false)
                {
                    // The stored code is the same trimmed text that was just checked for
                    // duplicates.
                    this.PageParams["sUserCodeNew"] = this.Form.newcode.Text.Trim();
                    this.Form.DoOk();

                    // 更新缓存；调用此方法，并传入更新字段，这里更新的事商品的新条码
                    XWClientBaseInfoCache.UpdateCache("ptype", "ptypeid", obj["ptypeid"]);
                }
            });
        }
        #region Action构造相关代码
        public GoodsMultiCodeSetAction(GoodsMultiCodeSetForm form)
            : base(form)
        {
        }
        public GoodsMultiCodeSetAction()
            : base()
        {
        }

        protected override GoodsMultiCodeSetForm CreateForm()
        {
            return GamlReader.LoadForm<GoodsMultiCodeSetForm>("Other/GoodsMultiCodeSet.gaml");
        }
        #endregion
    }
}
