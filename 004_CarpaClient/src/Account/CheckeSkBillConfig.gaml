<Form>
  <CheckBox Name="skd" />
  <CheckBox Name="lsd" />
  <CheckBox Name="xsckd" />
  <CheckBox Name="xsthd" />
  <CheckBox Name="flzxd" />
  <CheckBox Name="czd" />
  <CheckBox Name="qtsrk" />
  <CheckBox Name="gdzcbm" />
  <CheckBox Name="wtdxjs" />
  <CheckBox Name="xshhd" />
  <CheckBox Name="zjghd" />
  <CheckBox Name="wxqjd" />
  <CheckBox Name="smwxd" />
  <CheckBox Name="jbzxd" />
  <CheckBox Name="bhys" />
  <CheckBox Name="czd312" />
  <CheckBox Name="lsthd" />
  <CheckBox Name="gdzcjsd" />
  <HPanel Name="combinebill" />
  <CheckBox Name="bill12" />
  <CheckBox Name="bill46" />
  <CheckBox Name="bill424" />
  <CheckBox Name="bill426" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
