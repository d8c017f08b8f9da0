/*
 * Drives the account-subject selector page. Initialize publishes two display flags and a paged
 * AcTypeSelectorDataSource built on the same page parameters. It also publishes a one-level tree
 * of the top-level accounts for the requested stypeid. GetAccountParentList builds that tree from
 * Ac_Account rows whose ParId is '00000', and it pre-checks the row named '资产'.
 */
using Galbenia.Web.Script;
using CarpaServer.Common;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// 会计科目选择服务类。
    /// </summary>
    [NeedLogin]
    public class AcTypeSelectorService : Galbenia.Web.Ajax.PageService
    {
        /// <summary>
        /// 初始化数据。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Context["treevisible"] = 1;
            Context["selectvisible"] = PageParams.GetValue<bool>("isshowselect");
            Context["AcTypeDataSource"] = new AcTypeSelectorDataSource(this.PageParams);
            // The context key is spelled accountparnetlist, and the page must read it under that
            // exact spelling.
            Context["accountparnetlist"] = GetAccountParentList(this.PageParams.GetValue<string>("stypeid"));
        }

        /// <summary>
        /// 获取会计科目资产、负债、权益类。
        /// </summary>
        public TreeNodeData GetAccountParentList(string stypeid)
        {
            IHashObjectList accountParentList = new HashObjectList();

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A null stypeid is sent as an empty string, so it matches only accounts stored
                // with an empty stypeid.
                dbHelper.AddParameter("@stypeid", stypeid ?? string.Empty);
                // checklist is 1 only for the row whose FullName is '资产' and 0 for every other
                // row. Only rows with ParId '00000' are returned.
                accountParentList = dbHelper.Select(@"SELECT FullName,TypeId,CASE  WHEN FullName='资产' THEN 1 ELSE  0  END AS  checklist
                                                                    FROM  Ac_Account WHERE stypeid=@stypeid AND ParId='00000'");
            }

            // The returned root node has no text of its own. Each account row becomes a direct
            // child of it.
            TreeNodeData treeNodeData = new TreeNodeData();

            foreach (IHashObject hashObject in accountParentList)
            {
                TreeNodeData treeNode = new TreeNodeData();
                
                // The 0/1 column is turned into a bool in place. For example, 1 becomes true, so
                // the node data carries the checked state as true or false.
                hashObject["checklist"] = (hashObject.GetValue<int>("checklist")==0?false:true);
                treeNode.Data = hashObject;
                treeNode.Text = hashObject["fullname"].ToString();
                treeNodeData.AddChild(treeNode);
            }

            return treeNodeData;
        }
    }
}
