<Form>
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="selected" />
  </XWGrid>
  <ReportAction Name="cashflow" />
  <Button Name="btnFilter" Text="doFilter" />
  <Button Name="btnRefresh" Text="刷新" />
  <Button Name="btnLookOver" Text="查看凭证" />
  <Button Name="btnEditCashFlow" Text="设置流量" />
</Form>
