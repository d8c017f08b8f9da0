<Form>
  <XWGrid Name="grid1" />
  <Button Name="__button1" Text="审核结果的输入" />
  <XWGrid Name="grid4" />
</Form>
