<Form>
  <HiddenField Name="ChargeOffType" />
  <HiddenField Name="BtypeOut" />
  <HiddenField Name="BtypeIn" />
  <RadioButtonList Name="ChargeOffBtype" />
  <Button Name="btnConfirm" Text="doConfirm" />
  <Button Name="btnClose" Text="doSelectorFormClose" />
</Form>
