<Form>
  <XWGrid Name="oaGrid" />
</Form>
