<Form>
  <HiddenField Name="isOpen" />
  <HiddenField Name="isIfBillCode" />
  <HiddenField Name="isNoBillCode" />
  <HiddenField Name="isPassOneDay" />
  <PageControl Name="pcMain" />
  <TextEdit Name="billcodeindex" />
  <DropDownEdit Name="billcodedateseparator" />
  <DropDownEdit Name="flowlen" />
  <RadioButtonList Name="flowset" />
  <RadioButtonList Name="billcodecreatetime" />
  <RadioButtonList Name="IfBillCode" />
  <CheckBox Name="noBillCode" />
  <CheckBox Name="alertbillcoderepeat" />
  <CheckBox Name="alertbillcodechange" />
  <CheckBox Name="passoneday" />
  <CheckBox Name="billcodeallowrepeat" Text="允许重号时才可选择重号提示" />
  <Button Name="__button1" Text="保存后关闭" />
</Form>
