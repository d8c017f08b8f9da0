/*
 * Binds no controls: initialization only casts the form's Action to VipScoreStatisticsAction,
 * which fails for any other action type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Nvip {
    public class VipScoreStatisticsForm:Form {
        protected override void InitializeAction() {
            VipScoreStatisticsAction action = ((VipScoreStatisticsAction)(this.Action));
        }
    }
}
