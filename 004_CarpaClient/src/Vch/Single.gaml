<Form>
  <TextEdit Name="Num" />
  <TextEdit Name="Unit" />
  <XWGrid Name="Grid" />
</Form>
