<Form>
  <XWGrid Name="grid" />
  <ReportAction Name="branchReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnView" Text="doView" />
</Form>
