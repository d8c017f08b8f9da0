/*
 * Page modes Add, Modify and View, valued 0 to 2 by declared order.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public enum PageStatus
    {
        Add,      //新增
        Modify,   //修改
        View      //查看
    }
}
