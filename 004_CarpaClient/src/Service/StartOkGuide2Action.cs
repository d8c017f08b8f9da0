/*
 * Drives a guide page whose Initialize picks the wording of the basic-information label. When
 * SysData.IfSType is true, the listed archives also begin with branch institution archives;
 * otherwise the same list appears without that entry.
 */
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Service.Proxy;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClient.Plug;

namespace CarpaClient.Service
{
    public class StartOkGuide2Action : PageAction<StartOkGuide2Form, StartOkGuide2ServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            if (SysData.IfSType)
                this.Form.lblBase.Text = "      基本信息建立包括：分支机构档案、商品档案、客户档案、供应商档案、职员档案、存货仓库、部门档案、地区档案";
            else
                this.Form.lblBase.Text = "      基本信息建立包括：商品档案、客户档案、供应商档案、职员档案、存货仓库、部门档案、地区档案";
        }

        #region 业务逻辑

        public StartOkGuide2Action(StartOkGuide2Form form) : base(form) { }
        public StartOkGuide2Action() { }

        protected override StartOkGuide2Form CreateForm()
        {
            return GamlReader.LoadForm<StartOkGuide2Form>("Service/StartOkGuide2.gaml");
        }
        #endregion



    }

}
