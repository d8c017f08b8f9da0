<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="新增" />
  <Button Name="__button2" Text="复制新增" />
  <Button Name="__button3" Text="编辑" />
  <Button Name="__button4" Text="删除" />
  <Button Name="__button5" Text="查询" />
  <Button Name="__button6" Text="启用" />
  <Button Name="__button7" Text="停用" />
</Form>
