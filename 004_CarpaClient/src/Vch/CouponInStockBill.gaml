<Form>
  <Label Name="lblTitle" />
</Form>
