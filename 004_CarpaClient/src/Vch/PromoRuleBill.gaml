<Form>
  <Label Name="lblTitle" />
  <HiddenField Name="PromoRuleID" />
  <HiddenField Name="BillState" />
  <HiddenField Name="PriceDay" DataField="PriceDay" />
  <HiddenField Name="Checke" />
  <HiddenField Name="Checker" />
  <HiddenField Name="Deletedr" />
  <HiddenField Name="BillType" />
  <TextLabel Name="CreateDate" />
  <VPanel Name="VPanelHead" />
  <TextEdit Name="BillCode" />
  <TextEdit Name="FullName" />
  <XWSelectorEdit Name="Subsite" />
  <DropDownEdit Name="PromoStylePtype" />
  <DropDownEdit Name="PromoStyleDiscount" />
  <DropDownEdit Name="VipConfig" />
  <DropDownEdit Name="Kconfig" />
  <DropDownEdit Name="EmployeeConfig" />
  <DropDownEdit Name="PtypeConfig" />
  <DropDownEdit Name="BtypeConfig" />
  <DropDownEdit Name="CalculateStyle" />
  <NumberEdit Name="BindType" />
  <DropDownEdit Name="ReachCondition" />
  <NumberEdit Name="GiftsType" />
  <CheckBox Name="AccumulatedProfits" />
  <CheckBox Name="DoubleDiscount" />
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <TimeEdit Name="StartTime" />
  <TimeEdit Name="EndTime" />
  <TextEdit Name="Comment" />
  <RadioButton Name="rad1" Text="doRad1Checked" />
  <RadioButton Name="rad2" Text="doRad2Checked" />
  <CheckBox Name="PriceDay1" />
  <CheckBox Name="PriceDay2" />
  <CheckBox Name="PriceDay3" />
  <CheckBox Name="PriceDay4" />
  <CheckBox Name="PriceDay5" />
  <CheckBox Name="PriceDay6" />
  <CheckBox Name="PriceDay7" />
  <RadioButton Name="rad3" Text="doRad3checked" />
  <RadioButton Name="rad31" />
  <DropDownEdit Name="monthdays" />
  <RadioButton Name="rad32" />
  <DropDownEdit Name="rad32no" />
  <DropDownEdit Name="rad21weekday" />
  <VPanel Name="DoubleUnitVPanel" />
  <PageControl Name="PageControl" />
  <TabPage Name="VipConfigTab" />
  <XWGrid Name="GridVipTab">
    <DropDownColumn Name="__卍GridVipTab卍dropDownColumn1" />
  </XWGrid>
  <TabPage Name="KConfigTab" />
  <XWGrid Name="GridKTab" />
  <TabPage Name="EmployeeConfigTab" />
  <XWGrid Name="GridEmployeeTab" />
  <TabPage Name="PtypeConfigTab" />
  <XWGrid Name="GridPtypeTab" />
  <TabPage Name="PromotConfigTab" />
  <XWGrid Name="GridPromoTab">
    <XWNumberColumn Name="__卍GridPromoTab卍xWNumberColumn1" />
  </XWGrid>
  <TabPage Name="BtypeConfigTab" />
  <XWGrid Name="GridBtypeTab" />
  <TextLabel Name="ExecStateName" />
  <XWPrintButton Name="print" />
  <ReportAction Name="report" />
  <Button Name="LoadBill" Text="调出" />
  <Button Name="Add" Text="doAdd" />
  <Button Name="SaveClose" Text="Save" />
  <Button Name="Save" Text="Save" />
  <Button Name="Modify" Text="A rule not audited becomes editable" />
  <Button Name="Delete" Text="doDelete" />
  <Button Name="Aduit" Text="Save" />
  <Button Name="BtnReturnCheck" Text="doReturnCheck" />
  <Button Name="Stop" Text="doStop" />
</Form>
