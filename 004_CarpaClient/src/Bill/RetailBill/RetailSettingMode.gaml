<Form>
  <RadioButtonList Name="SettingMode" />
  <GraspButton Name="__graspButton1" Text="DoOk" />
</Form>
