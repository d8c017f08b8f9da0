<Form>
  <Label Name="stocklb" />
  <XWGrid Name="grid" />
  <ReportAction Name="printAction" />
</Form>
