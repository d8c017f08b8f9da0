<Form>
  <HiddenField Name="vipcardid" DataField="vipcardid" />
  <HiddenField Name="vipcode" />
  <TextEdit Name="vipcardcode" DataField="vipcardcode" />
  <TextEdit Name="bname" DataField="bname" />
  <TextEdit Name="btel" DataField="btel" />
  <HiddenField Name="MinCanUseCent" />
  <TextEdit Name="bidcard" DataField="bidcard" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button2" Text="doRowDbClick" />
</Form>
