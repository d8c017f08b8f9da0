<Form>
  <DropDownEdit Name="msgtype" />
  <DropDownEdit Name="sendtype" />
  <DropDownEdit Name="msgperson" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
