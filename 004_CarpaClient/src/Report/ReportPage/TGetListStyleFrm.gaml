<Form>
  <RadioButtonList Name="CheckWitch" />
  <GraspButton Name="Confirm" Text="Just accepts" />
</Form>
