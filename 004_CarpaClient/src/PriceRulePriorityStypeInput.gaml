<Form>
  <XWSelectorEdit Name="Subsite" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
