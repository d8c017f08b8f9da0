<Form>
  <XWGrid Name="grid">
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn3" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="Ac_InventoryTypeDetailsList" />
  <Button Name="btnFilter" Text="过滤" />
  <Button Name="btnOk" Text="保存" />
</Form>
