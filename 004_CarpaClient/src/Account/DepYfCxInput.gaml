<Form>
  <HPanel Name="stypePanel" />
  <CheckBox Name="bhys" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
