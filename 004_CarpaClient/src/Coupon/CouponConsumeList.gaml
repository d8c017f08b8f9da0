<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text='Opens the filter dialog with "notre" set to 1' />
  <Button Name="__button2" Text="Opens the bill behind the selected row in audit mode" />
</Form>
