<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Hotkey Name="KeyIns" />
  <TextEdit Name="FullName" />
  <TextEdit Name="UserCode" />
  <TextEdit Name="ISNamePy" />
  <TextEdit Name="BarCode" DataField="BarCode" />
  <TextEdit Name="Standard" />
  <TextEdit Name="IsType" />
  <TextEdit Name="Uname" />
  <NumberEdit Name="Price" />
  <TextEdit Name="Summery" />
  <GraspGrid Name="Grid">
    <Column DataField="qty" />
    <Column DataField="total" />
    <Column DataField="pusercode" />
    <Column DataField="pfullname" />
    <Column DataField="kwusercode" />
    <Column DataField="kwfullname" />
  </GraspGrid>
  <GraspButton Name="Help" Text="帮助按钮" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="btnDoOk" Text="保存按钮" />
  <GraspCancelButton Name="Close" />
</Form>
