<Form>
  <HiddenField Name="billnumberid" />
  <HiddenField Name="fbilltype" />
  <DropDownEdit Name="djtype" />
  <ListBox Name="billtype" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
