<Form>
  <Label Name="stype" />
  <XWGrid Name="Grid" />
  <XWGrid Name="Grid1" />
</Form>
