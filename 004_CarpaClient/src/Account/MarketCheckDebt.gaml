<Form>
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <Button Name="btnQuery" Text="统计按钮" />
  <XWGrid Name="grid" />
  <Button Name="btnBill" Text="单据" />
</Form>
