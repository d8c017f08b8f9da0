<Form>
  <HPanel Name="SearchPnl" />
  <TextEdit Name="txtSearch" />
  <Button Name="__button1" Text="查询" />
  <Button Name="__button2" Text="查询全部" />
  <XWGrid Name="grid" />
  <Button Name="__button3" Text="doOK" />
</Form>
