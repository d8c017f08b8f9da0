<Form>
  <Label Name="SerialCount" />
  <XWGrid Name="Grid" />
</Form>
