<Form>
  <RadioButtonList Name="ListStyle" />
  <GraspButton Name="Confirm" Text="Confirm" />
</Form>
