<Form>
  <HiddenField Name="XChangeData" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="确定并关闭窗口" />
</Form>
