<Form>
  <Hotkey Name="KeyIns" />
  <Label Name="PageTitle" />
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <HiddenField Name="VchType" />
  <HiddenField Name="IsPrintPost" />
  <HiddenField Name="TaskNumber" />
  <HiddenField Name="CardId" />
  <HiddenField Name="InputDate" />
  <ButtonEdit Name="Cardno" />
  <GraspTextEdit Name="HolderName" />
  <GraspDateEdit Name="GetDate" />
  <GraspTextEdit Name="VipCardType" />
  <GraspTextEdit Name="Phone" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspXWSelectorEdit Name="Ktype" />
  <GraspXWSelectorEdit Name="Atype" />
  <GraspXWSelectorEdit Name="Dtype" />
  <GraspXWSelectorEdit Name="Mtype" />
  <HPanel Name="GridPanle" />
  <GraspGrid Name="Grid">
    <Column DataField="pusercode" />
    <Column DataField="pfullname" />
    <Column DataField="kwusercode" />
    <Column DataField="kwfullname" />
    <Column DataField="slusercode" />
    <Column DataField="slfullname" />
  </GraspGrid>
  <GraspButton Name="Help" Text="DoHelp" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="BtnSave" Text="DoSave" />
  <GraspCancelButton Name="Close" />
  <GraspXWSelectorEdit Name="Ktype2" />
  <HiddenField Name="HidBillType" />
  <GraspXWSelectorEdit Name="Btype" />
</Form>
