<Form>
  <Label Name="Title" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <CheckBox Name="SaveData" />
  <GraspButton Name="__graspButton1" Text="The form data is read before the save call so the callback after saving can build the" />
  <GraspCancelButton Name="__graspCancelButton1" Text="DoCancel" />
</Form>
