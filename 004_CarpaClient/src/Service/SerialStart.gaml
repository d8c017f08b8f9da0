<Form>
  <HiddenField Name="ptypeid" DataField="ptypeid" />
  <HiddenField Name="ktypeid" DataField="ktypeid" />
  <HiddenField Name="toKtypeid" DataField="toKtypeid" />
  <HiddenField Name="dxType" DataField="dxType" />
  <HiddenField Name="serialCount" />
  <HiddenField Name="needClose" />
  <HiddenField Name="stypeid" />
  <TextEdit Name="serial" DataField="serial" />
  <Button Name="add" Text="单个录入" />
  <Button Name="mAdd" Text="批量录入" />
  <Button Name="mChoose" Text="选择序列号" />
  <Label Name="iniSerialQty" />
  <Label Name="iniSerialState" />
  <Label Name="preDo" />
  <CheckBox Name="showSerial" />
  <TextEdit Name="querySerial" DataField="querySerial" />
  <Button Name="btnQuery" Text="查询" />
  <XWGrid Name="grid" />
  <Button Name="btnQueryAll" Text="查询全部" />
  <Button Name="btnDel" Text="删除序列号" />
</Form>
