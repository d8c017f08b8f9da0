<Form>
  <Label Name="lableshow" />
  <TextEdit Name="fullname" DataField="fullname" />
  <DropDownEdit Name="InOutType" />
  <HPanel Name="panelOutType" />
  <XWSelectorEdit Name="atype" />
  <HPanel Name="panelInType" />
  <XWSelectorEdit Name="atype1" />
  <Button Name="btnOk" Text="doOk" />
</Form>
