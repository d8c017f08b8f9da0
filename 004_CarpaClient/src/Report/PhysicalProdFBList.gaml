<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Label Name="Label" />
  <GraspButton Name="ClassPath" Text="DoPath" />
  <Label Name="PathLabel" />
  <GraspXWSelectorEdit Name="FullnameName" />
  <GraspGrid Name="FbGrid" />
  <HPanel Name="btnPanel" />
  <GraspButton Name="HelpBtn" Text="DoHelp" />
  <GraspXWPrintButton Name="PrintBtn" Text="DoPrint" />
  <ReportAction Name="PrintReport" />
  <GraspCancelButton Name="CloseBtn" Text="DoCloseClick" />
</Form>
