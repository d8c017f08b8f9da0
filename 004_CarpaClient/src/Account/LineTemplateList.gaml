<Form>
  <HiddenField Name="stypeid" />
  <Label Name="lblTitle" />
  <XWGrid Name="grid" />
  <ReportAction Name="LineTemplateList" />
  <HSpacer Name="printPannel" />
</Form>
