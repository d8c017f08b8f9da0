<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="单击查询过滤按钮" />
</Form>
