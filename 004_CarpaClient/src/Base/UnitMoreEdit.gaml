<Form>
  <HiddenField Name="Unitsid" />
  <Label Name="title" />
  <TextEdit Name="UserCode" />
  <TextEdit Name="FullName" />
  <TextEdit Name="RateType" />
  <TextEdit Name="Rate" />
  <TextEdit Name="DefautUnit" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
