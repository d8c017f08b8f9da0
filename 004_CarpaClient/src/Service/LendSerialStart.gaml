<Form>
  <HiddenField Name="ptypeid" />
  <HiddenField Name="btypeid" />
  <HiddenField Name="ktypeid" />
  <HiddenField Name="ifBorrow" />
  <HiddenField Name="serialCount" />
  <HiddenField Name="needClose" />
  <TextEdit Name="serial" DataField="serial" />
  <Button Name="add" Text="增加序列号" />
  <Button Name="mAdd" Text="增加序列号" />
  <Label Name="iniSerialQty" />
  <Label Name="preDo" />
  <CheckBox Name="showSerial" />
  <TextEdit Name="querySerial" DataField="querySerial" />
  <Button Name="btnQuery" Text="查询序列号" />
  <XWGrid Name="grid" />
  <Button Name="btnQueryAll" Text="查询序列号" />
  <Button Name="btnDel" Text="移除序列号" />
</Form>
