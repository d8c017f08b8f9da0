<Form>
  <TextEdit Name="PayCode" />
  <Button Name="btnOk" Text="doOk" />
</Form>
