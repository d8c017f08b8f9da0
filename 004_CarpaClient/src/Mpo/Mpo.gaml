<Form>
  <TextEdit Name="txtUrl" />
  <PasswordEdit Name="txtLoginCode" />
  <Button Name="__button1" Text="OnLineTest" />
  <DropDownEdit Name="ddeMpo" />
  <Button Name="__button2" Text="OnGetOrder" />
  <RadioButtonList Name="rblCtmLineType" />
  <RadioButtonList Name="rblGodLineType" />
  <RadioButtonList Name="rblGodInsertType" />
  <XWGrid Name="Grid">
    <MultiSelectColumn Name="__卍Grid卍multiSelectColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
  </XWGrid>
  <Button Name="__button3" Text="OnImport" />
  <Button Name="__button4" Text="OnHistory" />
</Form>
