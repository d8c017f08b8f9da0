<Form>
  <Label Name="Asset1" />
  <Label Name="Debt1" />
  <Label Name="Equity1" />
  <Label Name="Cost1" />
  <Label Name="Loss1" />
  <Label Name="DFooter1" />
  <Label Name="CFooter1" />
  <Label Name="lbldebit" />
  <Label Name="lblcredit" />
  <Label Name="Asset2" />
  <Label Name="Debt2" />
  <Label Name="Equity2" />
  <Label Name="Cost2" />
  <Label Name="Loss2" />
  <Label Name="DFooter2" />
  <Label Name="CFooter2" />
  <Label Name="lblResult" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
</Form>
