<Form>
  <XWGrid Name="grid" />
</Form>
