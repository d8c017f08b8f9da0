<Form>
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <HSpacer Name="printPannel" />
  <Button Name="btnUpload" Text="doUpload" />
  <Button Name="__button1" Text="调用选择器页面查询" />
</Form>
