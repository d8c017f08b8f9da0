namespace SelneFen.Service
{
    using System;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Service.Proxy;

    /// <summary>
    /// 操作员报表默认行数：显示服务器给的行数（上下文 count），保存后关闭
    /// </summary>
    public class UserDeRowCountAction : PageAction<UserDeRowCountForm, UserDeRowCountServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.num.Value = ((IHashObject)ServerContext)["count"];
        }

        public void save(object sender, EventArgs e)
        {
            IHashObject data = new HashObject();
            data["count"] = Form.num.Value;
            Service.Save(data, () => Form.DoOk());
        }

        protected override UserDeRowCountForm CreateForm()
        {
            return GamlReader.LoadForm<UserDeRowCountForm>("Service/UserDeRowCount.gaml");
        }
    }
}
