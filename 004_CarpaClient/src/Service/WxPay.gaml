<Form>
  <XWGrid Name="grid">
    <Column DataField="sfullname" />
  </XWGrid>
</Form>
