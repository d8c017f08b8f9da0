<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doScreen" />
  <Button Name="__button2" Text="查看单据" />
</Form>
