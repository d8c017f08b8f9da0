<Form>
  <XWGrid Name="grid">
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn3" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="ReasonsForChangeDetailsList" />
  <Button Name="btnFilter" Text="doFilter" />
  <Button Name="btnOk" Text="doOk" />
</Form>
