<Form>
  <HiddenField Name="menuname" DataField="menuname" />
  <CheckBoxList Name="Column" />
  <OkButton Name="__okButton1" Text="doOK" />
</Form>
