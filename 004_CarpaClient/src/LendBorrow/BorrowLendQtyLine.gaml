<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="btnSearch" Text="Reopens the input page as a modal search" />
  <Button Name="btnDetail" Text="Opens the detail input for the selected row's product" />
</Form>
