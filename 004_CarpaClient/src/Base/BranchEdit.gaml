<Form>
  <PageControl Name="branchPage" />
  <CheckBox Name="checkandaccept" DataField="checkandaccept" />
  <DropDownEdit Name="branchtype" DataField="branchtype" />
  <XWSelectorEdit Name="sBtype" />
  <NumberEdit Name="arwarnup" DataField="arwarnup" />
  <TextEdit Name="fullname" DataField="fullname" />
  <TextEdit Name="usercode" DataField="usercode" />
  <TextEdit Name="typeid" DataField="typeid" />
  <TextEdit Name="namepy" />
  <XWSelectorEdit Name="payatypeid" />
  <DropDownEdit Name="priceType" />
  <DropDownEdit Name="discountType" />
  <DropDownEdit Name="priceType1" />
  <DropDownEdit Name="discountType1" />
  <VPanel Name="vpBackSet" />
  <XWGrid Name="grid4" />
  <Button Name="btnBackAdd" Text="Opens the rule editor for a new row" />
  <Button Name="btnBackEdit" Text="修改" />
  <Button Name="btnBackDelete" Text="删除发货类型明细规则行" />
  <HiddenField Name="hdIsOperater" />
  <Button Name="btnOk" Text="Validates and completes the form data before saving" />
  <Button Name="btnCancel" Text="doCancel" />
</Form>
