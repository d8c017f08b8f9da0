<Form>
  <XWSelectorEdit Name="ptype" />
  <OkButton Name="__okButton1" Text="doConfirm" />
</Form>
