<Form>
  <Label Name="LableTitle" />
  <NumberEdit Name="WarnUp" />
  <NumberEdit Name="WarnDown" />
  <GraspButton Name="Confirm" Text="DoConfirm" />
</Form>
