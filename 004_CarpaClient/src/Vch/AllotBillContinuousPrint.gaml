<Form>
  <HiddenField Name="billnumberids" />
  <XWGrid Name="grid" />
  <XWGrid Name="grid2" />
  <XWPrintButton Name="ReprotName" />
  <ReportAction Name="__reportAction1" />
  <Button Name="__button1" Text="showexplain" />
</Form>
