<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="输入单号打开充值卡单据" />
</Form>
