<Form>
  <Button Name="__button1" Text="doOk" />
</Form>
