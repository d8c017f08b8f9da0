<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="mKtype" />
  <CheckBox Name="Showzero" />
  <XWSelectorEdit Name="sPtype" />
  <SelectorEdit Name="Pgroup" />
  <Button Name="__button1" Text="查询库存" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="查询辅助数量明细" />
</Form>
