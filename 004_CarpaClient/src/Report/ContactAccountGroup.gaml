<Form>
  <Label Name="Caption" />
  <NumberEdit Name="GroupId" />
  <VPanel Name="RadioPanel" />
  <RadioButton Name="GroupRadio" />
  <GraspButton Name="__graspButton1" Text="DoOk" />
</Form>
