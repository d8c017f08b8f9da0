<Form>
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <Button Name="btnEnsure" Text="doConfirm" />
</Form>
