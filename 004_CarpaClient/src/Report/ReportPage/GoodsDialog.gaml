<Form>
  <TextEdit Name="Pfullname" />
  <TextEdit Name="UserCode" />
  <GraspButton Name="Confirm" Text="DoConfirm" />
</Form>
