<Form>
  <Label Name="TitleLable" />
  <CheckBox Name="AtypeUpdateToFtype" />
  <HPanel Name="BottomLeft" />
  <GraspButton Name="BackUp" Text="DoBackUp" />
  <GraspButton Name="__graspButton1" Text="DoOk" />
  <GraspCancelButton Name="Close" Text="DoClose" />
</Form>
