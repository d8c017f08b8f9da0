<Form>
  <Button Name="__button1" Text="doSave" />
</Form>
