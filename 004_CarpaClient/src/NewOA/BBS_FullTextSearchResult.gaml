<Form>
  <Label Name="condition" />
  <Label Name="condition2" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="查全文检索" />
</Form>
