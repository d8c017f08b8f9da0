<Form>
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="ReportAction" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doFilter" />
</Form>
