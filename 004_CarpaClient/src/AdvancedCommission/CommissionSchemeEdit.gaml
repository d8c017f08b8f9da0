<Form>
  <HiddenField Name="BillNumberID" />
  <HiddenField Name="Flag" />
  <PageControl Name="pageControl" />
  <TabPage Name="tbCommissionScheme" />
  <VPanel Name="posinfo" />
  <TextEdit Name="SchemeName" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="CommissionRule" />
  <XWSelectorEdit Name="ReferencePaln" />
  <TextEdit Name="Comment" />
  <Button Name="btnOk" Text="doOk" />
</Form>
