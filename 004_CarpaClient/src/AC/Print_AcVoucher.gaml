<Form>
  <HiddenField Name="billnumberids" />
  <XWGrid Name="grid" />
  <XWGrid Name="grid2">
    <Column DataField="afullname" />
  </XWGrid>
  <ReportAction Name="btnPrintMore" />
  <Button Name="__button1" Text="doShowMsg" />
</Form>
