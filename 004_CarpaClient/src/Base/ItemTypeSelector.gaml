<Form>
  <Label Name="lblTitle" />
  <XWGrid Name="grid" />
  <Button Name="btnOk" Text="doOk" />
  <CloseButton Name="closebtn" />
</Form>
