<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="ACash" />
  <XWSelectorEdit Name="ACard" />
  <NumberEdit Name="TaxRate" />
  <XWSelectorEdit Name="ATicket" />
  <Button Name="btnOk" Text="OnOk" />
</Form>
