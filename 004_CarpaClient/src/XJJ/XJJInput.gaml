<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <HiddenField Name="XID" />
  <HiddenField Name="CardId" />
  <HiddenField Name="BingingVip" />
  <Label Name="head" />
  <GraspTextEdit Name="XJNumber" />
  <GraspXWSelectorEdit Name="XJtype" />
  <GraspNumberEdit Name="XJTotal" />
  <ButtonEdit Name="Cardno" />
  <GraspDateEdit Name="DateBegin" />
  <GraspDateEdit Name="DateEnd" />
  <GraspXWPrintButton Name="XWPrint" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
  <GraspCancelButton Name="Close" />
</Form>
