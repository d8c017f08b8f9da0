<Form>
  <HiddenField Name="Unitsid" />
  <Label Name="title" />
  <TextEdit Name="UserCode" />
  <TextEdit Name="FullName" />
  <TextEdit Name="Comment" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
