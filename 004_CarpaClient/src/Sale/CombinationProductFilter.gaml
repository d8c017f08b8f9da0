<Form>
  <TextEdit Name="usercode" />
  <TextEdit Name="fullname" DataField="fullname" />
  <TextEdit Name="standard" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
