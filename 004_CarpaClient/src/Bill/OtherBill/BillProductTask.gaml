<Form>
  <Hotkey Name="KeyIns" />
  <Hotkey Name="KeyF6" />
  <Hotkey Name="KeyF11" />
  <Hotkey Name="KeyF12" />
  <Label Name="PageTitle" />
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <HiddenField Name="VchType" />
  <HiddenField Name="VchCode" />
  <HiddenField Name="IsPrintPost" />
  <GraspDateEdit Name="InputDate" />
  <GraspTextEdit Name="TaskNumber" />
  <AlsaLixageButton Name="RefreshButton" />
  <AlsaLixageButton Name="ViewUpBill" />
  <AlsaLixageButton Name="ViewDownBill" />
  <AlsaLixageButton Name="QRCode" />
  <GraspXWSelectorEdit Name="PFullName" DataField="PFullName" />
  <GraspXWSelectorEdit Name="PUserCode" />
  <TextEdit Name="Standard" />
  <TextEdit Name="Type" />
  <TextEdit Name="UnitBase" />
  <NumberEdit Name="ProdQty" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspDateEdit Name="StartDate" />
  <GraspDateEdit Name="EndDate" />
  <TextEdit Name="FactQty" />
  <TextEdit Name="FactDate" />
  <TextEdit Name="Summary" />
  <GraspXWSelectorEdit Name="Comment" />
  <HPanel Name="GridPanle" />
  <GraspGrid Name="Grid">
    <Column DataField="pusercode" />
    <Column DataField="pfullname" />
  </GraspGrid>
  <GraspButton Name="SalePlan" Text="DoSelectPlan" />
  <GraspButton Name="SaleOrder" Text="选择单据" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="Help" Text="帮助" />
  <GraspButton Name="BtnSave" Text="保存" />
  <GraspCancelButton Name="Close" />
  <DropDownEdit Name="Filter" />
</Form>
