<Form>
  <Button Name="btnOk" Text="doOk" />
</Form>
