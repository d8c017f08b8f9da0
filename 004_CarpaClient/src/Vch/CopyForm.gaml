<Form>
  <Label Name="lblname" />
  <NumberEdit Name="values" />
  <Label Name="lblname1" />
  <Button Name="btnOk" Text="Confirming just closes the form through DoOk" />
</Form>
