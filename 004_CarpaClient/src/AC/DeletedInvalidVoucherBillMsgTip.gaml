<Form>
  <HPanel Name="hpAgainOrderBillFlowNo" />
  <Button Name="btnOk" Text="doOk" />
  <Button Name="btnCancel" Text="doCancel" />
</Form>
