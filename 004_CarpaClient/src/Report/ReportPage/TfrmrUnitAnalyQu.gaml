<Form>
  <VPanel Name="BaseTypePanel" />
  <NumberEdit Name="MinGet" />
  <NumberEdit Name="MaxGet" />
  <NumberEdit Name="MinPay" />
  <NumberEdit Name="MaxPay" />
  <RadioButtonList Name="ChooseType" />
  <GraspButton Name="Confirm" Text="DoConfirm" />
</Form>
