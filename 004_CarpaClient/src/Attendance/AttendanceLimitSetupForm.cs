/*
 * Casts the form's Action to AttendanceLimitSetupAction during initialization; no controls or
 * events are set up.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Attendance {
    public class AttendanceLimitSetupForm : Form {
        protected override void InitializeAction() {
            AttendanceLimitSetupAction action = (AttendanceLimitSetupAction)Action;
        }
    }
}
