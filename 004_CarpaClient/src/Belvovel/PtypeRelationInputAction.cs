/*
 * Backs the PtypeRelationInput.gaml form as a paged report action. Initialize runs the base setup
 * and then empties the yapibtype field. doConfirm saves the form, optionally registers the default
 * scheme, and then either closes the form with OK or passes the saved result to a new
 * PtypeRelationAction while closing this MDI page.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaClient.Service;
using CarpaServer.Belvovel.Proxy;

namespace CarpaClient.Belvovel
{
    public class PtypeRelationInputAction : ReportBasePager<PtypeRelationInputForm, PtypeRelationInputServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            //商户运维端配置商家功能权限数据初始化
            Form.yapibtype.Text = "";
            // Text and Value are both reset after base.Initialize, so neither the shown text nor
            // the bound value keeps anything the base step put there.
            Form.yapibtype.Value = null;
        }

        /// <summary>
        /// 点击设置跳转相应应该类型页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doConfirm(object sender, EventArgs e)
        {
            // The saved result is kept because the non-notre branch passes it on to
            // PtypeRelationAction.
            var result =  Form.SaveData(false,true);
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);

            //判断进入当前页面状态，判断应该跳转回哪个页面
            if (PageParams.GetValue<int>("notre").Equals(1))
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjFty.New<PtypeRelationAction>(), result, Form);
            }
        }

        /// <summary>
        /// 初始化Action
        /// </summary>
        /// <param name="form"></param>
        public PtypeRelationInputAction(PtypeRelationInputForm form)
            : base(form)
        { }

        /// <summary>
        /// 创建Action
        /// </summary>
        public PtypeRelationInputAction()
        { }

        /// <summary>
        /// 创建Form
        /// </summary>
        /// <returns></returns>
        protected override PtypeRelationInputForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeRelationInputForm>("Belvovel/PtypeRelationInput.gaml");
        }
    }
}
