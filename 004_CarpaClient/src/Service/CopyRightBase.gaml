<Form>
  <HiddenField Name="etypeid" DataField="etypeid" />
  <XWGrid Name="grid" />
  <CheckBox Name="upoplimit" DataField="upoplimit" />
  <CheckBox Name="upLimiArea" />
  <CheckBox Name="upOA" DataField="upOA" />
  <Button Name="__button1" Text="按照选择的操作人类型筛选数据" />
  <Button Name="__button2" Text="保存" />
</Form>
