<Form>
  <HiddenField Name="OldTotal" />
  <HiddenField Name="holdprice" />
  <HiddenField Name="hnewprice" />
  <HiddenField Name="ljtotal" DataField="ljtotal" />
  <HPanel Name="StypePanel" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
