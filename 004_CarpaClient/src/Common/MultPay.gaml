<Form>
  <Hotkey Name="__hotkey1" />
  <GraspGrid Name="grid">
    <Column DataField="total" />
  </GraspGrid>
  <GraspButton Name="btnVipMultPay" Text="DoVipMultPay" />
  <HPanel Name="btnPanel" />
  <GraspButton Name="btnOK" Text="Checks the payment split before confirming" />
  <GraspButton Name="__graspButton1" Text="DoCancel" />
  <Hotkey Name="KeyF2" />
</Form>
