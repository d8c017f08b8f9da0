<Form>
  <Label Name="Driver" />
</Form>
