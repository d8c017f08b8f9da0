/*
 * Line-list page for the accounting items of one type. The title and caption are derived from
 * typename before the Ac_itemsListLine data source is put in the context.
 */
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
  /// <summary>
  /// 会计科目线性表功能类
  /// </summary>
  [NeedLogin]
  public class Ac_ItemsListLineService : PageService
  {
    public override void Initialize()
    {
      base.Initialize();
      GetPageName();
      Context["list"] = new Ac_itemsListLine(PageParams);
    }

    /// <summary>
    /// 获取页面显示的名称
    /// </summary>
    private void GetPageName()
    {
      // typename must be present in PageParams. Any code other than the seven listed gives an
      // empty label, so the title is just the suffix. "root" maps to all items, but its caption
      // becomes the generic "项目".
      string type = PageParams["typename"].ToString();
      string pagename = "";
      if (type == "C")
      {
        pagename = "资产项";
      }
      else if (type == "L")
      {
        pagename = "负债项";
      }
      else if (type == "G")
      {
        pagename = "其他收入";
      }
      else if (type == "E")
      {
        pagename = "费用类型";
      }
      else if (type == "F")
      {
        pagename = "固定资产";
      }
      else if (type == "B")
      {
        pagename = "银行账户";
      }
      else if (type == "root")
      {
        pagename = "所有项目";
      }
      Context["title"] = pagename + "线性表";
      Context["caption"] = pagename=="所有项目"?"项目":pagename;
      Context["typename1"] = type;
      // Stores the string form of typename back into PageParams.
      PageParams["typename"] = type;
    }

  }
}
