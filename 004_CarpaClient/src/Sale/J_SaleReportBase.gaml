<Form>
  <RadioButton Name="rad3" />
  <RadioButton Name="rad4" />
  <RadioButton Name="rad5" />
  <RadioButton Name="rad6" />
  <RadioButton Name="rad7" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
