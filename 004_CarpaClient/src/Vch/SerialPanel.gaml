<Form>
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="BillType" />
  <HiddenField Name="IsImportPickBill" />
  <Hotkey Name="__hotkey1" />
  <TextLabel Name="SerialPfullname" />
  <Label Name="SerialCount" />
  <XWGrid Name="SerialGrid" />
  <Button Name="MultInputSerial" Text="doMultInputSerial" />
  <Button Name="DeletAllSerial" Text="doDeletAllSerial" />
</Form>
