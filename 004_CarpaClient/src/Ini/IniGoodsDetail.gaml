<Form>
  <Label Name="path" />
</Form>
