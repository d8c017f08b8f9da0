<Form>
  <CheckBox Name="xsskd" DataField="xsskd" />
  <CheckBox Name="lsd" DataField="lsd" />
  <CheckBox Name="xsckd" DataField="xsckd" />
  <CheckBox Name="xsthd" DataField="xsthd" />
  <CheckBox Name="flzxd" DataField="flzxd" />
  <CheckBox Name="xshhd" DataField="xshhd" />
  <CheckBox Name="qtsrd" DataField="qtsrd" />
  <CheckBox Name="gdzcbmd" DataField="gdzcbmd" />
  <CheckBox Name="yskjsd" DataField="yskjsd" />
  <CheckBox Name="yskzjd" DataField="yskzjd" />
  <CheckBox Name="wtdxjsd" DataField="wtdxjsd" />
  <CheckBox Name="kjpz" DataField="kjpz" />
  <CheckBox Name="jbzxd" DataField="jbzxd" />
  <CheckBox Name="zjghd" DataField="zjghd" />
  <CheckBox Name="wxqjd" DataField="wxqjd" />
  <CheckBox Name="smwxd" DataField="smwxd" />
  <CheckBox Name="yskd" DataField="yskd" />
  <CheckBox Name="lsth" DataField="lsth" />
  <CheckBox Name="czd" DataField="czd" />
  <CheckBox Name="gdzcjs" DataField="gdzcjs" />
  <CheckBox Name="czd312" DataField="czd312" />
  <CheckBox Name="arapchange" DataField="arapchange" />
  <CheckBox Name="saleReceipt" DataField="saleReceipt" />
  <HPanel Name="CombinBill" />
  <CheckBox Name="xs12" DataField="xs12" />
  <CheckBox Name="xs46" DataField="xs46" />
  <CheckBox Name="yhqck" DataField="yhqck" />
  <CheckBox Name="yhqth" DataField="yhqth" />
  <CheckBox Name="fyd" DataField="fyd" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
