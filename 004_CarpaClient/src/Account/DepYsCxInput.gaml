<Form>
  <HPanel Name="stypePanel" />
  <CheckBox Name="bhys" DataField="bhys" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
