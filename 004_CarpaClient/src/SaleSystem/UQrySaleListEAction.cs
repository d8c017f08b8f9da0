/*
 * Ties UQrySaleListEForm to UQrySaleListEServiceProxy through PageAction and builds the form from
 * a GAML layout. One constructor takes an existing form, and the other leaves form creation to
 * CreateForm. Initialize adds nothing beyond the base call.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.SaleSystem.Proxy;

namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// 售价表明细查询模块业务类
    /// </summary>
    public class UQrySaleListEAction : 
        PageAction<UQrySaleListEForm, UQrySaleListEServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 指定要调用动作的窗体初始化新的动作集实例
        /// </summary>
        /// <param name="form">窗体</param>
        public UQrySaleListEAction(UQrySaleListEForm form)
            : base(form) { }

        /// <summary> 初始化动作集的新实例 </summary>
        public UQrySaleListEAction() { }

        /// <summary>创建窗体</summary>
        protected override UQrySaleListEForm CreateForm()
        {
            // LoadForm is typed to UQrySaleListEForm, so the layout at this path has to describe
            // that form class or the load will not yield a usable form.
            UQrySaleListEForm Form = Galbenia.Windows.Gaml.GamlReader.LoadForm<UQrySaleListEForm>(
                "SaleSystem/UQrySaleListE.gaml");
            return Form;
        }
    }
}
