<Form>
  <DateEdit Name="startdate" DataField="startdate" />
  <Label Name="timeflag" />
  <DateEdit Name="enddate" DataField="enddate" />
  <Button Name="btnEnsure" Text="doConfirm" />
</Form>
