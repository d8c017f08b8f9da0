using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Nvip;
using CarpaServer.QP.Nvip.Proxy;
using System.Text;

namespace CarpaClient.QP.Nvip
{
    /// <summary>
    /// VIP自消货件序列号查看
    /// </summary>
    public class VipSaleSerialAction : PageAction<VipSaleSerialForm, VipSaleSerialServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            //必须设置首页的值，因为在SerialGZ页面取不到这个值
            Form.stypeidhidden.Value = PageParams.GetValue<string>("stypeid");
            Form.sfullnamehidden.Value = PageParams.GetValue<string>("stypeid_fullname");
            Form.grid.DataSource = GetSerialDetail(PageParams.GetValue<string>("serial"));
        }

        private IHashObjectList GetSerialDetail(string Serial)
        {
            IHashObjectList list = new HashObjectList();
            if (string.IsNullOrEmpty(Serial)) return list;
            string filter = Form.filter.Text.Trim();
            string[] ls_sx = Serial.Split(',');
            foreach (string ls_ch in ls_sx)
            {
                IHashObject hv_j = new HashObject();
                hv_j["serial"] = ls_ch;
                if (filter == "")
                {
                    list.Add(hv_j);
                }
                else if (filter != "" && ls_ch.Contains(filter))
                {
                    list.Add(hv_j);
                }
            }
            return list;
        }

        public void doFilter(object sender, EventArgs e)
        {
            Form.grid.DataSource = GetSerialDetail(PageParams.GetValue<string>("serial"));
        }

        public void doSerialTrace(object sender, EventArgs e)
        {
            var selectItems = Form.grid.SequenceSelectedItems;
            UIUtils.CheckError(selectItems == null || selectItems.Count == 0, "请勾选序列号！");
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < selectItems.Count; i++)
            {
                if (i != 0)
                {
                    sb.Append(",");
                }
                sb.Append(((IHashObject)selectItems[i]).GetValue<string>("serial"));
            }
            Form.Close();
            var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Serial.SerialGzAction));
            action.PageParams["serial"] = sb.ToString();
            action.PageParams["isvip"] = "1";
            action.PageParams["stypeid"] = Form.stypeidhidden.Value;
            action.PageParams["sfullname"] = Form.sfullnamehidden.Value;
            action.ExecuteMDI();
        }
        public VipSaleSerialAction(VipSaleSerialForm form)
            : base(form)
        {
        }

        public VipSaleSerialAction()
        {
        }
        protected override VipSaleSerialForm CreateForm()
        {
            return GamlReader.LoadForm<VipSaleSerialForm>("QP/Nvip/VipSaleSerial.gaml");
        }
    }
}
