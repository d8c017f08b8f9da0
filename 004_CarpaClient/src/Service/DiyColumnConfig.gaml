<Form>
  <XWSelectorEdit Name="billTypeName" />
  <PageControl Name="PC_billSet" />
  <TabPage Name="a" />
  <XWGrid Name="GridInex">
    <TextColumn Name="__卍GridInex卍textColumn1" />
    <SelectorColumn Name="__卍GridInex卍selectorColumn1" />
    <Column DataField="isrequired" />
  </XWGrid>
  <TabPage Name="b" />
  <Button Name="btnIn" Text="doBtnInOutClick" />
  <Button Name="btnOut" Text="doBtnInOutClick" />
  <XWGrid Name="GridDetailIn" />
  <XWGrid Name="GridDetailOut" />
  <Button Name="__button1" Text="save" />
</Form>
