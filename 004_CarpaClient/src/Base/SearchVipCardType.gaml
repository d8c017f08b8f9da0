<Form>
  <HPanel Name="SearchPnl" />
  <TextEdit Name="txtSearch" />
  <Button Name="__button1" Text="搜索" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doOK" />
</Form>
