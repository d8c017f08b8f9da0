<Form>
  <HiddenField Name="etypeid" />
  <HiddenField Name="allEdit" />
  <CheckBox Name="selectAll" Text="全选按钮事件" />
  <PageControl Name="tabSettings" />
  <VPanel Name="ManageList" />
  <VPanel Name="btn0vpanel" />
  <TextEdit Name="limittextfiled" />
  <Button Name="btn0" />
  <Button Name="btn1" />
  <Button Name="btn2" />
  <Button Name="btn4" />
  <Button Name="btn5" />
  <Button Name="btn6" />
  <Button Name="btn8" />
  <Button Name="btn14" />
  <Button Name="btn15" />
  <Button Name="btn16" />
  <Button Name="btn18" />
  <Button Name="btn21" />
  <Button Name="btn23" />
  <Button Name="btnRepair" />
  <Button Name="btnFperiodRepair" />
  <Control Name="BuyFy" />
  <Control Name="CouponIni" />
  <CheckBox Name="teot_0002" />
  <CheckBox Name="teot_0003" />
  <CheckBox Name="teot_0007" />
  <CheckBox Name="teot_0008" />
  <CheckBox Name="saot_0007" />
  <CheckBox Name="saot_0024" />
  <CheckBox Name="saot_0025" DataField="saot_0025" />
  <CheckBox Name="acre_0120" />
  <CheckBox Name="acre_0153" />
  <CheckBox Name="acot_0045" />
  <CheckBox Name="acot_0046" />
  <CheckBox Name="billot_0005" Text="当选择编初能否修改" />
  <CheckBox Name="billot_0006" Text="当选择编初能否修改" />
  <CheckBox Name="billot_0008" />
  <CheckBox Name="billot_0019" />
  <CheckBox Name="billot_0021" />
  <CheckBox Name="baseinfo_0153" />
  <CheckBox Name="systemre_0021" />
  <CheckBox Name="systemre_0121" />
  <CheckBox Name="systemot_0013" />
  <CheckBox Name="comere_0106" />
  <Button Name="__button1" Text="加载清单表入口业务处理" />
  <Button Name="__button2" Text="保存用户数据按钮" />
</Form>
