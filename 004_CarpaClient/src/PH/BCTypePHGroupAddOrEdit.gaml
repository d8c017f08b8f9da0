<Form>
  <TextEdit Name="usercode" />
  <TextEdit Name="fullname" />
  <TextEdit Name="comment" />
  <XWGrid Name="grid">
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
    <SelectorColumn Name="__卍grid卍selectorColumn2" />
    <Column DataField="proportion" />
  </XWGrid>
  <Button Name="__button1" Text="doSave" />
</Form>
