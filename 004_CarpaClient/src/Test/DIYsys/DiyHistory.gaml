<Form>
  <Label Name="titleLable" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doShowDetail" />
</Form>
