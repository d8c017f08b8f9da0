<Form>
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <HiddenField Name="VchType" />
  <HiddenField Name="IsPrintPost" />
  <HiddenField Name="CardId" />
  <HiddenField Name="InputDate" />
  <Label Name="PageTitle" />
  <GraspDateEdit Name="BillDate" />
  <GraspTextEdit Name="BillNumber" />
  <ButtonEdit Name="ProjCardno" />
  <GraspButton Name="BtnProjReadCard" Text="选择会员卡" />
  <HiddenField Name="ProjCardID" />
  <GraspTextEdit Name="ProjCardType" />
  <GraspTextEdit Name="ProjCardUser" />
  <GraspTextEdit Name="ProjCardTel" />
  <GraspXWSelectorEdit Name="ProjEtype" />
  <GraspXWSelectorEdit Name="ProjMtype" />
  <GraspGrid Name="Grid">
    <Column DataField="pusercode" />
    <Column DataField="pfullname" />
    <Column DataField="kwusercode" />
    <Column DataField="kwfullname" />
  </GraspGrid>
  <GraspXWSelectorEdit Name="ProjAtype" />
  <GraspNumberEdit Name="ProjGatherTotal" />
  <HLine Name="Line" />
  <GraspButton Name="Help" Text="DoHelp" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="BtnSave" Text="DoSave" />
  <GraspCancelButton Name="Close" />
</Form>
