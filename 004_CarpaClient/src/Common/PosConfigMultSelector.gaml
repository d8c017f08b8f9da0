<Form>
  <HiddenField Name="stypeid" DataField="stypeid" />
  <HiddenField Name="paytype" DataField="paytype" />
  <HiddenField Name="id" DataField="id" />
  <HiddenField Name="operatetype" DataField="operatetype" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="点击查询" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button2" Text="点击确定按钮" />
</Form>
