/*
 * Moves a source catalog into a target catalog through the service, and colours catalog entries to
 * guide the choice. The two drop-downs are told apart by their Tag: "begin" for the source and
 * "end" for the target. DoChange colours a drop-down's selected text, and DoListItemRendering
 * colours each listed item by the same rules, keyed on a row's sonnumber. Initialize runs DoChange
 * on both drop-downs, so the starting selections are coloured before any change is made.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Framework;
using CarpaServer.NewOA.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using Galbenia.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
namespace CarpaClient.NewOA
{
    public class BBS_ColMoveAction : PageAction<BBS_ColMoveForm, BBS_ColMoveServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            DoChange(Form.beginCatalog, null);
            DoChange(Form.endCatalog, null);
        }

        #region  栏目智能搬移
        public void DoMove_Click(object sender, EventArgs e)
        {
            // A catalog cannot be moved into itself, so equal values are refused before the
            // service is called.
            if (Form.endCatalog.Value.Equals(Form.beginCatalog.Value))
            {
                MessageBox.Show("源栏目和目标栏目不能相同");
                return;
            }
            // The service reports success as 1. Any other result shows the failure text and leaves
            // the form open, while success closes the form with DoOk once the message is
            // dismissed.
            Service.ColMoveCatalog(Form.beginCatalog.Value.ToString(), Form.endCatalog.Value.ToString(), delegate(int result)
            {
                String str = "搬移失败，请仔细检查搬移的源栏目和目标栏目是否合理，\n\n如还有问题请与开发人员联系！"; ;
                if (result == 1) str = "搬移成功！";
                MessageBox.Show(str, delegate()
                {
                    if (result != 1)
                        return;
                    if (result == 1)
                        Form.DoOk();
                });
            });
        }
        #endregion
        #region 当前表格式
         public void DoListItemRendering(object sender, ListItemRenderingEventArgs e)
        {
            DropDownEdit edit = (DropDownEdit)sender;
            if (edit.Tag.ToString() == "begin")
            {
                e.TextColor = BeginChangeColor(e.Data);

            }
            if (edit.Tag.ToString() == "end")
            {
               
                e.TextColor = EndChangeColor(e.Data);
            }

        }
         /// <summary>
         /// Source colouring is red for rows whose sonnumber is 0 and black otherwise, matching the
         /// guidance in DoReadme_Click that only red entries can be moved.
         /// </summary>
         protected string BeginChangeColor(object data)
         {
           
             if (((IHashObject)data).GetValue<int>("sonnumber") == 0)
             {
                 return "#ff0000";
             }
             else
             {
                 return "#000000";
             }
         }
         /// <summary>
         /// Target colouring is blue for rows with a non-zero sonnumber, which are the entries
         /// DoReadme_Click recommends as targets, and black for rows whose sonnumber is 0.
         /// </summary>
         protected string EndChangeColor(object data)
         {
             if (((IHashObject)data).GetValue<int>("sonnumber") == 0)
             {
                 return "#000000";
             }
             else
             {
                 return "#0000ff";
             }
         }
        #endregion
        #region  智能栏目搬移_操作指引
        public void DoReadme_Click(object sender, EventArgs e)
        {
            string str = "源栏目：\n                目前尚不支持对非叶子节点的一次性智能搬移，故只能选择\n【红色】表示的叶子栏目\n\n";
            str += "目标栏目：\n                建议将源栏目搬移到【蓝色】表示的非叶子栏目。如果目标栏目\n选择为叶子栏目，则原来属于该叶子栏目的所有文章和附件将搬移到该\n叶子栏目下第一个新建栏目中。";
            MessageBox.Show(str);
        }
        #endregion

        #region  初始化
        public void DoChange(object sender, EventArgs e)
        {
            DropDownEdit edit = (DropDownEdit)sender;
            if (edit.Tag.ToString() == "begin")
            {
                edit.TextColor = BeginChangeColor(edit.SelectedItem);

            }
            if (edit.Tag.ToString() == "end")
            {
                edit.TextColor = EndChangeColor(edit.SelectedItem);
            }
        }
        #endregion
        public BBS_ColMoveAction(BBS_ColMoveForm form)
            : base(form)
        {
        }

        public BBS_ColMoveAction()
        {
        }

        protected override BBS_ColMoveForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_ColMoveForm>("NewOA/BBS_ColMove.gaml");
        }
    }
}
