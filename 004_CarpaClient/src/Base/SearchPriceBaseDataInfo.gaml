<Form>
  <HPanel Name="SearchPnl" />
  <TextEdit Name="txtSearch" />
  <Button Name="__button1" Text="doSearchData" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doOK" />
</Form>
