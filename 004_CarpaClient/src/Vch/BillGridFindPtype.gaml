<Form>
  <TextEdit Name="UserCode" />
  <TextEdit Name="FullName" />
  <Button Name="btnOk" Text="doFind" />
  <CloseButton Name="btnClose" />
</Form>
