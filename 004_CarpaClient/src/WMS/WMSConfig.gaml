<Form>
  <PageControl Name="pageControl" />
  <RadioButton Name="Uploadrule1" Text="doChangeUploadRule" />
  <RadioButton Name="Uploadrule2" Text="doChangeUploadRule" />
  <RadioButton Name="Uploadrule3" Text="doChangeUploadRule" />
  <RadioButton Name="Uploadrule4" Text="doChangeUploadRule" />
  <NumberEdit Name="UploadBillRefreshTime" />
  <RadioButton Name="DownRule1" Text="doChangeDownRule" />
  <RadioButton Name="DownRule2" Text="doChangeDownRule" />
  <NumberEdit Name="DownBillRefreshTime" />
  <Button Name="btnOk" Text="doOk" />
  <HSpacer Name="btnWmsHspacer" />
  <Button Name="btnWmsRebuilt" Text="WMS-ERP重置" />
</Form>
