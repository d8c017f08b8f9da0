<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="BillType" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="Checker" />
  <HiddenField Name="CheckeTime" />
  <HiddenField Name="CheckerTime" />
  <HiddenField Name="BillState" />
  <HiddenField Name="UseState" />
  <HiddenField Name="IsStop" />
  <VPanel Name="panelHead" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <TextEdit Name="FullName" />
  <DateEdit Name="PlanStart" />
  <DateEdit Name="PlanEnd" />
  <DropDownEdit Name="CommissionStandard" />
  <XWSelectorEdit Name="saleplanid" />
  <XWSelectorEdit Name="Comment" />
  <CheckBox Name="SalesTC" />
  <CheckBox Name="BelowCost" />
  <PageControl Name="operatorGrids" />
  <TabPage Name="CommisionOperator" />
  <cc:FXGrid Name="Grid" />
  <PageControl Name="ratioGrids" />
  <TabPage Name="CompleteRatio" />
  <cc:FXGrid Name="RatioGrid" />
  <Button Name="btnAdd" Text="添加操作" />
  <Button Name="btnSave" Text="保存操作" />
  <Button Name="btnDel" Text="删除操作" />
  <Button Name="btnCheck" Text="审核操作" />
  <Button Name="btnUnCheck" Text="反审核操作" />
  <CloseButton Name="btnClose" />
</Form>
