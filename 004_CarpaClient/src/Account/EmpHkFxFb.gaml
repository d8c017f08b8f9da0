<Form>
  <Label Name="repLabel" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="上级返点收款明细" />
</Form>
