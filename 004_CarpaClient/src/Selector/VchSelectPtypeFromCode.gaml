<Form>
  <XWGrid Name="grid">
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn1" />
  </XWGrid>
  <Button Name="btnSelectAll" Text="选择全部" />
  <Button Name="btnClearAll" Text="全部清除" />
  <Button Name="btnConvertAll" Text="取反" />
  <Button Name="btnOk" Text="确定返回" />
</Form>
