<Form>
  <Label Name="pusercode" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="ptypeFullName" />
  <Button Name="__button1" Text="附加数据查询库存分布情况" />
  <XWGrid Name="grid" />
</Form>
