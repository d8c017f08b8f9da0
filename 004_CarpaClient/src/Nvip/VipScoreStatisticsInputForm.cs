/*
 * Attaches no controls or events: InitializeAction only casts the form's Action to
 * VipScoreStatisticsInputAction, which fails for any other action type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Nvip {
    public class VipScoreStatisticsInputForm:Form {
        protected override void InitializeAction() {
            VipScoreStatisticsInputAction action = ((VipScoreStatisticsInputAction)(this.Action));
        }
    }
}
