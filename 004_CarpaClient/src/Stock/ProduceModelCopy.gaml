<Form>
  <Label Name="mbx" />
</Form>
