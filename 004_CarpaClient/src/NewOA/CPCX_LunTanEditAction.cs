// Written after its form (CPCX_LunTanEditForm), its caller (BBS_ProductListAction: szmode "ins" adds, "ser" edits the post id; Ok refreshes the list), its proxy (Save, ProduceDel, DelImg) and the image handlers of CorpEditAction (UpLoadPicAction, which shows the upload in the page's "img").
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaClient.Plug;
using CarpaServer.NewOA.Proxy;

namespace CarpaClient.NewOA
{
    /// <summary>
    /// 产品发布/修改（NewOA/CPCX_LunTanEdit.gaml）
    /// </summary>
    public class CPCX_LunTanEditAction : PageAction<CPCX_LunTanEditForm, CPCX_LunTanEditServiceProxy>
    {
        private bool IsAdd
        {
            get { return PageParams.GetValue<string>("szmode", "ins") == "ins"; }
        }

        /// <summary>
        /// 新增时只有保存；修改时可修改、删除
        /// </summary>
        public void doLoad(object sender, EventArgs e)
        {
            Form.btnOk.IsVisible = IsAdd;
            Form.btnModify.IsVisible = !IsAdd;
            Form.btnDel.IsVisible = !IsAdd;
        }

        public void doOk(object sender, EventArgs e)
        {
            Save();
        }

        public void doModify(object sender, EventArgs e)
        {
            Save();
        }

        private void Save()
        {
            Service.Save(Form.SaveData(), delegate(bool result)
            {
                if (result) Form.DoOk();
            });
        }

        public void doDel(object sender, EventArgs e)
        {
            Service.ProduceDel(Form.SaveData(), delegate(bool result)
            {
                if (result) Form.DoOk();
            });
        }

        /// <summary>
        /// 上传图片（上传页把图片显示在本页的 img）
        /// </summary>
        public void doUpImg(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(UpLoadPicAction));
            action.PageParams["ptypeid"] = Form.id.Value;
            action.ExecuteModal((Form)Form);
        }

        public void doDelImg(object sender, EventArgs e)
        {
            Service.DelImg(Form.SaveData(), delegate(IHashObject o)
            {
                MessageBox.Show(o["msg"].ToString());
                Form.img.Url = null;
            });
        }

        public CPCX_LunTanEditAction(CPCX_LunTanEditForm form) : base(form) { }

        public CPCX_LunTanEditAction() { }

        protected override CPCX_LunTanEditForm CreateForm()
        {
            return GamlReader.LoadForm<CPCX_LunTanEditForm>("NewOA/CPCX_LunTanEdit.gaml");
        }
    }
}
