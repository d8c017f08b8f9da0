<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="Opens the query dialog with notre = 1" />
  <Button Name="__button2" Text="新增POS" />
  <Button Name="__button3" Text="doModfly" />
  <Button Name="__button4" Text="删除POS" />
</Form>
