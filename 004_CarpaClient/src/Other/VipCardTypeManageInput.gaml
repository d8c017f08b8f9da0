<Form>
  <GraspTextEdit Name="VipCardTypeName" />
  <CheckBox Name="AutoDiscountCard" Text="Unchecking the discount card sets the mode back to fixed discount at 100 and empties" />
  <CheckBox Name="IntegralCard" Text="Turning integral off clears every bonus rule" />
  <CheckBox Name="ExtendCard" Text="DoExtendCardChange" />
  <CheckBox Name="VipPriceCard" Text="Member pricing starts with the first price type and sign 1" />
  <CheckBox Name="LsSaveCard" Text="Every toggle resets the account to the default and empties both stored-value grids" />
  <PageControl Name="PageCtl" />
  <TabPage Name="PageCtlDiscount" />
  <RadioButton Name="FixeDiscount" Text="DoFixeDiscountChange" />
  <GraspNumberEdit Name="FixeDiscountMul" />
  <RadioButton Name="AutoDiscount" Text="Cumulative discount takes the rate from the range grid" />
  <PageControl Name="DiscountSettingCtrl" />
  <TabPage Name="ProdSetPage" />
  <GraspGrid Name="ProdSetGrid" />
  <TabPage Name="AutoDiscountPage" />
  <GraspGrid Name="AutoDiscountGrid" />
  <GraspButton Name="DrlDiscountLine" Text="Deletion goes through this button because the grid's own row deleting is cancelled" />
  <TabPage Name="PageCtlMul" />
  <CheckBox Name="EveryWeek" Text="DoEveryWeekChange" />
  <CheckBox Name="WeekMon" />
  <CheckBox Name="WeekTue" />
  <CheckBox Name="WeekWed" />
  <CheckBox Name="WeekThu" />
  <CheckBox Name="WeekFri" />
  <CheckBox Name="WeekSat" />
  <CheckBox Name="WeekSun" />
  <NumberEdit Name="LebWeekMul" />
  <CheckBox Name="EveryMonth" Text="DoEveryMonthChange" />
  <RadioButton Name="MonthNum" Text="With MonthNum checked" />
  <GraspDropDownEdit Name="MonthNumDay" />
  <RadioButton Name="MonthWeek" Text="With MonthWeek checked" />
  <GraspDropDownEdit Name="MonthWeekNum" />
  <GraspDropDownEdit Name="MonthWeekDay" />
  <GraspNumberEdit Name="LebMonthMul" />
  <CheckBox Name="BirthDay" Text="DoBirthDayChange" />
  <GraspNumberEdit Name="LebBirthMul" />
  <CheckBox Name="OtherDay" Text="DoOtherDayChange" />
  <GraspDropDownEdit Name="MonthSel" />
  <GraspDropDownEdit Name="DaySel" />
  <GraspNumberEdit Name="LebOtherMul" />
  <CheckBox Name="Special" />
  <CheckBox Name="Most" />
  <GraspNumberEdit Name="LebtModifyField" />
  <RadioButton Name="TotalWay" Text="Checking TotalWay resets both of its values to 1 and then clears the per-product side" />
  <GraspNumberEdit Name="PerTotal" />
  <GraspNumberEdit Name="IntegralQty" />
  <RadioButton Name="PtypeWay" Text="Checking PtypeWay sets the category type to 1 and runs DoTotalWayChange" />
  <GraspDropDownEdit Name="PtypeClass" />
  <CheckBox Name="OtherPtype" Text="DoOtherPtypeChange" />
  <GraspNumberEdit Name="PtypeTotal" />
  <GraspNumberEdit Name="PtypeIntegral" />
  <XWGrid Name="PtypeGrid">
    <NumberColumn Name="__卍PtypeGrid卍numberColumn1" />
    <NumberColumn Name="__卍PtypeGrid卍numberColumn2" />
  </XWGrid>
  <GraspButton Name="btnIntegralSelPtype" Text="The selector edits a copy of the rows" />
  <TabPage Name="pageCtlconsume" />
  <GraspNumberEdit Name="LimitTotal" />
  <GraspNumberEdit Name="LimitQty" />
  <GraspDropDownEdit Name="LimitPeriodTime" />
  <GraspDateEdit Name="DateBegin" />
  <GraspDateEdit Name="DateEnd" />
  <TabPage Name="PageCtlVipPrice" />
  <GraspDropDownEdit Name="RePrice" />
  <GraspDropDownEdit Name="LcbSign" />
  <GraspNumberEdit Name="BlbeNum" />
  <TabPage Name="PageCtlStored" />
  <PageControl Name="IntegraToStored" />
  <TabPage Name="StoredCardSet" />
  <GraspGrid Name="GridCZYH" />
  <GraspButton Name="DelCZYHLine" Text="Keeps GridCZYH at DefaultRowCount rows by padding the end with a blank row" />
  <TabPage Name="IntegraToStoredSet" />
  <GraspGrid Name="GridCTS" />
  <GraspXWSelectorEdit Name="Atype" />
  <GraspButton Name="DelCTSLine" Text="Same padding and selection rule as DoDelCZYHLineClick" />
  <TabPage Name="VipCardUpdate" />
  <RadioButton Name="rbJF" Text="JFClick" />
  <NumberEdit Name="neJF" />
  <RadioButton Name="rbJE" Text="The amount rule zeroes the points threshold" />
  <NumberEdit Name="neJE" />
  <GraspDropDownEdit Name="UpdateTo" />
  <CheckBox Name="AutoUpdate" DataField="AutoUpdate" />
  <TabPage Name="Reward" />
  <CheckBox Name="CbReward" Text="DoCbRewardChange" />
  <GraspNumberEdit Name="RewardPersonLimit" />
  <GraspNumberEdit Name="RewardValiddate" />
  <GraspNumberEdit Name="SponorIntegral" />
  <GraspNumberEdit Name="NewCardIntegral" />
  <GraspNumberEdit Name="FirstRewardRatio" />
  <GraspNumberEdit Name="EveryRewardRatio" />
  <GraspMemoEdit Name="Comment" />
  <GraspButton Name="Help" Text="DoHelpClick" />
  <GraspButton Name="Confirm" Text="Dos the ok click" />
  <GraspCancelButton Name="Close" Text="Dos the close click" />
</Form>
