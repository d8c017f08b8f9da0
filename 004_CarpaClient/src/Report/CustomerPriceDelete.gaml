<Form>
  <RadioButtonList Name="DeleteStyle" />
  <GraspButton Name="Confirm" Text="Confirm" />
</Form>
