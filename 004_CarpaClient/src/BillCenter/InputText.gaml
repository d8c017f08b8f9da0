<Form>
  <TextEdit Name="InputValue" />
  <Button Name="__button1" Text="doOk" />
</Form>
