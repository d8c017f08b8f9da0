<Form>
  <Label Name="Driver2" />
</Form>
