/*
 * Form for adding brands one after another under the parent given by the parid page param. The
 * code box is pre-filled by BaseUtilsClient.AutoNumber from the usercode page param. After each
 * successful add it is filled again from the code just saved, ready for the next entry. Ctrl+S
 * acts like the OK button while that button is enabled.
 */
using CarpaServer.Test.DIYsys.Proxy;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using Galbenia.Windows.Common.Internal;
using Galbenia.Windows.Controls.Primitives;
using System;
using SelneFen.Test.DIYsys;
namespace CarpaClient.Test.DIYsys{
  public class DiySysBgAddBrandAction : PageAction<DiySysBgAddBrandForm,DiySysBgAddBrandServiceProxy>
  {

    public override void Initialize()
    {
      base.Initialize();
      //添加快捷键Ctrl+S
      CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);
      Form.edUserCode.Text = BaseUtilsClient.AutoNumber(PageParams.GetValue<string>("usercode", ""));
    }

    /// <summary>确定</summary>
    private void DoCtrlS()
    {
      if (Form.btnOk.IsEnabled) Form.btnOk.DoClick();
    }

    public void doAddBrand(object sender, EventArgs e)
    {

      IHashObject data = Form.SaveData();
      // When the code or full name is blank, nothing is sent and no message appears.
      if (Form.edUserCode.Text == "") return;
      if (Form.edFullName.Text == "") return;
      // The parent id is sent as a string taken from the page params.
      data["parid"] = PageParams["parid"].ToString();

      // The callback clears the boxes before numbering, but data still holds the submitted
      // usercode, so the next code follows the one just added.
      Service.AddBrand(data, delegate
      {
        MessageBox.Show("新增成功!");

        ClearTextEdit();
        Form.edUserCode.Text = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
        Form.edUserCode.Focus();
      }
      );
    }

    private void ClearTextEdit()
    {
      Form.edUserCode.Text = "";
      Form.edFullName.Text = "";
      Form.edName.Text = "";
      Form.edComment.Text = "";
    }

    public DiySysBgAddBrandAction(DiySysBgAddBrandForm form) : base(form)
    {

    }
    public DiySysBgAddBrandAction()
    {

    }
    protected override DiySysBgAddBrandForm CreateForm()
    {
      return GamlReader.LoadForm<DiySysBgAddBrandForm>("Test/DIYsys/DiySysBgAddBrand.gaml");
    }
  }

}
