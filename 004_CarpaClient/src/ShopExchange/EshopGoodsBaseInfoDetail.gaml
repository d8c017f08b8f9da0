<Form>
  <XWGrid Name="grid">
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn2" />
  </XWGrid>
  <Button Name="__button1" Text="查询选择框新建事件" />
  <Button Name="__button2" Text="修改保存开单档案匹配表" />
</Form>
