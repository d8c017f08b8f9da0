<Form>
  <RadioButtonList Name="Choose" />
  <OkButton Name="__okButton1" Text="DoOK" />
</Form>
