<Form>
  <HiddenField Name="OnLineID" />
  <HiddenField Name="merchantname" DataField="merchantname" />
  <HiddenField Name="merchantid" DataField="merchantid" />
  <TextEdit Name="OnLineFullname" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
