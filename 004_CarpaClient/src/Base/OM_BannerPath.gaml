<Form>
  <TextEdit Name="txtPath" />
  <Button Name="btnOk" Text="btnOk" />
  <CloseButton Name="closebtn" />
</Form>
