<Form>
  <XWGrid Name="FieldGrid" />
  <Button Name="__button1" Text="新增列名" />
  <Button Name="__button2" Text="删除列名" />
  <XWGrid Name="DetailGrid" />
  <Button Name="__button3" Text="新增明细" />
  <Button Name="__button4" Text="修改明细" />
  <Button Name="__button5" Text="删除明细" />
</Form>
