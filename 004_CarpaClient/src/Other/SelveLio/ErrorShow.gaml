<Form>
  <XWGrid Name="Grid" />
  <Label Name="LableNote" />
</Form>
