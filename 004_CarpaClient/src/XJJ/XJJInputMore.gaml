<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <Label Name="head" />
  <GraspTextEdit Name="NumberBegin" />
  <GraspTextEdit Name="NumberEnd" />
  <GraspNumberEdit Name="XJJCount" />
  <GraspXWSelectorEdit Name="XJtype" />
  <GraspNumberEdit Name="XJTotal" />
  <GraspDateEdit Name="DateBegin" />
  <GraspDateEdit Name="DateEnd" />
  <VPanel Name="CustomFields" />
  <GraspGrid Name="Grid" />
  <GraspButton Name="Delete" Text="DoDelete" />
  <GraspXWPrintButton Name="XWPrint" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
  <GraspCancelButton Name="Close" />
</Form>
