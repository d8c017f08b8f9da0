<Form>
  <NumberEdit Name="Qty" />
  <OkButton Name="__okButton1" Text="DoOk" />
</Form>
