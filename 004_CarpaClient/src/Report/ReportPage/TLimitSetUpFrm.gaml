<Form>
  <VPanel Name="BaseTypePanel" />
  <NumberEdit Name="MaxGet" />
  <NumberEdit Name="MaxPay" />
  <CheckBox Name="AllSet" />
  <GraspButton Name="Confirm" Text="DoConfirm" />
</Form>
