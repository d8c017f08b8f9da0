<Form>
  <NumberEdit Name="yrTotal" />
  <NumberEdit Name="ypTotal" />
  <NumberEdit Name="arTotal" />
  <NumberEdit Name="apTotal" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
</Form>
