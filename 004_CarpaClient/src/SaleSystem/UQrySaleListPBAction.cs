/*
 * Ties UQrySaleListPBForm to UQrySaleListPBServiceProxy through PageAction and creates the form
 * from its GAML layout. An existing form can be passed to the constructor instead. Initialize only
 * defers to the base class.
 */
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.SaleSystem.Proxy;

namespace CarpaClient.SaleSystem
{
    /// <summary>
    /// 售价表查询模块业务类
    /// </summary>
    public class UQrySaleListPBAction : 
        PageAction<UQrySaleListPBForm, UQrySaleListPBServiceProxy>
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
        public UQrySaleListPBAction(UQrySaleListPBForm form)
            : base(form) { }

        /// <summary> 初始化动作集的新实例 </summary>
        public UQrySaleListPBAction() { }

        /// <summary>创建窗体</summary>
        protected override UQrySaleListPBForm CreateForm()
        {
            // The generic argument and the layout path must stay paired: LoadForm builds a
            // UQrySaleListPBForm from whatever layout sits at this path.
            UQrySaleListPBForm Form = Galbenia.Windows.Gaml.GamlReader.LoadForm<UQrySaleListPBForm>(
                "SaleSystem/UQrySaleListPB.gaml");
            return Form;
        }
    }
}
