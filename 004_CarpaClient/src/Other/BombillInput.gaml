<Form>
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="KeyIns" />
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <HiddenField Name="IsPrintPost" />
  <GraspTextEdit Name="BomFullName" />
  <GraspTextEdit Name="BomUserCode" />
  <GraspXWSelectorEdit Name="pfullname" DataField="pfullname" />
  <GraspXWSelectorEdit Name="pusercode" DataField="pusercode" />
  <GraspTextEdit Name="Standard" />
  <GraspTextEdit Name="Type" />
  <NumberEdit Name="Qty" DataField="Qty" />
  <GraspXWSelectorEdit Name="bomname" />
  <GraspTextEdit Name="summary" DataField="summary" />
  <GraspGrid Name="Grid">
    <Column DataField="pusercode" />
    <Column DataField="pfullname" />
  </GraspGrid>
  <GraspButton Name="BillHelp" Text="DoHelp" />
  <GraspXWPrintButton Name="XWPrint" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="Sure" Text="DoSure" />
  <GraspCancelButton Name="Quit" />
</Form>
