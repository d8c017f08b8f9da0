<Form>
  <RadioButtonList Name="FastFormul" />
  <GraspButton Name="Confirm" Text="The option text starts with a 5-character prefix that is dropped" />
</Form>
