<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="selectstype" />
  <TextLabel Name="stocklb" />
  <XWGrid Name="gridfact" />
  <XWGrid Name="gridaccount" />
</Form>
