<Form>
  <HiddenField Name="IsInitial" />
  <SpinEdit Name="SFyear" />
  <DropDownEdit Name="ddlFyear" />
  <SpinEdit Name="SFPeroid" />
  <HPanel Name="ck" />
  <CheckBox Name="isnaturecheckbox" Text="onclick" />
  <RadioButton Name="SE" Text="SEclick" />
  <RadioButton Name="SS" Text="SSclick" />
  <RadioButton Name="ZD" Text="ZDclick" />
  <XWGrid Name="grid">
    <DateColumn Name="__卍grid卍dateColumn1" />
    <RowDeleteColumn Name="__卍grid卍rowDeleteColumn1" />
    <Column DataField="deleteColumn" />
  </XWGrid>
  <Button Name="btnOk" Text="点击保存按钮后" />
</Form>
