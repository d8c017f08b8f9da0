<Form>
  <Label Name="lblTitle" />
  <HiddenField Name="UserCode" />
  <HiddenField Name="CouponType" />
  <HiddenField Name="InvalidType" />
  <HiddenField Name="InvalidStartDateType" />
  <HiddenField Name="InvalidTermType" />
  <HiddenField Name="InvalidTerm" />
  <HiddenField Name="FInvalidDate" />
  <HiddenField Name="StypeId" />
  <HiddenField Name="IniDate" />
  <VPanel Name="FlowPanelParent" />
  <TextEdit Name="FullName" />
  <XWSelectorEdit Name="Stock" />
  <DropDownEdit Name="State" />
  <DateEdit Name="InDate" />
  <DateEdit Name="OutDate" />
  <DateEdit Name="InvalidDate" />
  <TextEdit Name="Prefix" />
  <TextEdit Name="Postfix" />
  <TextEdit Name="CouponCode" />
  <TextEdit Name="StartCode" />
  <NumberEdit Name="Count" />
  <MemoEdit Name="MultText" />
  <RadioButtonList Name="RadioSelect" />
  <Button Name="DoConfirm" Text="保存" />
</Form>
