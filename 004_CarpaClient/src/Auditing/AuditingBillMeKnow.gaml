<Form>
  <XWGrid Name="grid1" />
  <Button Name="__button1" Text="doInput" />
  <XWGrid Name="grid4" />
</Form>
