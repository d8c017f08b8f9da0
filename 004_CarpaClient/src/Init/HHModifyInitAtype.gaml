<Form>
  <NumberEdit Name="yrTotal" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
</Form>
