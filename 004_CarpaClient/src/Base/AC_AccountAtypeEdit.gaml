<Form>
  <XWGrid Name="grid" />
  <Button Name="btnOk" Text="doOk" />
</Form>
