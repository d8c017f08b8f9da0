<Form>
  <Label Name="repName" />
  <Label Name="hint" />
  <TextLabel Name="sfullname" DataField="sfullname" />
  <XWGrid Name="grid" />
  <ReportAction Name="printGrid" />
</Form>
