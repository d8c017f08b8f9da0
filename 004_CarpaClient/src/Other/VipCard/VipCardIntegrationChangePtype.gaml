<Form>
  <Hotkey Name="KeyIns" />
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Hotkey Name="__hotkey1" />
  <HiddenField Name="VchType" />
  <HiddenField Name="IsPrintPost" />
  <GraspTextEdit Name="CardNo" />
  <GraspTextEdit Name="CardType" />
  <GraspTextEdit Name="HolderName" />
  <GraspTextEdit Name="HolderID" />
  <GraspTextEdit Name="HolderTel" />
  <GraspNumberEdit Name="NowIntegralQTY" />
  <GraspNumberEdit Name="CanUsed" />
  <Image Name="ImagePhoto" />
  <GraspNumberEdit Name="DealIntegral" />
  <GraspXWSelectorEdit Name="Atype" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspXWSelectorEdit Name="Btype" />
  <GraspXWSelectorEdit Name="Ktype" />
  <GraspXWSelectorEdit Name="Dtype" />
  <GraspXWSelectorEdit Name="Mtype" />
  <GraspGrid Name="Grid">
    <Column DataField="pusercode" />
    <Column DataField="pfullname" />
    <Column DataField="kwusercode" />
    <Column DataField="kwfullname" />
    <Column DataField="slusercode" />
    <Column DataField="slfullname" />
  </GraspGrid>
  <GraspButton Name="Help" Text="DoHelp" />
  <GraspXWPrintButton Name="XWPrint" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="Suer" Text="DoSuer" />
  <GraspCancelButton Name="Cancel" />
  <GraspXWSelectorEdit Name="Ztype" />
  <GraspXWSelectorEdit Name="Ktype2" />
  <HiddenField Name="HidBillType" />
</Form>
