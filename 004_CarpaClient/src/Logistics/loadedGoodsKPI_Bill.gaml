<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <Button Name="btnShowBill" Text="显示单据" />
</Form>
