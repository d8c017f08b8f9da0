<Form>
  <HPanel Name="hpBillTitle" />
  <Label Name="BillTitle" />
  <XWSelectorEdit Name="BCtype" />
  <XWSelectorEdit Name="BCtype2" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <Button Name="btnSerch" Text="btnSearch" />
  <XWGrid Name="Grid" />
  <Button Name="btnDetail" Text="btnDetail" />
</Form>
