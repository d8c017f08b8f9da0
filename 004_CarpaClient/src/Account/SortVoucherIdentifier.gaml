<Form>
  <DropDownEdit Name="year" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="Stype" />
  <DropDownEdit Name="dropFrom" />
  <DropDownEdit Name="dropTo" />
  <XWSelectorEdit Name="accFullName" />
  <Button Name="__button1" Text="确认按钮" />
</Form>
