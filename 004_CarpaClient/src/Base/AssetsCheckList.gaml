<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="addBill" Text="AddBill" />
  <Button Name="modifyBill" Text="ModifyBill" />
  <Button Name="reset" Text="Reset" />
  <Button Name="deleteBill" Text="DeleteBill" />
  <Button Name="check" Text="Check" />
</Form>
