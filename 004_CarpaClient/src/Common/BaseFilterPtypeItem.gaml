<Form>
  <TextEdit Name="userCode" />
  <TextEdit Name="fullName" />
  <TextEdit Name="itmeid" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
