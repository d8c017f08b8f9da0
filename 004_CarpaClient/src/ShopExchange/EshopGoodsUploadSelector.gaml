<Form>
  <XWSelectorEdit Name="ptypeFullName" />
  <CheckBox Name="stopGoods" Text="doChange" />
  <OkButton Name="__okButton1" Text="doConfirm" />
</Form>
