<Form>
  <RadioButton Name="rad0" />
  <RadioButton Name="rad1" />
  <RadioButton Name="rad2" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
