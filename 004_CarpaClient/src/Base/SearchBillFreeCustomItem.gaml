<Form>
  <HPanel Name="SearchPnl" />
  <TextEdit Name="txtSearch" />
  <Button Name="__button1" Text="doSearch" />
  <Button Name="__button2" Text="doSearchAll" />
  <XWGrid Name="grid" />
  <Button Name="__button3" Text="doOK" />
</Form>
