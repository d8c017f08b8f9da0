<Form>
  <RadioButton Name="RadioButton1" />
  <RadioButton Name="RadioButton2" />
  <GraspButton Name="Confirm" Text="DoOK" />
</Form>
