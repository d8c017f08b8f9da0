/*
 * Attendance limit setup page that adds no behaviour of its own: it pairs AttendanceLimitSetupForm
 * with its service proxy and loads the form from Attendance/AttendanceLimitSetup.gaml.
 */
using System.Windows.Controls;

using Carpa.Collections;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Attendance.Proxy;
using CarpaServer.Base.Proxy;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Attendance {
    public class AttendanceLimitSetupAction : Galbenia.Windows.Controls.PageAction<AttendanceLimitSetupForm, AttendanceLimitSetupServiceProxy> { 
        public override void Initialize() {
            base.Initialize();
        }   

        /// <summary>
        /// Wraps a form that is already built.
        /// </summary>
        public AttendanceLimitSetupAction(AttendanceLimitSetupForm form) : base(form) {
        }

        /// <summary>
        /// Leaves the form to be built through CreateForm.
        /// </summary>
        public AttendanceLimitSetupAction() {
        }

        protected override AttendanceLimitSetupForm CreateForm() {
            return GamlReader.LoadForm<AttendanceLimitSetupForm>("Attendance/AttendanceLimitSetup.gaml");
        }
   }
}
