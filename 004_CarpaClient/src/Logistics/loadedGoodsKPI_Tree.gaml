<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doQueryClick" />
  <Button Name="btnLine" Text="doShowLine" />
  <Button Name="__button2" Text="doShowDetail" />
</Form>
