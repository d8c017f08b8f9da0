<Form>
  <XWGrid Name="Grid" />
  <Button Name="__button1" Text="doSave" />
</Form>
