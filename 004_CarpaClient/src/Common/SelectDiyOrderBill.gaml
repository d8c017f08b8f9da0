<Form>
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <XWSelectorEdit Name="etypeFullName" />
  <TextEdit Name="orderid" />
  <Button Name="btnQuery" Text="SerchBtnClick" />
  <TextEdit Name="comment" DataField="comment" />
  <HBlock Name="right" />
  <XWGrid Name="grid" />
  <Button Name="billshowbtn" Text="ShowBillBtn_Click" />
  <Button Name="btnConfirm" Text="SureBtn" />
</Form>
