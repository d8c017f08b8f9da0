<Form>
  <Hotkey Name="KeyIns" />
  <Label Name="Head" />
  <GraspGrid Name="IntegralSelPtypeGrid">
    <Column DataField="pusercode" />
    <Column DataField="pfullname" />
  </GraspGrid>
  <GraspXWPrintButton Name="Print" Text="DoPrintClick" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="Confirm" Text="单击执行保存" />
  <GraspCancelButton Name="Exit" />
</Form>
