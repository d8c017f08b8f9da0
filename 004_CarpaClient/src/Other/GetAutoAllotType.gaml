<Form>
  <RadioButtonList Name="ListStyle" />
  <GraspButton Name="Confirm" Text="Closes the form with an OK result so the caller can read the chosen type" />
</Form>
