<Form>
  <TextEdit Name="catalogName" />
  <MemoEdit Name="menuDescrtion" />
  <CheckBoxList Name="purviewList" />
  <DropDownEdit Name="edBackColor" />
  <RadioButtonList Name="rdioImg" />
  <Button Name="btnOk" Text="确定响应方法" />
  <CloseButton Name="btnClose" />
</Form>
