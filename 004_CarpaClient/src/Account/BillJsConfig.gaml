<Form>
  <CheckBox Name="xsckd" />
  <CheckBox Name="xsthd" />
  <CheckBox Name="qtsrd" />
  <CheckBox Name="gdzcbmd" />
  <CheckBox Name="wtdxjsd" />
  <CheckBox Name="flzxd" />
  <CheckBox Name="jbzxd" />
  <CheckBox Name="xshhd" />
  <CheckBox Name="wxqjd" />
  <CheckBox Name="zjghd" />
  <CheckBox Name="smwxd" />
  <CheckBox Name="vipcz" />
  <CheckBox Name="vipcc" />
  <CheckBox Name="skfyd" />
  <CheckBox Name="gdzcjs" />
  <CheckBox Name="vipcz312" />
  <CheckBox Name="salereceipt" />
  <CheckBox Name="ysjs" />
  <CheckBox Name="yszj" />
  <HPanel Name="xscombine" />
  <CheckBox Name="yhqckd" />
  <CheckBox Name="yhqthd" />
  <CheckBox Name="cgrkd" />
  <CheckBox Name="cgthd" />
  <CheckBox Name="stdxjs" />
  <CheckBox Name="fyd" />
  <CheckBox Name="gdzcgm" />
  <CheckBox Name="hdjbzx" />
  <CheckBox Name="hlhszx" />
  <CheckBox Name="cghhd" />
  <CheckBox Name="sxfhd" />
  <CheckBox Name="gdzczj" />
  <CheckBox Name="buyreceipt" />
  <CheckBox Name="yfzj" />
  <CheckBox Name="yfjs" />
  <CheckBox Name="yhqrkd" />
  <CheckBox Name="arapchange" />
  <CheckBox Name="__checkBox1" Text="全部核选" />
  <Button Name="btnOk" Text="确认配置方案" />
</Form>
