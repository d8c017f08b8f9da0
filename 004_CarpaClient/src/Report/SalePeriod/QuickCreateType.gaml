<Form>
  <Label Name="labTitle" />
  <RadioButtonList Name="ListStyle" />
  <GraspButton Name="Confirm" Text="Confirm" />
</Form>
