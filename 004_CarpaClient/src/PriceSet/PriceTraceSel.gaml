<Form>
  <RadioButtonList Name="rad" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
