<Form>
  <HiddenField Name="billType" DataField="billType" />
  <HiddenField Name="billName" />
  <XWGrid Name="grid">
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
  </XWGrid>
  <Label Name="previewString" />
  <Button Name="__button1" Text="单据编号设置预览事件" />
  <Button Name="__button2" Text="保存当前页" />
</Form>
