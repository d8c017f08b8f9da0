<Form>
  <Label Name="RelTime" />
  <Label Name="Writer" />
  <Label Name="lbID" />
  <Label Name="lbAffid" />
  <GraspTextEdit Name="Theme" />
  <GraspMemoEdit Name="memAfftext" />
  <GraspButton Name="SaveBtn" Text="DoSaveClick" />
</Form>
