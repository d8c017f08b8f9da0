<Form>
  <TextEdit Name="txtUserCode" />
  <TextEdit Name="txtOperName" DataField="txtOperName" />
  <CheckBox Name="txtIsControl" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="Atype" DataField="Atype" />
  <TextEdit Name="txtComment" />
  <Button Name="btnOk" Text="ClickBtnOk" />
</Form>
