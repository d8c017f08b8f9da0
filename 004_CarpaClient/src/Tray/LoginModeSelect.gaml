<Form>
  <RadioButton Name="genLogin" />
  <RadioButton Name="joinLogin" />
  <CheckBox Name="forceModify" />
  <Button Name="__button1" Text="DoConfirm" />
</Form>
