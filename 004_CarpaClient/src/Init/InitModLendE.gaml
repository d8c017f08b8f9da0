<Form>
  <Label Name="TitleLabel" />
  <GraspXWSelectorEdit Name="Btype" />
  <GraspXWSelectorEdit Name="Ptype" />
  <NumberEdit Name="Qty" />
  <NumberEdit Name="CostPrice" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
</Form>
