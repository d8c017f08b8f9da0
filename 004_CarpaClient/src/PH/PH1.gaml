<Form>
  <XWGrid Name="dd" />
</Form>
