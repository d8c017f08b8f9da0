using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stat.Proxy;

namespace CarpaClient.Stat
{
    /// <summary>
    /// Commission formula breakdown (Stat/EmployeeLiftSub.gaml): the grid of the rows behind one
    /// commission line, opened from the employee and staff goods commission details with the
    /// employee and the line's subStr in its PageParams.
    /// </summary>
    public class EmployeeLiftSubAction : ReportBasePager<EmployeeLiftSubForm, EmployeeLiftSubServiceProxy>
    {
        public EmployeeLiftSubAction(EmployeeLiftSubForm form) : base(form) { }

        public EmployeeLiftSubAction() { }

        protected override EmployeeLiftSubForm CreateForm()
        {
            return GamlReader.LoadForm<EmployeeLiftSubForm>("Stat/EmployeeLiftSub.gaml");
        }
    }
}
