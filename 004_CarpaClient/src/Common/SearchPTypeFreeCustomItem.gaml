<Form>
  <HPanel Name="SearchPnl" />
  <TextEdit Name="txtSearch" />
  <Button Name="__button1" Text="搜索" />
  <Button Name="__button2" Text="所有数据" />
  <XWGrid Name="grid" />
  <Button Name="__button3" Text="确定" />
</Form>
