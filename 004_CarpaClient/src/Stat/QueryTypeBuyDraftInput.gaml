<Form>
  <HPanel Name="stypePanel" />
  <DropDownEdit Name="ptypeproperty" DataField="ptypeproperty" />
  <SelectorEdit Name="sbillType" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
