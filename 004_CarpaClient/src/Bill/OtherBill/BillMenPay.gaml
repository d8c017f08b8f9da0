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
  <GraspDateEdit Name="BillDate" />
  <GraspTextEdit Name="BillNumber" />
  <AlsaLixageButton Name="RefreshButton" />
  <GraspXWSelectorEdit Name="Mdtype" />
  <GraspXWSelectorEdit Name="Etype" DataField="Etype" />
  <GraspXWSelectorEdit Name="Dtype" />
  <TextEdit Name="Summary" />
  <HPanel Name="GridPanle" />
  <GraspGrid Name="Grid" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="BtnSave" Text="DoSave" />
  <GraspCancelButton Name="Close" />
</Form>
