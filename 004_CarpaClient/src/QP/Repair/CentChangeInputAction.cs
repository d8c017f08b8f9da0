/*
 * Input dialog for the cent-change list. It shows the branch panel only when SysData.IfSType is
 * set and saves the default scheme when UserConfig.saveinput is on. On confirm it either closes
 * with Ok for a re-query or opens CentChangeListAction as an MDI window with the form data, then
 * closes itself.
 */
#region

using System;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Repair.Proxy;

#endregion

namespace CarpaClient.QP.Repair
{
    public class CentChangeInputAction : ReportBasePager<CentChangeInputForm, CentChangeInputServiceProxy>
    {
        private IHashObject duo;
        /// <summary>
        /// This exposes the duo field read and write. The field is not assigned here.
        /// </summary>
        public IHashObject ReturnRowData
        {
            get { return duo; }
            set { duo = value; }
        }
        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
            
        }
        


        public void doConfirm(object sender, EventArgs e)
        {
            if (UserConfig.saveinput)
            {
                // The default scheme is saved before either path, so re-queries also store it.
                schemeEvent.DefaultSchemeRegClick(true);
            }  
            // notre is read as a string here and compared with "1".
            if (PageParams.GetValue<string>("notre") == "1")
            {
                Form.DoOk();
            }
            else
            {
                var data = Form.SaveData();
                var nextAction = ObjectFactory.Create<PageAction>(typeof(CentChangeListAction));
                // The saved form values become the list action's PageParams before ExecuteMDI
                // opens it. Only then does this dialog close.
                data.CopyTo(nextAction.PageParams);
                nextAction.ExecuteMDI();
                Form.Close();
            }
            
        }

        public CentChangeInputAction(CentChangeInputForm form)
            : base(form)
        {
        }

        public CentChangeInputAction() { }

        #region Base Members

        protected override CentChangeInputForm CreateForm()
        {
            return GamlReader.LoadForm<CentChangeInputForm>("QP/Repair/CentChangeInput.gaml");
        }

        #endregion
    }
}
