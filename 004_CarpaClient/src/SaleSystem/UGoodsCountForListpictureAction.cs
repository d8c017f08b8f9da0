/*
 * Shows the picture of one goods item. Initialize copies the typeid page parameter into a new
 * HashObject and points the img control at Base/GoodsImage.gspx, passing that id as ptypeid along
 * with style=ptype.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
namespace CarpaClient.SaleSystem
{
    public class UGoodsCountForListpictureAction : global::Galbenia.Windows.Controls.PageAction<UGoodsCountForListpictureForm, global::CarpaServer.SaleSystem.Proxy.UGoodsCountForListpictureServiceProxy>
    {
        public UGoodsCountForListpictureAction(UGoodsCountForListpictureForm form)
            : base(form)
        {
        }

        public UGoodsCountForListpictureAction()
        {
        }

        protected override UGoodsCountForListpictureForm CreateForm()
        {
            return GamlReader.LoadForm<UGoodsCountForListpictureForm>("SaleSystem/UGoodsCountForListpicture.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            IHashObject obj = new HashObject();
            obj["typeid"] = PageParams["typeid"];
            // The temp parameter carries the current DateTime ticks, so each opening builds a
            // different URL and a cached image is not reused.
            Form.GetControl<Image>("img").Url = "Base/GoodsImage.gspx?ptypeid=" + obj.GetValue<string>("typeid") + "&style=ptype&temp="+System.DateTime.Now.Ticks;
        }
    }
}
