<Form>
  <HiddenField Name="noaudit" />
  <XWGrid Name="grid" />
</Form>
