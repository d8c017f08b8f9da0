<Form>
  <PageControl Name="VoucherPage" />
  <TabPage Name="CapitalOutTab" />
  <Run Name="CapitalOutUrl" />
  <TabPage Name="CapitalInTab" />
  <Run Name="CapitalInUrl" />
  <CloseButton Name="btnClose" />
</Form>
