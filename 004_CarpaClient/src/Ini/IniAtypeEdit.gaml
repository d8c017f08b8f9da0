<Form>
  <NumberEdit Name="__numberEdit1" />
  <Button Name="__button1" Text="doOk" />
</Form>
