/*
 * Exposes a read-only report power list as an IHashObject.
 */
using Galbenia.Web.Script;

namespace CarpaServer.SysUtils
{
	public interface IReportTemplate
	{
		IHashObject ReportPowerList { get; }
	}
}
