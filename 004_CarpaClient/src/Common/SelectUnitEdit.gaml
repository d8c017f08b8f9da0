<Form>
  <HiddenField Name="Unitsid" />
  <Label Name="title" />
  <TextEdit Name="UserCode" />
  <TextEdit Name="FullName" />
  <MemoEdit Name="Comment" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
