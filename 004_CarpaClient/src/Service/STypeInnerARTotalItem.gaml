<Form>
  <Label Name="repName" />
  <XWSelectorEdit Name="stype" />
  <NumberEdit Name="point" />
  <Button Name="btnOK" Text="btnOKClick" />
  <CloseButton Name="btnClose" />
</Form>
