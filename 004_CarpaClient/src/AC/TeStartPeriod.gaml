<Form>
  <XWGrid Name="grid">
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
    <Column DataField="stypeid" />
  </XWGrid>
  <Button Name="__button1" Text="保存数据" />
  <Button Name="__button2" Text="当前设置启用与总账联用" />
  <Button Name="__button3" Text="取消与总账联用" />
  <Button Name="allset" Text="一键设置查询期间" />
</Form>
