<Form>
  <XWSelectorEdit Name="Ktype" />
  <Button Name="btnOK" Text="Calls PdPrepare with state 0 to check" />
  <CloseButton Name="btnClose" />
</Form>
