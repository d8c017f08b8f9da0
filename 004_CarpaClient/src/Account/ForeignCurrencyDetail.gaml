<Form>
  <TextLabel Name="btype" DataField="btype" />
  <XWGrid Name="grid" />
</Form>
