<Form>
  <HiddenField Name="BankAccountId" />
  <XWGrid Name="grid">
    <Column DataField="selected" />
  </XWGrid>
  <Button Name="CancelCheckRelevance" Text="取消勾对" />
  <Button Name="__button1" Text="查询按钮条层过滤条件" />
</Form>
