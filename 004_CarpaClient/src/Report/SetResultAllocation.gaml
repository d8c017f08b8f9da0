<Form>
  <Hotkey Name="KeyIns" />
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <GraspLabel Name="Number" />
  <GraspLabel Name="bfullname" />
  <GraspLabel Name="efullname" DataField="efullname" />
  <GraspGrid Name="Grid">
    <Column DataField="salelv" />
  </GraspGrid>
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="__graspButton1" Text="保存操作" />
  <GraspCancelButton Name="Cancle" />
</Form>
