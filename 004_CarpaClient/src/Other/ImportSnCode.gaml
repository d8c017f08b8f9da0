<Form>
  <Label Name="PageTitle" />
  <FileEdit Name="ChoosePath" />
  <GraspDropDownEdit Name="SplitMode" />
  <GraspOkButton Name="__graspOkButton1" Text="File choice" />
</Form>
