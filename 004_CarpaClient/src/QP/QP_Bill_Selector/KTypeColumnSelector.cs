/*
 * Column selectors that write a picked ktype record into grid rows. When SysData.IfSType is set,
 * KTypeColumnSelector ties selection to the form's "Subsite" editor. CheckBeforSelect blocks the
 * pick until that editor has text, and GetOtherParam passes its value and text as stypeid and
 * sfullname. MergeRowData writes the pick into fixed k- and cargo fields on a copy of the selected
 * row and refreshes the ktype cache. The Custom subclass writes into the edit's own DataField and
 * kfullnamecustom instead.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Common;
using SelneFen.QP.QP_Bill_Selector;


namespace CarpaClient.QP.QP_Bill_Selector
{
    public class KTypeColumnSelector : QPBaseSelector
    {
        public KTypeColumnSelector()
        {
            DefaultCacheSelectorPage = true;
        }
        protected override string GetSingleSelectorPage()
        {
            //为了应付 增加的那个stypeid 参数，无奈要使用别的xaml 
            return "~/Common/KtypeColumnSelector.gaml";
        }

        protected override string GetMultSelectorPage()
        {
            return "";
        }



        protected override PageAction GetPageAction()
        {
            return ObjectFactory.Create<PageAction>(typeof(KtypeColumnSelectorAction));
        }



        protected override IHashObject MergeRowData(IHashObject To)
        {
            //在这里TO是 选择网点(ktypeno)树里选择的 那一行的数据
            if (this.OwningGrid != null)
            {
                IHashObject row = null;
                if (this.OwningGrid.SelectedRowData != null)
                {
                    row = this.OwningGrid.SelectedRowData.Clone();
                }
                else
                {
                    row = new HashObject();
                }

                // Only these four fields are taken from To; other keys of the picked record are
                // ignored. The ktype cache is then refreshed from the row's new ktypeid.
                row["ktypeid"] = To.GetValue<string>("typeid");
                row["kfullname"] = To.GetValue<string>("fullname");
                row["cargoid"] = To.GetValue<string>("cargoid");
                row["cargofullname"] = To.GetValue<string>("cargofullname");

                //在这里Row是 要表单常规的管理网点选择的 gird 的数据

                
                XWClientBaseInfoCache.UpdateCache("ktype", "typeid", row["ktypeid"]);
                return row;
            }
            return null;
        }


        protected override bool CheckBeforSelect()
        {
            //如果分支机构不存在 直接返回true
            string sname = "";
            // Forms without a Subsite editor never block the pick.
            if (OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite") == null)
            {
                return true;
            }
            else
            {
                // When IfSType is off, an empty Subsite does not block selection.
                sname = OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite").Text.ToString();
           
                //分支机构存在且是必填项

                if (SysData.IfSType)
                {
                    //需要先辅助分支机构才能选管理网点
                    if (UIUtils.CheckAlert(string.IsNullOrEmpty(sname), "请先填写分支机构！"))
                    {
                        // Focus moves to the Subsite editor so it can be filled before the pick is
                        // retried.
                        OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite").Focus();
                        return false;
                    }
                }

                
                
                return true;
            }
           
        }

        protected override IHashObject GetOtherParam()
        {
            IHashObject result = new HashObject();
            // Returns an empty parameter set when IfSType is off or the Subsite editor is absent,
            // the same cases in which CheckBeforSelect skips its check.
            if (!SysData.IfSType)
            {
                return result;
            }
            
            if (OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite") == null)
            {
                return result;
            }
            
            result.Add("stypeid", OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite").Value);
            
            result.Add("sfullname", OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite").Text);

            return result;
           
        }

    }

    /// <summary>
    /// 选择客户的KType优化，在KTypeColumnSelector的基础上增加客户短名kfullnamecustom
    /// </summary>
    public class KTypeColumnSelectorCustom : KTypeColumnSelector
    {
        public KTypeColumnSelectorCustom()
            : base()
        {
            DefaultCacheSelectorPage = true;
        }

        /// <summary>
        /// Unlike the base override, this writes the picked typeid into whichever field
        /// OwningEdit.DataField names. It copies no cargo fields and does not refresh the ktype
        /// cache.
        /// </summary>
        protected override IHashObject MergeRowData(IHashObject To)
        {
            if (this.OwningGrid != null)
            {
                IHashObject row = null;
                if (this.OwningGrid.SelectedRowData != null)
                {
                    row = this.OwningGrid.SelectedRowData.Clone();
                }
                else
                {
                    row = new HashObject();
                }

                //客户姓名
                row[OwningEdit.DataField] = To.GetValue<string>("typeid");
                //客户短姓名
                row["kfullnamecustom"] = To.GetValue<string>("fullname");

                return row;
            }

            return null;
        }

    }

}
