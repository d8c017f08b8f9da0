<Form>
  <HiddenField Name="mEty" />
  <TextEdit Name="usercode" DataField="usercode" />
  <TextEdit Name="fullname" DataField="fullname" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn2" />
  </XWGrid>
  <Button Name="__button2" Text="doBtnSelectClick" />
</Form>
