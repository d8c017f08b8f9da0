<Form>
  <Label Name="lblTitle" />
  <XWGrid Name="grid" />
</Form>
