<Form>
  <Label Name="lblBase" />
</Form>
