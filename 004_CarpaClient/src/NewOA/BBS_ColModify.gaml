<Form>
  <TextEdit Name="catalogName" />
  <MemoEdit Name="menuDescrtion" />
  <DropDownEdit Name="edBackColor" />
  <RadioButtonList Name="rdioImg" />
  <RadioButtonList Name="splitimg" />
  <CheckBox Name="__checkBox1" Text="DoFlowCheckChange" />
  <RadioButtonList Name="CascadeCheck" />
  <Button Name="btnOk" Text="DoBtnOkClick" />
  <CloseButton Name="btnClose" />
</Form>
