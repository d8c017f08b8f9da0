<Form>
  <Hotkey Name="KeyIns" />
  <Hotkey Name="KeyF6" />
  <Hotkey Name="KeyF11" />
  <Hotkey Name="KeyF12" />
  <Label Name="PageTitle" />
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <HiddenField Name="VchType" />
  <HiddenField Name="IsPrintPost" />
  <GraspDateEdit Name="InputDate" />
  <GraspTextEdit Name="TaskNumber" />
  <AlsaLixageButton Name="RefreshButton" />
  <AlsaLixageButton Name="ViewUpBill" />
  <AlsaLixageButton Name="ViewDownBill" />
  <AlsaLixageButton Name="QRCode" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspXWSelectorEdit Name="Dtype" />
  <GraspXWSelectorEdit Name="Comment" />
  <HPanel Name="GridPanle" />
  <GraspGrid Name="Grid">
    <Column DataField="pusercode" />
    <Column DataField="pfullname" />
  </GraspGrid>
  <GraspButton Name="BomPlanToProduct" Text="生产任务单-生产计划" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="Help" Text="DoHelp" />
  <GraspButton Name="BtnSave" Text="保存单据" />
  <GraspCancelButton Name="Close" />
</Form>
