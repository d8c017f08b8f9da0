/*
 * Drives a form for importing membership cards from Excel. On start it fills the memo with usage
 * instructions. A radio choice switches the form between creating a template and importing data,
 * and a browse handler opens a save or open dialog to match, then copies the chosen file name into
 * the path field. The form itself is loaded from a GAML layout.
 */
using CarpaServer.Other.VipCard.Proxy;
using System;
using Carpa;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using System.Windows.Controls;

namespace CarpaClient.Other.VipCard
{
    public class ImportVipCardAction : PageAction<ImportVipCardForm, ImportVipCardServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // The instructions tell the user to import only through templates this software
            // generates and to create one first if none exists. They also ask the user to pick the
            // matching template and not to alter worksheets, columns, sheet order or constraints.
            this.Form.Memo.Text = "关于导入会员卡说明：" + Environment.NewLine +
                      "  1、使用导入会员卡的导入功能时，必须使用本软件提供的数据模板进行数据导入！" + Environment.NewLine +
                      "  2、如果您还没有生成数据模板，请先创建模板！" + Environment.NewLine +
                      "  3、在选择准备导入的信息时，请正确选择对应的数据模板！" + Environment.NewLine +
                      "  4、不得在创建的模板中插入、删除Excel工作表、更改 工作表列字段、以及对存在的工作表重命名，不得修改模板中工作表的顺序和表约束！";
        }

        internal void DoRadioChange(object sender, EventArgs e)
        {
            // DoChenge checks the same Creat flag, so the labels set here match the dialog it will
            // open.
            if (this.Form.Creat.IsChecked)
            {
                this.Form.File.Label = "保存模板路径";
                this.Form.DoCreat.Text = "创建模板";
            }
            else
            {
                this.Form.File.Label = "导入文件路径";
                this.Form.DoCreat.Text = "导入数据";
            }
        }

        internal void DoChenge(object sender, EventArgs e)
        {
            if (this.Form.Creat.IsChecked)
            {
                #region 保存
                System.Windows.Controls.SaveFileDialog snd = new System.Windows.Controls.SaveFileDialog();
                snd.DefaultExt = "Pascal files (*.xls)|*.xls";
                snd.Filter = "Pascal files (*.xls)|*.xls|" +
                                "Pascal files (*.xlsx)|*.xlsx";
                // When the dialog returns false or null, the method returns early and the path
                // field keeps its previous value.
                if (snd.ShowDialog() != true)
                    return;
                // Only the file name, without its folder path, is stored in the field.
                this.Form.File.Text = snd.SafeFileName;
                #endregion
            }
            else
            {
                #region 打开
                System.Windows.Controls.OpenFileDialog opd = new System.Windows.Controls.OpenFileDialog();
                opd.Multiselect = false;
                opd.Filter = "Pascal files (*.xls)|*.xls|" +
                                "Pascal files (*.xlsx)|*.xlsx";
                if (opd.ShowDialog() != true)
                    return;
                this.Form.File.Text = opd.File.Name;
                #endregion
            }
        }

        public ImportVipCardAction(ImportVipCardForm form)
            : base(form)
        {
        }
        public ImportVipCardAction()
        {
        }

        protected override ImportVipCardForm CreateForm()
        {
            return GamlReader.LoadForm<ImportVipCardForm>(@"Other/VipCard/ImportVipCard.gaml");
        }
    }
}
