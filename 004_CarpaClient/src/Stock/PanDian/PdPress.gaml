<Form>
  <TextEdit Name="pddate" />
  <TextEdit Name="ktype" />
  <RadioButton Name="bfpd" Text="flpdChange" />
  <RadioButton Name="qbpd" Text="flpdChange" />
  <RadioButton Name="flpd" Text="flpdChange" />
  <NumberEdit Name="maxrow" />
  <XWSelectorEdit Name="Ptype" />
  <Button Name="btnCreateBCBY" Text="OnCreateBCBY" />
  <CloseButton Name="btnClose" />
</Form>
