<Form>
  <TextEdit Name="txtUserCode" />
  <TextEdit Name="txtPMName" />
  <TextEdit Name="txtComment" />
  <CheckBox Name="chkIsStop" />
  <HiddenField Name="PSDetailIsEdited" />
  <XWGrid Name="grid">
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
    <SelectorColumn Name="__卍grid卍selectorColumn2" />
  </XWGrid>
  <Button Name="btnOk" Text="ClickBtnOk" />
  <CancelButton Name="__cancelButton1" Text="ClickBtnCancel" />
</Form>
