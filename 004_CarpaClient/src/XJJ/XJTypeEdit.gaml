<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <PageControl Name="Pages" />
  <VPanel Name="XJJPanel" />
  <GraspTextEdit Name="XJTypeName" />
  <GraspNumberEdit Name="XJTotal" />
  <GraspNumberEdit Name="XJBeginTotal" />
  <CheckBox Name="IsPtype" Text="Unchecking IsPtype empties the product grid" />
  <CheckBox Name="BingingVIP" />
  <CheckBox Name="OtherXJJ" />
  <GraspNumberEdit Name="UseNum" />
  <GraspXWSelectorEdit Name="Mdtype" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <GraspMemoEdit Name="Comment" />
  <GraspGrid Name="ProdSetGrid" />
  <GraspXWPrintButton Name="XWPrint" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
  <GraspCancelButton Name="Cancel" />
</Form>
