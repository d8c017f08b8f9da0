<Form>
  <RadioButtonList Name="gridSelect" />
  <GraspButton Name="__graspButton1" Text="DoOK" />
</Form>
