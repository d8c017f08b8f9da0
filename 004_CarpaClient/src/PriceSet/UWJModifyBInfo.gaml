<Form>
  <XWSelectorEdit Name="Employee" />
  <TextEdit Name="comment" />
  <NumberEdit Name="barterrate" />
  <NumberEdit Name="barterterm" />
  <DropDownEdit Name="discounttypeid" />
  <DropDownEdit Name="pricetypeid" />
  <DropDownEdit Name="marketdiscount" />
  <NumberEdit Name="nowchange" />
  <NumberEdit Name="dModifyChang" />
  <CheckBox Name="canchange" />
  <CheckBox Name="trade" Text="The adjustment field nowchange can be edited only while trade is checked" />
  <Button Name="btnSaveAgain" Text="保存并继续" />
  <Button Name="btnSave" Text="保存并保持" />
  <Button Name="btnOK" Text="This behaves the same as doSave" />
</Form>
