<Form>
  <SpinEdit Name="Leveal" />
  <CheckBox Name="LevealCheck" Text="CheckAll" />
  <Button Name="btnEnsure" Text="doConfirm" />
</Form>
