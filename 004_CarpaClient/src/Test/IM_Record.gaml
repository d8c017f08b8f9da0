<Form>
  <RadioButton Name="rbCurDay" />
  <RadioButton Name="rbAll" />
  <Button Name="__button1" Text="doOK" />
</Form>
