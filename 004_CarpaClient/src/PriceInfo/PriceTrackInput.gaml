<Form>
  <HiddenField Name="btypeall" />
  <DropDownEdit Name="lx" />
  <HPanel Name="StypePanel" />
  <XWSelectorEdit Name="btypeFullName" />
  <DropDownEdit Name="accurrency" />
  <DropDownEdit Name="unit" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
