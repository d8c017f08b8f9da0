<Form>
  <TextEdit Name="userCode" />
  <TextEdit Name="fullName" />
  <XWGrid Name="Grid">
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <NumberColumn Name="__卍Grid卍numberColumn1" />
    <DropDownColumn Name="__卍Grid卍dropDownColumn1" />
  </XWGrid>
  <Button Name="btnSave" Text="doModify" />
  <HSpacer Name="hsCustom" />
</Form>
