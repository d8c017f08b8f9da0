/*
 * Saves edits to an existing brand, including moving it to another parent. btnSave_Click runs
 * through Ctrl+S while the OK button is enabled. It maps the form's parid and id to the itemid and
 * brandid keys the service takes, and adds oldParid from the page params. On success it rebuilds
 * the parent's display text, commits the edit and closes with DoOk.
 */
using System.Windows.Controls;

using CarpaServer.BaseData.Proxy;
using CarpaServer.Test.DIYsys.Proxy;

using Carpa.Collections;
using Carpa.Data;
using Carpa.Grid;
using Carpa.Schema;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaClient.SelectScheme;
using Galbenia.Windows.Common.Internal;
using Galbenia.Windows.Controls.Primitives;
using System;
namespace CarpaClient.Test.DIYsys {
  public class DiySysBgModifyBrandAction : PageAction<DiySysBgModifyBrandForm, DiySysBgModifyBrandServiceProxy>
  {

    public override void Initialize()
    {
      base.Initialize();
      CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);
    }
    /// <summary>确定</summary>
    private void DoCtrlS()
    {
      if (Form.btnOk.IsEnabled) btnSave_Click(this, new EventArgs());
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
      IHashObject data = Form.SaveData();

      data["parid"] = data.GetValue<string>("parid");
      // parid serves as both the new parent and itemid, while oldParid keeps the parent the page
      // was opened with.
      data["itemid"] = data.GetValue<string>("parid");
      data["brandid"] = data.GetValue<string>("id");

      data["oldParid"] = PageParams.GetValue<string>("parid");

      Service.Modify(data, delegate
      {
        // This local PageParams hides the page's own and only carries the new parid to
        // InstrumentSelect.
        IHashObject PageParams = new HashObject();
        PageParams["parid"] = data["parid"];
        InstrumentSelect Inst
         = new InstrumentSelect(Form.edParid, ObjectFactory.Create<PageAction>(typeof(DiySysBgBrandTreeAction)), PageParams, 0);
        // The new parent id and InstrumentSelect's text are written back before EndEdit commits
        // the form's values.
        Form.DataController.SetValue("DiySysBgModifyBrandForm", "parid", data["parid"]);
        Form.DataController.SetValue(Form.edParid.Field, Inst.EdText);

        UIUtils.AppendMessage("修改成功!");
        Form.DataController.EndEdit();

        Form.DoOk();
      }
      );

    }

    public DiySysBgModifyBrandAction(DiySysBgModifyBrandForm form) : base(form)
    {
    }

    public DiySysBgModifyBrandAction()
    {
    }

    protected override DiySysBgModifyBrandForm CreateForm()
    {
      return GamlReader.LoadForm<DiySysBgModifyBrandForm>("Test/DIYsys/DiySysBgModifyBrand.gaml");
    }
  }
}
