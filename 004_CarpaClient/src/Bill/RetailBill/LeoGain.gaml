<Form>
  <Label Name="lblSh" />
  <Label Name="ShTotal" />
  <Label Name="ZlMoney" />
  <Label Name="lblSx" />
  <Label Name="SxMoney" />
  <Label Name="Comment" />
  <XWGrid Name="grid">
    <GraspExpressionTextColumn Name="__卍grid卍graspExpressionTextColumn1" />
    <Column DataField="total" />
  </XWGrid>
  <GraspButton Name="btnVipMultPay" Text="DoVipMultPay" />
  <HPanel Name="btnPanel" />
  <GraspButton Name="btnOK" Text="doOK" />
  <GraspCancelButton Name="BtnClose" Text="Asks the server to clear temporary retail data for this bill when the dialog closes" />
  <Hotkey Name="KeyF2" />
</Form>
