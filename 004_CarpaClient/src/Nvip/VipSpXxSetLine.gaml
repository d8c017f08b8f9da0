<Form>
  <Button Name="__button1" Text="查询" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="单张修改" />
  <Button Name="__button3" Text="批量修改" />
</Form>
