<Form>
  <XWGrid Name="grid" />
  <XWGrid Name="grid1" />
  <Button Name="__button1" Text="保存" />
</Form>
