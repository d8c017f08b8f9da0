<Form>
  <Label Name="StartDate" DataField="StartDate" />
  <Label Name="Enddate" DataField="Enddate" />
  <Label Name="cfullname" />
  <Label Name="bfullname" />
  <XWGrid Name="grid" />
</Form>
