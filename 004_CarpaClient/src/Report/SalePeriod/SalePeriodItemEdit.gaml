<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <GraspTextEdit Name="SPGName" />
  <GraspSpinEdit Name="SPGYear" DataField="SPGYear" />
  <GraspTextEdit Name="SPGComment" />
  <GraspGrid Name="MainGrid" />
  <GraspButton Name="QCreate" Text="快速生成按钮点击" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="BtnOk" Text="DoOK" />
</Form>
