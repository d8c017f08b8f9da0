<Form>
  <DropDownEdit Name="company" />
  <TextEdit Name="templatesize" />
  <Button Name="btnOk" Text="SaveData" />
</Form>
