/*
 * Names two auditing reasons, coded 14 and 15; 0 is unnamed.
 */
using Galbenia.XiWa;
using Galbenia.Web;
using Galbenia.Web.Script;

namespace CarpaServer.Auditing
{
	public enum AuditingReasonEnum
	{
		InOutCheck=14,		// 出入库盘点
		OverBackArea=15,	// 超出还货范围
	}

}
