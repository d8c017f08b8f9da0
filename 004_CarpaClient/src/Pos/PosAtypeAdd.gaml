<Form>
  <HiddenField Name="hdRecID" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="Atype" />
  <NumberEdit Name="TaxRate" />
  <TextEdit Name="txtRemark" />
  <Button Name="btnOk" Text="doOk" />
</Form>
