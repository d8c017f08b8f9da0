<Form>
  <TextEdit Name="usercode" DataField="usercode" />
  <TextEdit Name="pfullname" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button2" Text="doBtnSelectClick" />
</Form>
