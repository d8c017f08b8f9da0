<Form>
  <HiddenField Name="fullname" />
  <HiddenField Name="typeid" />
  <CheckBoxList Name="billType" />
  <Button Name="__button1" Text="Checks every offered type" />
  <Button Name="btnOK" Text="doConfirm" />
</Form>
