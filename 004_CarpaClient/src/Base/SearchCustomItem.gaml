<Form>
  <XWGrid Name="BaseItemList" />
  <Button Name="__button1" Text="doOK" />
</Form>
