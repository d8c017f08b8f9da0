<Form>
  <TextLabel Name="lblFtype" />
  <TextLabel Name="lblFDC" />
  <NumberEdit Name="edtYTotal" />
  <NumberEdit Name="edtDebit" />
  <NumberEdit Name="edtCredit" />
  <NumberEdit Name="edtYETotal" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
</Form>
